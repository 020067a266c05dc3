namespace BcfEditor.Core
{
    using BcfEditor.Core.Models;
    using MelbeBex.BusinessModel;

    /// <summary>
    /// Builds a default name from the table display name followed by the value the integer sequence
    /// in the named column gives the same row: its last value plus one, since the name column comes
    /// before that column and is initialized first.
    /// </summary>
    public sealed class EditorNameSequence : IBcfSequence<string>
    {
        private readonly string sequenceColumn;

        public EditorNameSequence(string sequenceColumn)
        {
            this.sequenceColumn = sequenceColumn;
        }

        public string Next(BcfColumn<string> column)
        {
            var seqColumn = (BcfColumn<int>)column.Table.Columns[sequenceColumn];
            // Relies on the column's sequence being an EditorIntSequence and the table options
            // being ProjectTableOptions; other types throw InvalidCastException.
            return $"{((ProjectTableOptions)column.Table.GetOptions()).DisplayName}{((EditorIntSequence)seqColumn.Sequence).Last + 1}";
        }

        public void Accept(BcfColumn<string> column, string value) { }
        public void Reset() { }
    }
}
