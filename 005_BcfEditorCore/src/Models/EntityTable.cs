/*
 * Defines the entity table's typed view: it caches each schema column as a typed BcfColumn
 * property, makes EntityRow the row type, and finds rows by the Guid primary key.
 * SchemaImportDataSet builds it through its table factory and then calls
 * InitializeSchemaProperties, and until that call every column property is null.
 */
using System;

using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Models
{
    public class EntityTable : BcfTable<EntityRow, object>
    {
        public new SchemaImportDataSet DataSet
        {
            get
            {
                return (SchemaImportDataSet) base.DataSet;
            }
        }

        public BcfColumn<Guid> EntityIdColumn
        {
            get;
            private set;
        }

        public BcfColumn<Guid> RootIdColumn
        {
            get;
            private set;
        }

        public BcfColumn<string> EntityNameColumn
        {
            get;
            private set;
        }

        public BcfColumn<bool> LoadColumn
        {
            get;
            private set;
        }

        public BcfColumn<string> FullNameColumn
        {
            get;
            private set;
        }

        public BcfColumn<string> EntityNameAsColumn
        {
            get;
            private set;
        }

        public BcfColumn<string> EntityNameAsManColumn
        {
            get;
            private set;
        }

        /// <summary>
        /// Looks up each column by its schema name and casts it to the column type the EntityRow
        /// accessors expect; a column stored with another value type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        internal void InitializeSchemaProperties()
        {
            EntityIdColumn = (BcfColumn<Guid>) Columns["EntityId"];
            RootIdColumn = (BcfColumn<Guid>) Columns["RootId"];
            EntityNameColumn = (BcfColumn<string>) Columns["EntityName"];
            LoadColumn = (BcfColumn<bool>) Columns["Load"];
            FullNameColumn = (BcfColumn<string>) Columns["FullName"];
            EntityNameAsColumn = (BcfColumn<string>) Columns["EntityNameAs"];
            EntityNameAsManColumn = (BcfColumn<string>) Columns["EntityNameAsMan"];
        }

        protected internal EntityTable(BcfTableBuilder builder) : base(builder)
        {
        }

        protected override EntityRow CreateRow(BcfRowBuilder builder)
        {
            return new EntityRow(builder);
        }

        /// <summary>
        /// The key is the EntityId value; if Find yields null, the cast passes it through as null.
        /// </summary>
        public EntityRow FindByPrimaryKey(Guid entityId)
        {
            return (EntityRow) PrimaryKey.Find(entityId);
        }
    }
}
