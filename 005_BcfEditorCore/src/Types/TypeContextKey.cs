namespace BcfEditor.Core.Types
{
    /// <summary>
    /// Enumerates types of dynamicly extensible type editors which may apply in the ViewModel. Each
    /// id routes edits to a different data set controlling code generation.
    /// </summary>
    public enum TypeContextKey
    {
        /// <summary>
        /// Explicit values; keep them stable when adding editors.
        /// </summary>
        DataSetSetup = 0,
        DataSet = 1,
        Forms = 2,
        WPF = 3
    }
}
