namespace BcfEditor.Core.Models
{
    /// <summary>
    /// Defines options for table columns that will be defined as properties on
    /// the table column rows.
    /// </summary>
    public interface IProjectColumnOptions
    {
        /// <summary>
        /// Gets the header text for the field in the properties UI.
        /// </summary>
        string FieldHeader { get; }
        
        /// <summary>
        /// Gets the header text for the field along with the optional column name
        /// in the column properties grid.
        /// </summary>
        string ColumnOrFieldHeader { get; }

        /// <summary>
        /// Gets the zero-based column index into the column properties grid.
        /// </summary>
        int ColumnIndex { get; }

        /// <summary>
        /// Sets the column index assigned by the properties UI.
        /// </summary>
        void SetIndex(int index);

        /// <summary>
        /// Gets an optional tooltip text string.
        /// </summary>
        string ToolTip { get; }

        /// <summary>
        /// Gets the column group name for the generated type.
        /// </summary>
        string ColumnGroup { get; }
    }
}
