/*
 * Exposes one row of the root table as typed properties and acts as the parent side of the
 * EntitiesInRoot relation, listing or adding its entity rows through the owning
 * SchemaImportDataSet. Each root row carries a whole ProjectDataSet object in its Project column.
 */
using System;
using System.Collections.Generic;

using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Models
{
    public class RootRow : BcfRow
    {
        protected internal RootRow(BcfRowBuilder builder) : base(builder)
        {
        }

        public new RootTable Table
        {
            get
            {
                return (RootTable) base.Table;
            }
        }

        public Guid RootId
        {
            get
            {
                return GetValue<Guid>(Table.RootIdColumn);
            }
            set
            {
                SetValue(Table.RootIdColumn, value);
            }
        }

        public string FileName
        {
            get
            {
                return GetValue<string>(Table.FileNameColumn);
            }
            set
            {
                SetValue(Table.FileNameColumn, value);
            }
        }

        /// <summary>
        /// Read-only here; the array is returned as GetValue gives it, and this class makes no
        /// copy.
        /// </summary>
        public string[] AllEntityNames
        {
            get
            {
                return GetValue<string[]>(Table.AllEntityNamesColumn);
            }
        }

        public ProjectDataSet Project
        {
            get
            {
                return GetValue<ProjectDataSet>(Table.ProjectColumn);
            }
            set
            {
                SetValue(Table.ProjectColumn, value);
            }
        }

        public IReadOnlyList<EntityRow> GetEntitiesInRootRows => (IReadOnlyList<EntityRow>) GetChildRows(Table.DataSet.EntitiesInRootRelation);

        /// <summary>
        /// Adds the entity as a child through the EntitiesInRoot relation, the same link that
        /// EntityRow.EntitiesInRootRow reads and sets from the child side.
        /// </summary>
        public void AddEntitiesInRootRow(EntityRow row)
        {
            AddChildRow(Table.DataSet.EntitiesInRootRelation, row);
        }
    }
}
