/*
 * Pairs a row type and a typed table for the key columns of a relation. Each RelationColumnRow
 * links one RelationRow to a parent and a child ColumnRow by Guid, and the table maps these rows
 * to and from IRelationColumnPoco objects. Load looks a row up by RelationColumnId and either
 * rewrites its four id cells or calls AddNewRow, which seeds the six remaining cells from
 * sequences or defaults, copies the ids and then attaches the row. Row properties read and write
 * cells through the table's column handles, so the table's InitializeSchemaProperties must run
 * before any row is used.
 */
using BcfEditor.Core.Pocos;
using System;
using System.Linq;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Models
{
	/// <summary>
	/// Row for one key column pair; every value lives in a cell reached through a handle on the
	/// owning RelationColumnTable.
	/// </summary>
	public class RelationColumnRow : EditorRowBase
	{
        /// <summary>
        /// Gets the child column that is associated with this row.
        /// </summary>
        public ColumnRow GetChildColumn()
        {
            // Scans the relation's child table columns for ChildColumnId. First throws
            // InvalidOperationException when no column matches, for example when the id points
            // outside that table. This differs from ChildColumnRow, which follows a data set
            // relation instead of searching.
            return this.RelationRow.ChildTableRow.ColumnRows.First(c => c.ColumnId == this.ChildColumnId);
        }

        /// <summary>
        /// Gets the parent column that is associated with this row.
        /// </summary>
        public ColumnRow GetParentColumn()
        {
            // Does the same lookup on the parent table with ParentColumnId and throws the same way
            // when nothing matches. A null RelationRow fails before the search starts.
            return this.RelationRow.ParentTableRow.ColumnRows.First(c => c.ColumnId == this.ParentColumnId);
        }

        public override string ToUiName()
        {
            // Position 2 in a relation whose own UI name is R gives "Key Columns [2] of R".
            return string.Format("Key Columns [{0}] of {1}", this.Position, this.RelationRow.ToUiName());
        }

        protected internal RelationColumnRow(BcfRowBuilder builder) : base(builder)
        {
        }


        public RelationColumnTable Table { get { return (RelationColumnTable)base.Table; } }


        /// <summary>
        /// Has no setter; in this file only UpdateRow writes this key, copying it from a poco.
        /// </summary>
        public System.Guid RelationColumnId
        {
            get { return this.GetValue<System.Guid>(this.Table.ColumnRelationColumnId); }
        }

        public System.Guid RelationId
        {
            get { return this.GetValue<System.Guid>(this.Table.ColumnRelationId); }
            set { this.SetValue<System.Guid>(this.Table.ColumnRelationId, value); }
        }

        public System.Guid? ParentColumnId
        {
            get { return this.GetValue<System.Guid?>(this.Table.ColumnParentColumnId); }
            set { this.SetValue<System.Guid?>(this.Table.ColumnParentColumnId, value); }
        }

        public System.Guid? ChildColumnId
        {
            get { return this.GetValue<System.Guid?>(this.Table.ColumnChildColumnId); }
            set { this.SetValue<System.Guid?>(this.Table.ColumnChildColumnId, value); }
        }

        public int IntSequence
        {
            get { return this.GetValue<int>(this.Table.ColumnIntSequence); }
            set { this.SetValue<int>(this.Table.ColumnIntSequence, value); }
        }

        public int Position
        {
            get { return this.GetValue<int>(this.Table.ColumnPosition); }
            set { this.SetValue<int>(this.Table.ColumnPosition, value); }
        }

        public string ParentColumnName
        {
            get { return this.GetValue<string>(this.Table.ColumnParentColumnName); }
            set { this.SetValue<string>(this.Table.ColumnParentColumnName, value); }
        }

        public string ChildColumnName
        {
            get { return this.GetValue<string>(this.Table.ColumnChildColumnName); }
            set { this.SetValue<string>(this.Table.ColumnChildColumnName, value); }
        }

        /// <summary>
        /// RelationPosition and RelationName have getters only; in this file only the seeding in
        /// AddNewRow writes their cells.
        /// </summary>
        public int RelationPosition
        {
            get { return this.GetValue<int>(this.Table.ColumnRelationPosition); }
        }

        public string RelationName
        {
            get { return this.GetValue<string>(this.Table.ColumnRelationName); }
        }


        /// <summary>
        /// Resolves and sets the owning relation through the data set relation
        /// RelationColumnsInRelationRelation.
        /// </summary>
        public RelationRow RelationRow
        {
            get { return (RelationRow)this.GetParentRow(this.Table.DataSet.RelationColumnsInRelationRelation); }
            set { this.SetParentRow(this.Table.DataSet.RelationColumnsInRelationRelation, value); }
        }

        /// <summary>
        /// ChildColumnRow uses ParentRelationColumnsInColumnRelation, while ParentColumnRow below
        /// uses ChildRelationColumnsInColumnRelation. Each property is tied to the relation
        /// carrying the opposite prefix, so keep that pairing when editing.
        /// </summary>
        public ColumnRow ChildColumnRow
        {
            get { return (ColumnRow)this.GetParentRow(this.Table.DataSet.ParentRelationColumnsInColumnRelation); }
            set { this.SetParentRow(this.Table.DataSet.ParentRelationColumnsInColumnRelation, value); }
        }

        public ColumnRow ParentColumnRow
        {
            get { return (ColumnRow)this.GetParentRow(this.Table.DataSet.ChildRelationColumnsInColumnRelation); }
            set { this.SetParentRow(this.Table.DataSet.ChildRelationColumnsInColumnRelation, value); }
        }


        /// <summary>
        /// Copies only the four id values from the poco. IntSequence, Position and the name and
        /// relation cells keep their current values, so Load on an existing row does not reset its
        /// Position.
        /// </summary>
        public RelationColumnRow UpdateRow(IRelationColumnPoco source)
        {
            if (source == null) { throw new ArgumentNullException("source"); }

            var table = this.Table;

            this.SetValue<System.Guid>(table.ColumnRelationColumnId, source.RelationColumnId);
            this.SetValue<System.Guid>(table.ColumnRelationId, source.RelationId);
            this.SetValue<System.Guid?>(table.ColumnParentColumnId, source.ParentColumnId);
            this.SetValue<System.Guid?>(table.ColumnChildColumnId, source.ChildColumnId);

            return this;
        }

        /// <summary>
        /// Creates a poco through the parameterless constructor that the new() constraint
        /// guarantees, then fills it with UpdatePoco.
        /// </summary>
        public TPoco ToPoco<TPoco>() where TPoco : IRelationColumnPoco, new()
        {
            var poco = new TPoco();

            this.UpdatePoco(poco);

            return poco;
        }

        /// <summary>
        /// Mirrors UpdateRow: it writes the same four ids into the target and nothing else, then
        /// returns this row rather than the target, for chaining.
        /// </summary>
        public RelationColumnRow UpdatePoco(IRelationColumnPoco target)
        {
            if (target == null) { throw new ArgumentNullException("target"); }

            var table = this.Table;

            target.RelationColumnId = this.GetValue<System.Guid>(table.ColumnRelationColumnId);
            target.RelationId = this.GetValue<System.Guid>(table.ColumnRelationId);
            target.ParentColumnId = this.GetValue<System.Guid?>(table.ColumnParentColumnId);
            target.ChildColumnId = this.GetValue<System.Guid?>(table.ColumnChildColumnId);

            return this;
        }
    }

    /// <summary>
    /// Typed table of RelationColumnRow, keyed by RelationColumnId.
    /// </summary>
    public class RelationColumnTable : EditorTableBase<RelationColumnRow, ProjectTableOptions>
    {
        /// <summary>
        /// Sorts by the owning relation's position, then by the row's own Position. For example,
        /// (relation 0, position 5) comes before (relation 1, position 0). A row without a
        /// RelationRow throws when the lazily ordered sequence is enumerated.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<RelationColumnRow> GetRowsOrdered()
        {
            return this
            .OrderBy(r => r.RelationRow.Position)
            .ThenBy(r => r.Position);
        }


        public ProjectDataSet DataSet { get { return (ProjectDataSet)base.DataSet; } }


        public BcfColumn<System.Guid, ProjectColumnOptions> ColumnRelationColumnId { get; private set; }
        public BcfColumn<System.Guid, ProjectColumnOptions> ColumnRelationId { get; private set; }
        public BcfColumn<System.Guid?, ProjectColumnOptions> ColumnParentColumnId { get; private set; }
        public BcfColumn<System.Guid?, ProjectColumnOptions> ColumnChildColumnId { get; private set; }
        public BcfColumn<int, ProjectColumnOptions> ColumnIntSequence { get; private set; }
        public BcfColumn<int, ProjectColumnOptions> ColumnPosition { get; private set; }
        public BcfColumn<string, ProjectColumnOptions> ColumnParentColumnName { get; private set; }
        public BcfColumn<string, ProjectColumnOptions> ColumnChildColumnName { get; private set; }
        public BcfColumn<int, ProjectColumnOptions> ColumnRelationPosition { get; private set; }
        public BcfColumn<string, ProjectColumnOptions> ColumnRelationName { get; private set; }


        /// <summary>
        /// Binds each handle by schema name with a cast to its declared value type. A mismatched
        /// type throws InvalidCastException, and until this runs the handles are null.
        /// </summary>
        internal void InitializeSchemaProperties()
        {
            this.ColumnRelationColumnId = (BcfColumn<System.Guid, ProjectColumnOptions>)this.Columns["RelationColumnId"];
            this.ColumnRelationId = (BcfColumn<System.Guid, ProjectColumnOptions>)this.Columns["RelationId"];
            this.ColumnParentColumnId = (BcfColumn<System.Guid?, ProjectColumnOptions>)this.Columns["ParentColumnId"];
            this.ColumnChildColumnId = (BcfColumn<System.Guid?, ProjectColumnOptions>)this.Columns["ChildColumnId"];
            this.ColumnIntSequence = (BcfColumn<int, ProjectColumnOptions>)this.Columns["IntSequence"];
            this.ColumnPosition = (BcfColumn<int, ProjectColumnOptions>)this.Columns["Position"];
            this.ColumnParentColumnName = (BcfColumn<string, ProjectColumnOptions>)this.Columns["ParentColumnName"];
            this.ColumnChildColumnName = (BcfColumn<string, ProjectColumnOptions>)this.Columns["ChildColumnName"];
            this.ColumnRelationPosition = (BcfColumn<int, ProjectColumnOptions>)this.Columns["RelationPosition"];
            this.ColumnRelationName = (BcfColumn<string, ProjectColumnOptions>)this.Columns["RelationName"];
        }

        protected internal RelationColumnTable(BcfTableBuilder builder) : base(builder)
        {
        }


        protected override RelationColumnRow CreateRow(BcfRowBuilder builder)
        {
            return new RelationColumnRow(builder);
        }

        /// <summary>
        /// Index lookup by RelationColumnId; Load treats a null result as a missing row.
        /// </summary>
        public RelationColumnRow FindByPrimaryKey(System.Guid relationColumnId)
        {
            return (RelationColumnRow)this.PrimaryKey.Find(relationColumnId);
        }


        /// <summary>
        /// Upsert keyed by RelationColumnId: an existing row gets its ids rewritten, and any other
        /// poco becomes a new row.
        /// </summary>
        public RelationColumnRow Load(IRelationColumnPoco source)
        {
            if (source == null) { throw new ArgumentNullException("source"); }

            var row = this.FindByPrimaryKey(source.RelationColumnId);

            if (row == null)
            {
                return this.AddNewRow(source); 
            }

            row.UpdateRow(source);

            return row;
        }



        /// <summary>
        /// Adds without checking for an existing RelationColumnId; use Load when the key may
        /// already be present.
        /// </summary>
        public RelationColumnRow AddNewRow(IRelationColumnPoco source)
        {
            if (source == null) { throw new ArgumentNullException("source"); }

            var newRow = this.CreateNewRow(false);

            // These six calls cover exactly the columns that UpdateRow does not write, so every
            // cell has a value once the ids are copied in.
            newRow.Cells[this.ColumnIntSequence].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[this.ColumnPosition].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[this.ColumnParentColumnName].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[this.ColumnChildColumnName].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[this.ColumnRelationPosition].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[this.ColumnRelationName].SetNextFromSequenceOrDefaultValue();

            newRow.UpdateRow(source);

            // Attaches only after the ids are copied, so the row enters the table with its
            // RelationColumnId key set.
            newRow.AddToTable();

            return newRow;
		}

    }

}
