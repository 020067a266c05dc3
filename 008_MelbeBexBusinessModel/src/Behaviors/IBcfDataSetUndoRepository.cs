namespace MelbeBex.BusinessModel.Behaviors
{
    /// <summary>
    /// simple undo redo repostitory behavior
    /// </summary>
    public interface IBcfDataSetUndoRepository
    {
        /// <summary>
        /// gets the current DataSet
        /// </summary>
        BcfDataSet DataSet { get; }

        /// <summary>
        /// push a transaction inro the undo stack
        /// </summary>
        /// <param name="transaction">transaction to push</param>
        void PushUndo(BcfTransaction transaction);

        /// <summary>
        /// push a transaction into the redo stack
        /// </summary>
        /// <param name="transaction">transaction to push</param>
        void PushRedo(BcfTransaction transaction);

        /// <summary>
        /// gets a transaction of the undo stack
        /// </summary>
        /// <returns>transaction of the undo stack</returns>
        BcfTransaction PopUndo();

        /// <summary>
        /// gets a transaction of the redo stack
        /// </summary>
        /// <returns>transaction of the redo stack</returns>
        BcfTransaction PopRedo();

        /// <summary>
        /// clears the undo stack
        /// </summary>
        void ClearUndo();

        /// <summary>
        /// clears the redo stack
        /// </summary>
        void ClearRedo();

        /// <summary>
        /// returns true if the undo stack is not empty (CanUndo)
        /// </summary>
        /// <returns>true if the undo stack is not empty</returns>
        bool CanUndo();

        /// <summary>
        /// returns true if the redo stack is not empty (CanRedo)
        /// </summary>
        /// <returns>true if the redo stack is not empty</returns>
        bool CanRedo();
    }
}
