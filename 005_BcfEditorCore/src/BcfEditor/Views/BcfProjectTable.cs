/*
 * Typed project table that creates BcfProjectRow instances and holds the Name and Namespace column
 * objects used by the row properties.
 */
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Design;


namespace BcfEditor.Views
{
    public class BcfProjectTable : BcfTable<BcfProjectRow, NewProjectTableOptions>
    {
        public new NewProjectDataSet DataSet => (NewProjectDataSet)base.DataSet;

        public BcfColumn<string, NewProjectColumnOptions> NameColumn { get; private set; }
        public BcfColumn<string, NewProjectColumnOptions> NamespaceColumn { get; private set; }

        /// <summary>
        /// Must run before any row property is used, since those properties dereference these
        /// columns. Each cast throws if the schema declares a column with a different generic type.
        /// </summary>
        internal void InitializeSchemaProperties()
        {
            NameColumn = (BcfColumn<string, NewProjectColumnOptions>)Columns["Name"];
            NamespaceColumn = (BcfColumn<string, NewProjectColumnOptions>)Columns["Namespace"];
        }

        protected internal BcfProjectTable(BcfTableBuilder builder)
            : base(builder)
        {}

        protected override BcfProjectRow CreateRow(BcfRowBuilder builder)
        {
            return new BcfProjectRow(builder);
        }
    }
}
