/*
 * Creates, but does not throw, the exceptions used by the data set internals, each with a fixed
 * English message; callers throw the returned object.
 */
namespace MelbeBex.BusinessModel.Internals
{
    #region Using Directives

    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;

    #endregion

    internal static class ExceptionBuilder
    {
        public static InvalidOperationException CannotUndoRedoTransactionInProcess()
        {
            return new InvalidOperationException("cannot undo/redo while transaction in process");
        }

        public static ArgumentException ValueArrayLengthMustEqualColumnCount()
        {
            return new ArgumentException("values array length must be equal to defined column count");
        }

        public static InvalidOperationException TransactionNotCurrent()
        {
            return new InvalidOperationException("transaction is not the datasets current transaction");
        }

        /// <summary>
        /// The message is formatted with the current culture. behavior must be non-null, since the
        /// full name of its runtime type goes into the message.
        /// </summary>
        public static ArgumentException BehaviorAlreadyInUse(string schemaObjectName, Object behavior)
        {
            return new ArgumentException(String.Format(CultureInfo.CurrentCulture, "behavior is already in use '{0}' type '{1}'. Behaviors cannot been reused.", schemaObjectName, behavior.GetType().FullName));
        }

        [ExcludeFromCodeCoverage]
        public static InvalidOperationException InvalidExecutionPlan()
        {
            // Returns a BcfUnreachableCodeException through the InvalidOperationException return
            // type, so that exception type must derive from it.
            return new BcfUnreachableCodeException("calculation plan error");
        }
    }
}
