/*
 * Wraps one row of the entity table as typed properties: each getter or setter looks up its column
 * object cached on EntityTable and reads or writes the value through the base row's GetValue and
 * SetValue. The row is the child side of the EntitiesInRoot relation and the parent side of
 * PropsInEntity, and both relations are fetched from the owning SchemaImportDataSet. The column
 * objects are only there after the dataset has run EntityTable.InitializeSchemaProperties, so
 * every property here relies on that setup having finished.
 */
using System;
using System.Collections.Generic;

using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Models
{
    public class EntityRow : BcfRow
    {
        protected internal EntityRow(BcfRowBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// Hides the base Table with the concrete type; code holding the row as a BcfRow still gets
        /// the untyped base property.
        /// </summary>
        public new EntityTable Table
        {
            get
            {
                return (EntityTable) base.Table;
            }
        }

        public Guid EntityId
        {
            get
            {
                return GetValue<Guid>(Table.EntityIdColumn);
            }
        }

        public Guid RootId
        {
            get
            {
                return GetValue<Guid>(Table.RootIdColumn);
            }
        }

        public string EntityName
        {
            get
            {
                return GetValue<string>(Table.EntityNameColumn);
            }
        }

        /// <summary>
        /// Load and EntityNameAsMan are the only properties in this class with setters; the others
        /// are read-only here.
        /// </summary>
        public bool Load
        {
            get
            {
                return GetValue<bool>(Table.LoadColumn);
            }
            set
            {
                SetValue(Table.LoadColumn, value);
            }
        }

        public string FullName
        {
            get
            {
                return GetValue<string>(Table.FullNameColumn);
            }
        }

        public string EntityNameAs
        {
            get
            {
                return GetValue<string>(Table.EntityNameAsColumn);
            }
        }

        public string EntityNameAsMan
        {
            get
            {
                return GetValue<string>(Table.EntityNameAsManColumn);
            }
            set
            {
                SetValue(Table.EntityNameAsManColumn, value);
            }
        }

        public IReadOnlyList<PropRow> GetPropsInEntityRows => (IReadOnlyList<PropRow>) GetChildRows(Table.DataSet.PropsInEntityRelation);

        public void AddPropsInEntityRow(PropRow row)
        {
            AddChildRow(Table.DataSet.PropsInEntityRelation, row);
        }

        public RootRow EntitiesInRootRow
        {
            get
            {
                return (RootRow) GetParentRow(Table.DataSet.EntitiesInRootRelation);
            }
            set
            {
                SetParentRow(Table.DataSet.EntitiesInRootRelation, value);
            }
        }
    }
}
