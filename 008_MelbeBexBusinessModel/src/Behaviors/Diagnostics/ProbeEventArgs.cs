/*
 * Event argument types for diagnostic notifications from the data set: a created exception with
 * its context, cancellation, a calculation plan bucket, a cell being calculated or validated, a
 * transaction, a transaction builder and an undo/redo item. Each type only stores the values given
 * to its constructor and exposes them through properties that can't be changed from outside.
 * Several of them carry a Canceled flag alongside their subject.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using MelbeBex.BusinessModel.UndoRedo;

namespace MelbeBex.BusinessModel.Behaviors.Diagnostics
{
    public class ExceptionCreatedEventArgs : EventArgs
    {

        /// <summary>
        /// イベントを初期化します。
        /// </summary>
        public ExceptionCreatedEventArgs(Exception exception, IDictionary<string, object> context)
        {
            // The dictionary reference is kept as passed and is not copied, so later changes the
            // caller makes to it show through Context.
            Context = context;
            Exception = exception;
        }


        public Exception Exception { get; private set; }

        public IDictionary<string, object> Context { get; private set; }

    }


    public class CanceledEventArgs : EventArgs
    {


        public CanceledEventArgs(bool canceled)
        {
            Canceled = canceled;
        }

        public bool Canceled { get; private set; }


        /// <summary>
        /// A single shared instance with Canceled set to false.
        /// </summary>
        public static CanceledEventArgs Default = new CanceledEventArgs(false);


    }


    public class CalculationPlanBucketEventArgs : EventArgs
    {


        /// <summary>
        /// BucketIndex is stored as given, and no range check is made here.
        /// </summary>
        public CalculationPlanBucketEventArgs(int bucketIndex, bool canceled)
        {
            BucketIndex = bucketIndex;
            Canceled = canceled;
        }


        public int BucketIndex { get; private set; }


        public bool Canceled { get; private set; }


    }


    public class CalculatingCellEventArgs : EventArgs
    {


        /// <summary>
        /// All three values are stored unchanged, and no null check is made on cell.
        /// </summary>
        public CalculatingCellEventArgs(BcfCell cell, bool parallel, bool canceled)
        {
            Cell = cell;
            Parallel = parallel;
            Canceled = canceled;
        }


        public BcfCell Cell { get; private set; }


        public bool Parallel { get; private set; }


        public bool Canceled { get; private set; }


    }


    public class ValidatingCellEventArgs : EventArgs
    {


        public ValidatingCellEventArgs(BcfValidatorCell cell, bool parallel, bool canceled)
        {
            Cell = cell;
            Parallel = parallel;
            Canceled = canceled;
        }


        public BcfValidatorCell Cell { get; private set; }


        public bool Parallel { get; private set; }


        public bool Canceled { get; private set; }

    }

    public class TransactionEventArgs : EventArgs
    {

        public TransactionEventArgs(BcfTransaction transaction, bool canceled)
        {
            Transaction = transaction;
            Canceled = canceled;
        }

        /// <summary>
        /// These are get-only auto-properties, so their values can only be set in the constructor.
        /// </summary>
        public BcfTransaction Transaction { get; }

        public bool Canceled { get; }

    }


    public class TransactionBuilderEventArgs : EventArgs
    {

        public TransactionBuilderEventArgs(BcfTransactionBuilder builder, bool canceled)
        {
            TransactionBuilder = builder;
            Canceled = canceled;
        }

        public BcfTransactionBuilder TransactionBuilder { get; }

        public bool Canceled { get; }

    }


    public class UndoRedoItemEventArgs : EventArgs
    {

        public UndoRedoItemEventArgs(IBcfUndoRedoItem undoRedoItem)
        {
            UndoRedoItem = undoRedoItem;
        }

        public IBcfUndoRedoItem UndoRedoItem { get; }

    }


}
