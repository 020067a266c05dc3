/*
 * Gives typed access to one row of the prop table, reading and writing each value through the
 * column objects cached on PropTable. A prop row is the child side of the PropsInEntity relation,
 * so PropsInEntityRow reads or moves the link between a prop and its owning entity row in the same
 * SchemaImportDataSet. PropTable.InitializeSchemaProperties must have cached the columns before
 * any property here is used.
 */
using System;

using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Models
{
    public class PropRow : BcfRow
    {
        protected internal PropRow(BcfRowBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// Hides the base Table with the concrete PropTable so the column properties below can be
        /// reached without casts.
        /// </summary>
        public new PropTable Table
        {
            get
            {
                return (PropTable) base.Table;
            }
        }

        public Guid PropId
        {
            get
            {
                return GetValue<Guid>(Table.PropIdColumn);
            }
        }

        public Guid EntityId
        {
            get
            {
                return GetValue<Guid>(Table.EntityIdColumn);
            }
        }

        public string PropName
        {
            get
            {
                return GetValue<string>(Table.PropNameColumn);
            }
        }

        /// <summary>
        /// Load is read-only here, while LoadMan can be set; the same split holds for PropNameAs
        /// and PropNameAsMan.
        /// </summary>
        public bool Load
        {
            get
            {
                return GetValue<bool>(Table.LoadColumn);
            }
        }

        public string TypeName
        {
            get
            {
                return GetValue<string>(Table.TypeNameColumn);
            }
        }

        public bool LoadMan
        {
            get
            {
                return GetValue<bool>(Table.LoadManColumn);
            }
            set
            {
                SetValue(Table.LoadManColumn, value);
            }
        }

        public string EnumerableOf
        {
            get
            {
                return GetValue<string>(Table.EnumerableOfColumn);
            }
            set
            {
                SetValue(Table.EnumerableOfColumn, value);
            }
        }

        public string EntityName
        {
            get
            {
                return GetValue<string>(Table.EntityNameColumn);
            }
        }

        public string PropNameAs
        {
            get
            {
                return GetValue<string>(Table.PropNameAsColumn);
            }
        }

        public string PropNameAsMan
        {
            get
            {
                return GetValue<string>(Table.PropNameAsManColumn);
            }
            set
            {
                SetValue(Table.PropNameAsManColumn, value);
            }
        }

        public bool LoadAsRelation
        {
            get
            {
                return GetValue<bool>(Table.LoadAsRelationColumn);
            }
        }

        /// <summary>
        /// Reads or assigns the parent entity row through the PropsInEntity relation; the getter's
        /// cast relies on that relation's parent table creating EntityRow objects.
        /// </summary>
        public EntityRow PropsInEntityRow
        {
            get
            {
                return (EntityRow) GetParentRow(Table.DataSet.PropsInEntityRelation);
            }
            set
            {
                SetParentRow(Table.DataSet.PropsInEntityRelation, value);
            }
        }
    }
}
