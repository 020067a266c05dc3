/*
 * Data set behind a new-project form. It builds its schema from NewProjectDataSetSetup and
 * registers a factory so the "BcfProject" table is created as a BcfProjectTable. It then caches
 * that table and its column objects.
 */
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Design;


namespace BcfEditor.Views
{
    public class NewProjectDataSet : BcfDataSet
    {
        public NewProjectDataSet()
            : this(new NewProjectDataSetSetup()) {}

        public NewProjectDataSet(NewProjectDataSetSetup dataSetSetup)
            : base(dataSetSetup, GetTableFactory())
        {
            InitializeSchemaProperties();
        }

        # region schema access properties

        /// <summary>
        /// Runs after the base constructor has built the tables. The cast holds only because the
        /// factory below creates "BcfProject" as a BcfProjectTable.
        /// </summary>
        private void InitializeSchemaProperties()
        {
            this.BcfProjectTable = (BcfProjectTable)Tables["BcfProject"];
            this.BcfProjectTable.InitializeSchemaProperties();
        }
        public BcfProjectTable BcfProjectTable { get; private set; }

        # endregion

        private static BcfTableFactory GetTableFactory()
        {
            var tableFactory = new BcfTableFactory();
            // The key must match the table name in the setup, or the table is not built as a
            // BcfProjectTable and the cast above fails.
            tableFactory.Register("BcfProject", builder => new BcfProjectTable(builder));
            return tableFactory;
        }
    }
}
