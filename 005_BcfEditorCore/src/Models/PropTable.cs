/*
 * Defines the prop table's typed view: eleven typed column properties, PropRow as the row type
 * that CreateRow builds, and lookup by the Guid primary key. SchemaImportDataSet constructs it
 * through the factory entry registered under "Prop" and then calls InitializeSchemaProperties,
 * which fills in the column properties that every PropRow accessor reads.
 */
using System;

using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Models
{
    public class PropTable : BcfTable<PropRow, object>
    {
        /// <summary>
        /// Hides the base DataSet with the concrete type so rows can reach PropsInEntityRelation
        /// without a cast.
        /// </summary>
        public new SchemaImportDataSet DataSet
        {
            get
            {
                return (SchemaImportDataSet) base.DataSet;
            }
        }

        public BcfColumn<Guid> PropIdColumn
        {
            get;
            private set;
        }

        public BcfColumn<Guid> EntityIdColumn
        {
            get;
            private set;
        }

        public BcfColumn<string> PropNameColumn
        {
            get;
            private set;
        }

        public BcfColumn<bool> LoadColumn
        {
            get;
            private set;
        }

        public BcfColumn<string> TypeNameColumn
        {
            get;
            private set;
        }

        public BcfColumn<bool> LoadManColumn
        {
            get;
            private set;
        }

        public BcfColumn<string> EnumerableOfColumn
        {
            get;
            private set;
        }

        public BcfColumn<string> EntityNameColumn
        {
            get;
            private set;
        }

        public BcfColumn<string> PropNameAsColumn
        {
            get;
            private set;
        }

        public BcfColumn<string> PropNameAsManColumn
        {
            get;
            private set;
        }

        public BcfColumn<bool> LoadAsRelationColumn
        {
            get;
            private set;
        }

        /// <summary>
        /// Casts each column found under its schema name to the type the PropRow accessors read; a
        /// column holding another value type makes the cast throw InvalidCastException. This must
        /// run before any PropRow property is used, since until then each column property is null.
        /// </summary>
        internal void InitializeSchemaProperties()
        {
            PropIdColumn = (BcfColumn<Guid>) Columns["PropId"];
            EntityIdColumn = (BcfColumn<Guid>) Columns["EntityId"];
            PropNameColumn = (BcfColumn<string>) Columns["PropName"];
            LoadColumn = (BcfColumn<bool>) Columns["Load"];
            TypeNameColumn = (BcfColumn<string>) Columns["TypeName"];
            LoadManColumn = (BcfColumn<bool>) Columns["LoadMan"];
            EnumerableOfColumn = (BcfColumn<string>) Columns["EnumerableOf"];
            EntityNameColumn = (BcfColumn<string>) Columns["EntityName"];
            PropNameAsColumn = (BcfColumn<string>) Columns["PropNameAs"];
            PropNameAsManColumn = (BcfColumn<string>) Columns["PropNameAsMan"];
            LoadAsRelationColumn = (BcfColumn<bool>) Columns["LoadAsRelation"];
        }

        protected internal PropTable(BcfTableBuilder builder) : base(builder)
        {
        }

        protected override PropRow CreateRow(BcfRowBuilder builder)
        {
            return new PropRow(builder);
        }

        /// <summary>
        /// The key is the PropId value; if Find yields null, the cast passes it through as null.
        /// </summary>
        public PropRow FindByPrimaryKey(Guid propId)
        {
            return (PropRow) PrimaryKey.Find(propId);
        }
    }
}
