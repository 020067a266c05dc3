/*
 * Assembles the schema-import data set from three tables (Root, Entity, Prop) and two relations
 * that chain them root to entity to prop. The base constructor builds the tables through the
 * factory from GetTableFactory. InitializeSchemaProperties then caches the typed tables and
 * relations and tells each table to cache its columns, so the typed properties are ready as soon
 * as construction returns.
 */
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Design;

using JetBrains.Annotations;

namespace BcfEditor.Core.Models
{
    public class SchemaImportDataSet : BcfDataSet
    {
        public SchemaImportDataSet() : this(new SchemaImportDataSetSetup())
        {
        }

        public SchemaImportDataSet([NotNull] SchemaImportDataSetSetup dataSetSetup) : base(dataSetSetup, GetTableFactory())
        {
            InitializeSchemaProperties();
        }

        /// <summary>
        /// The tables must be cast and assigned before their own InitializeSchemaProperties calls,
        /// because those calls go through these properties.
        /// </summary>
        private void InitializeSchemaProperties()
        {
            RootTable = (RootTable) Tables["Root"];
            EntityTable = (EntityTable) Tables["Entity"];
            PropTable = (PropTable) Tables["Prop"];
            EntitiesInRootRelation = Relations["EntitiesInRoot"];
            PropsInEntityRelation = Relations["PropsInEntity"];
            RootTable.InitializeSchemaProperties();
            EntityTable.InitializeSchemaProperties();
            PropTable.InitializeSchemaProperties();
        }

        public RootTable RootTable
        {
            get;
            private set;
        }

        public EntityTable EntityTable
        {
            get;
            private set;
        }

        public PropTable PropTable
        {
            get;
            private set;
        }

        public BcfRelation EntitiesInRootRelation
        {
            get;
            private set;
        }

        public BcfRelation PropsInEntityRelation
        {
            get;
            private set;
        }

        /// <summary>
        /// The registered names must match the Tables lookups in InitializeSchemaProperties; a
        /// table built by a different entry would fail the typed cast there.
        /// </summary>
        private static BcfTableFactory GetTableFactory()
        {
            var localFactory = new BcfTableFactory();
            localFactory.Register("Root", builder => new RootTable(builder));
            localFactory.Register("Entity", builder => new EntityTable(builder));
            localFactory.Register("Prop", builder => new PropTable(builder));
            return localFactory;
        }
    }
}
