namespace MelbeBex.BusinessModel.Internal
{
    /// <summary>
    /// How the dataset handles transactions for undo/redo.
    /// </summary>
    enum UndoRedoMode
    {
        /// <summary>
        /// do nothing with the transaction
        /// </summary>
        None,

        /// <summary>
        /// collect transaction but do not execute it
        /// </summary>
        Collecting,

        /// <summary>
        /// dataset is undoing or redoing a transaction
        /// </summary>
        UnOrRedoing
    }
}
