/*
 * Defines the root table's typed view: four cached columns, RootRow as the row type it creates,
 * and lookup by the RootId Guid key.
 */
using System;

using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Models
{
    public class RootTable : BcfTable<RootRow, object>
    {
        public new SchemaImportDataSet DataSet
        {
            get
            {
                return (SchemaImportDataSet) base.DataSet;
            }
        }

        public BcfColumn<Guid> RootIdColumn
        {
            get;
            private set;
        }

        public BcfColumn<string> FileNameColumn
        {
            get;
            private set;
        }

        public BcfColumn<string[]> AllEntityNamesColumn
        {
            get;
            private set;
        }

        /// <summary>
        /// Holds a ProjectDataSet object as a column value, so each root row keeps its own project
        /// data set.
        /// </summary>
        public BcfColumn<ProjectDataSet> ProjectColumn
        {
            get;
            private set;
        }

        /// <summary>
        /// SchemaImportDataSet calls this after construction; until then each column property is
        /// null and the RootRow accessors cannot read values.
        /// </summary>
        internal void InitializeSchemaProperties()
        {
            RootIdColumn = (BcfColumn<Guid>) Columns["RootId"];
            FileNameColumn = (BcfColumn<string>) Columns["FileName"];
            AllEntityNamesColumn = (BcfColumn<string[]>) Columns["AllEntityNames"];
            ProjectColumn = (BcfColumn<ProjectDataSet>) Columns["Project"];
        }

        protected internal RootTable(BcfTableBuilder builder) : base(builder)
        {
        }

        protected override RootRow CreateRow(BcfRowBuilder builder)
        {
            return new RootRow(builder);
        }

        /// <summary>
        /// If Find yields null, the cast passes it through as null.
        /// </summary>
        public RootRow FindByPrimaryKey(Guid rootId)
        {
            return (RootRow) PrimaryKey.Find(rootId);
        }
    }
}
