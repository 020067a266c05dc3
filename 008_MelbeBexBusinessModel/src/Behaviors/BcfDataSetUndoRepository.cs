/*
 * Holds a data set's undo and redo history as two last-in-first-out stacks of BcfTransaction, so
 * the most recently pushed transaction is popped first. Pushing and popping are reached only
 * through the IBcfDataSetUndoRepository interface, while clearing, counting and the CanUndo and
 * CanRedo checks are public.
 */
using System.Collections.Generic;

namespace MelbeBex.BusinessModel.Behaviors
{
    public sealed class BcfDataSetUndoRepository : BcfDataSetBehaviorItemBase, IBcfDataSetUndoRepository
    {
        private readonly Stack<BcfTransaction> redoStackField;

        private readonly Stack<BcfTransaction> undoStackField;

        public BcfDataSetUndoRepository()
        {
            undoStackField = new Stack<BcfTransaction>();
            redoStackField = new Stack<BcfTransaction>();
        }

        /// <summary>
        /// The stack object itself is returned, so holders of it can push or pop without the null
        /// checks of the interface methods.
        /// </summary>
        public Stack<BcfTransaction> UndoStack
        {
            get { return undoStackField; }
        }

        public Stack<BcfTransaction> RedoStack
        {
            get { return redoStackField; }
        }


        void IBcfDataSetUndoRepository.PushUndo(BcfTransaction transaction)
        {
            if (transaction == null)
                throw new System.ArgumentNullException("transaction");

            UndoStack.Push(transaction);
        }

        void IBcfDataSetUndoRepository.PushRedo(BcfTransaction transaction)
        {
            if (transaction == null)
                throw new System.ArgumentNullException("transaction");

            RedoStack.Push(transaction);
        }


        /// <summary>
        /// Stack.Pop throws InvalidOperationException on an empty stack, so callers check CanUndo
        /// or CanRedo first.
        /// </summary>
        BcfTransaction IBcfDataSetUndoRepository.PopUndo()
        {
            return UndoStack.Pop();
        }

        BcfTransaction IBcfDataSetUndoRepository.PopRedo()
        {
            return RedoStack.Pop();
        }

        public void ClearUndo()
        {
            UndoStack.Clear();
        }

        public void ClearRedo()
        {
            RedoStack.Clear();
        }


        public bool CanUndo()
        {
            return UndoStack.Count != 0;
        }

        public bool CanRedo()
        {
            return RedoStack.Count != 0;
        }


        public int UndoItemCount
        {
            get { return UndoStack.Count; }
        }

        public int RedoItemCount
        {
            get { return RedoStack.Count; }
        }
    }
}
