using MelbeBex.BusinessModel;

namespace BcfEditor.Views.NamespaceImportHelper
{
    /// <summary>
    /// The data set behind the namespace import dialog: one table "Namespaces" with a row per
    /// namespace, whether it is imported and whether the project's types know it.
    /// </summary>
    public class NsImportDataSet : BcfDataSet
    {
        public NsImportDataSet(NsImportDataSetSetup dataSetSetup) : base(dataSetSetup, GetTableFactory())
        {
            NamespacesTable = (NamespacesTable)Tables["Namespaces"];
            NamespacesTable.InitializeSchemaProperties();
        }

        public NamespacesTable NamespacesTable { get; private set; }

        private static BcfTableFactory GetTableFactory()
        {
            var localFactory = new BcfTableFactory();
            localFactory.Register("Namespaces", builder => new NamespacesTable(builder));
            return localFactory;
        }
    }

    public class NamespacesTable : BcfTable<NamespacesRow, NsImportTableOptions>
    {
        protected internal NamespacesTable(BcfTableBuilder builder) : base(builder)
        {
        }

        public new NsImportDataSet DataSet => (NsImportDataSet)base.DataSet;

        public BcfColumn<string> NameColumn { get; private set; }

        public BcfColumn<bool> ImportedColumn { get; private set; }

        public BcfColumn<bool> KnownColumn { get; private set; }

        internal void InitializeSchemaProperties()
        {
            NameColumn = (BcfColumn<string>)Columns["Name"];
            ImportedColumn = (BcfColumn<bool>)Columns["Imported"];
            KnownColumn = (BcfColumn<bool>)Columns["Known"];
        }

        protected override NamespacesRow CreateRow(BcfRowBuilder builder)
        {
            return new NamespacesRow(builder);
        }
    }

    public class NamespacesRow : BcfRow
    {
        protected internal NamespacesRow(BcfRowBuilder builder) : base(builder)
        {
        }

        public new NamespacesTable Table => (NamespacesTable)base.Table;

        public string Name
        {
            get { return GetValue<string>(Table.NameColumn); }
            set { SetValue(Table.NameColumn, value); }
        }

        public bool Imported
        {
            get { return GetValue<bool>(Table.ImportedColumn); }
            set { SetValue(Table.ImportedColumn, value); }
        }

        public bool Known
        {
            get { return GetValue<bool>(Table.KnownColumn); }
            set { SetValue(Table.KnownColumn, value); }
        }
    }

    /// <summary>
    /// Options of the namespace table; the dialog sets none.
    /// </summary>
    public class NsImportTableOptions
    {
    }

    /// <summary>
    /// Options of the namespace columns; the dialog sets none.
    /// </summary>
    public class NsImportColumnOptions
    {
    }
}
