namespace BcfEditor.Core.Types
{
    /// <summary>
    /// Enumerates types of dynamicly extensible editing templates. Each id controls the editor
    /// control for a given name Type and value combination.
    /// </summary>
    public enum TypeEditingTemplateKey
    {
        /// <summary>
        /// Explicit values; keep them stable when adding templates.
        /// </summary>
        Property = 0,
        TypeOf = 1
    }
}
