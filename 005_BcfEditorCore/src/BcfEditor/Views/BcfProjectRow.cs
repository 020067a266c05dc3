/*
 * Typed row of the project table that reads and writes Name and Namespace through the column
 * objects the table caches.
 */
using MelbeBex.BusinessModel;


namespace BcfEditor.Views
{
    public class BcfProjectRow : BcfRow
    {
        protected internal BcfProjectRow(BcfRowBuilder builder)
            : base(builder) {}

        // Table


        public new BcfProjectTable Table => (BcfProjectTable)base.Table;

        public string Name
        {
            get => GetValue(Table.NameColumn);
            set => SetValue(Table.NameColumn, value);
        }

        public string Namespace
        {
            get => GetValue(Table.NamespaceColumn);
            set => SetValue(Table.NamespaceColumn, value);
        }
    }
}
