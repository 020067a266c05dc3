using System;
using System.Collections.Generic;
using System.Linq;
using BcfEditor.Core.Pocos;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.UndoSerialization;

namespace BcfEditor.Core.Models
{
    /// <summary>
    /// Typed table of relation rows, with one strongly typed property per schema column, cloning,
    /// primary key lookup, and loading from IRelationPoco objects.
    /// </summary>
    public class RelationTable : EditorTableBase<RelationRow, ProjectTableOptions>
    {
        /// <summary>
        /// Returns all rows sorted by UI Sequence column.
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<RelationRow> GetRowsOrdered()
        {
            // Rows are ordered by Position, not IntSequence, so what the user sees follows
            // Position; rows with equal Position keep the table's enumeration order because
            // OrderBy is a stable sort.
            return this.OrderBy(r => r.Position);
        }

        /// <summary>
        /// Clones the provided rows, assigns new primary key, name and positioning values, adds the rows, and returns cloned rows
        /// </summary>
        /// <param name="rows"></param>
        /// <returns></returns>
        public IEnumerable<RelationRow> CloneRows(IEnumerable<RelationRow> rows)
        {
            // Put the rows and their children in a temp dataset
            var rowsToClone = new List<BcfRow>(rows.SelectMany(r => r.WithClonableChildRows()));
            // The temporary dataset excludes columns that have a function, so computed values are
            // not carried over but are worked out again once the rows are loaded into the real
            // dataset.
            var tempDs = DataSet.CreateTempDataSet(c => !(c.HasFunction));
            // The temporary dataset is edited in a transaction; its arguments are passed exactly
            // as shown.
            tempDs.BeginTransaction(null, false);
#pragma warning disable CS0618 // Type or member is obsolete
            var rowMap = tempDs.Load(rowsToClone);
#pragma warning restore CS0618
            // Set all new guids and replace fks
            foreach (var row in rowMap.Values)
            {
                // New keys must be set before the copies go back into the real dataset; otherwise
                // the copies would carry the same primary keys as their sources.
                foreach (var column in row.Table.PrimaryKey.Columns)
                {
                    // Child key columns are skipped so they keep pointing at the parent row's key.
                    // Only primary key columns that are not child keys get a fresh value, so each
                    // copy gets its own identity while its links to its parent stay in place.
                    if (!(column.IsChildKeyColumn))
                    {
                        // Set new random guid if necessary
                        row.GetCell(column).SetNextFromSequenceOrDefaultValue();
                    }
                }
            }
            // If we have and int sequence column, assign it by that order
            foreach (var row in rowMap.Values.Where(r => r.Table.Columns.Contains("IntSequence")).OrderBy(r => (int)r["IntSequence"]))
            {
                // The column was already checked by name in the filter; fetching it here gives the
                // typed column needed to reach the cell.
                if (row.Table.Columns.TryGetColumn("IntSequence", out BcfColumn seqColumn))
                {
                    // Rows are visited in ascending order of their old IntSequence, so the new
                    // sequence numbers keep the original relative order. For example, sources with
                    // 3 and 7 get the next two numbers in the same order.
                    row.Cells[seqColumn].SetNextFromSequenceOrDefaultValue();

                }
            }
            // Set the name to a name not already in use
            foreach (var kvp in rowMap.Where(e => e.Key is RelationRow))
            {
                // Each cloned relation gets a name not already used among the relation rows of the
                // source row's DataSetRow, starting from the source name, so copies placed beside
                // the originals do not clash; only rows whose source is a RelationRow are renamed,
                // and cloned child rows keep their names.
                kvp.Value["Name"] = Util.GenerateNewName(((RelationRow)kvp.Key).DataSetRow.RelationRows, kvp.Key["Name"].ToString(), nameof(RelationRow.Name));
            }
            // The edited copies are loaded into this table's own dataset, and only the RelationRow
            // results are returned; cloned child rows are added as well but left out of the
            // returned sequence.
            return DataSet.Load(rowMap.Values).Values.OfType<RelationRow>();
        }

        /// <summary>
        /// Accesses the <see cref="DataSet"/> with a most derived type
        /// </summary>
        public new ProjectDataSet DataSet => (ProjectDataSet)base.DataSet;

        #region Auto-Generated Column properties
        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<Guid, ProjectColumnOptions> ColumnRelationId { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<Guid, ProjectColumnOptions> ColumnDataSetId { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<string, ProjectColumnOptions> ColumnName { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<Guid?, ProjectColumnOptions> ColumnParentTableId { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<Guid?, ProjectColumnOptions> ColumnChildTableId { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<int, ProjectColumnOptions> ColumnIntSequence { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<int, ProjectColumnOptions> ColumnPosition { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<BcfRelationRule, ProjectColumnOptions> ColumnDeleteRule { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<BcfRelationRule, ProjectColumnOptions> ColumnUpdateRule { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<List<int>, ProjectColumnOptions> ColumnSortedRelationColumnSequences { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<string, ProjectColumnOptions> ColumnSummary { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<string, ProjectColumnOptions> ColumnParentTableName { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<string, ProjectColumnOptions> ColumnChildTableName { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<string, ProjectColumnOptions> ColumnGetChildRowsMethodName { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<string, ProjectColumnOptions> ColumnGetChildRowsMethodNameMan { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<bool, ProjectColumnOptions> ColumnGetChildRowsMethodNameIsDefault { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<Modifier, ProjectColumnOptions> ColumnChildRowsPropertyModifier { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<string, ProjectColumnOptions> ColumnAddChildRowsMethodName { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<string, ProjectColumnOptions> ColumnAddChildRowsMethodNameMan { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<bool, ProjectColumnOptions> ColumnAddChildRowsMethodNameIsDefault { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<Modifier, ProjectColumnOptions> ColumnAddChildRowsMethodModifier { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<string, ProjectColumnOptions> ColumnParentRowPropertyName { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<string, ProjectColumnOptions> ColumnParentRowPropertyNameMan { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<bool, ProjectColumnOptions> ColumnParentRowPropertyNameIsDefault { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<Modifier, ProjectColumnOptions> ColumnParentRowPropertyModifier { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<HashSet<Guid?>, ProjectColumnOptions> ColumnNonUniqueParentColumnIds { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<HashSet<Guid?>, ProjectColumnOptions> ColumnNonUniqueChildColumnIds { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<string, ProjectColumnOptions> ColumnRelationPropertyName { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<string, ProjectColumnOptions> ColumnRelationPropertyNameMan { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<bool, ProjectColumnOptions> ColumnRelationPropertyNameIsDefault { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<string, ProjectColumnOptions> ColumnParentRowViewPropertyName { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<string, ProjectColumnOptions> ColumnParentRowViewPropertyNameMan { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<bool, ProjectColumnOptions> ColumnParentRowViewPropertyNameIsDefault { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<bool, ProjectColumnOptions> ColumnAddParentRowViewProperty { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<bool, ProjectColumnOptions> ColumnAddParentRowViewPropertyMan { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<bool, ProjectColumnOptions> ColumnManageParentRowViewProperty { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<bool, ProjectColumnOptions> ColumnManageParentRowViewPropertyMan { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<bool, ProjectColumnOptions> ColumnManageParentRowViewPropertyEnabled { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<string, ProjectColumnOptions> ColumnChildViewPropertyName { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<string, ProjectColumnOptions> ColumnChildViewPropertyNameMan { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<bool, ProjectColumnOptions> ColumnChildViewPropertyNameIsDefault { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<bool, ProjectColumnOptions> ColumnAddChildViewProperty { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<bool, ProjectColumnOptions> ColumnAddChildViewPropertyMan { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<bool, ProjectColumnOptions> ColumnManageChildViewProperty { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<bool, ProjectColumnOptions> ColumnManageChildViewPropertyMan { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<bool, ProjectColumnOptions> ColumnManageChildViewPropertyEnabled { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<bool, ProjectColumnOptions> ColumnParentTableTyping { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<bool, ProjectColumnOptions> ColumnChildTableTyping { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<bool, ProjectColumnOptions> ColumnParentViewTyping { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<bool, ProjectColumnOptions> ColumnChildViewTyping { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<bool, ProjectColumnOptions> ColumnBothViewTyping { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<bool, ProjectColumnOptions> ColumnHasParentEndNotNullConstraint { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<int?, ProjectColumnOptions> ColumnChildEndMaxConstraint { get; private set; }

        /// <summary>
        /// access the column based on the schema
        /// </summary>
        public BcfColumn<int?, ProjectColumnOptions> ColumnChildEndMinConstraint { get; private set; }

        /// <summary>
        /// Initializes the properties that access columns based on the schema.
        /// </summary>
        internal void InitializeSchemaProperties()
        {
            // The column names must match the schema exactly. A missing name or a column with a
            // different generic type makes the lookup or cast fail here. This method must run
            // before any Column property is read; otherwise those properties are still null.
            this.ColumnRelationId = (BcfColumn<Guid, ProjectColumnOptions>)this.Columns["RelationId"];
            this.ColumnDataSetId = (BcfColumn<Guid, ProjectColumnOptions>)this.Columns["DataSetId"];
            this.ColumnName = (BcfColumn<string, ProjectColumnOptions>)this.Columns["Name"];
            this.ColumnParentTableId = (BcfColumn<Guid?, ProjectColumnOptions>)this.Columns["ParentTableId"];
            this.ColumnChildTableId = (BcfColumn<Guid?, ProjectColumnOptions>)this.Columns["ChildTableId"];
            this.ColumnIntSequence = (BcfColumn<int, ProjectColumnOptions>)this.Columns["IntSequence"];
            this.ColumnPosition = (BcfColumn<int, ProjectColumnOptions>)this.Columns["Position"];
            this.ColumnDeleteRule = (BcfColumn<BcfRelationRule, ProjectColumnOptions>)this.Columns["DeleteRule"];
            this.ColumnUpdateRule = (BcfColumn<BcfRelationRule, ProjectColumnOptions>)this.Columns["UpdateRule"];
            this.ColumnSortedRelationColumnSequences = (BcfColumn<List<int>, ProjectColumnOptions>)this.Columns["SortedRelationColumnSequences"];
            this.ColumnSummary = (BcfColumn<string, ProjectColumnOptions>)this.Columns["Summary"];
            this.ColumnParentTableName = (BcfColumn<string, ProjectColumnOptions>)this.Columns["ParentTableName"];
            this.ColumnChildTableName = (BcfColumn<string, ProjectColumnOptions>)this.Columns["ChildTableName"];
            this.ColumnGetChildRowsMethodName = (BcfColumn<string, ProjectColumnOptions>)this.Columns["GetChildRowsMethodName"];
            this.ColumnGetChildRowsMethodNameMan = (BcfColumn<string, ProjectColumnOptions>)this.Columns["GetChildRowsMethodNameMan"];
            this.ColumnGetChildRowsMethodNameIsDefault = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["GetChildRowsMethodNameIsDefault"];
            this.ColumnChildRowsPropertyModifier = (BcfColumn<Modifier, ProjectColumnOptions>)this.Columns["ChildRowsPropertyModifier"];
            this.ColumnAddChildRowsMethodName = (BcfColumn<string, ProjectColumnOptions>)this.Columns["AddChildRowsMethodName"];
            this.ColumnAddChildRowsMethodNameMan = (BcfColumn<string, ProjectColumnOptions>)this.Columns["AddChildRowsMethodNameMan"];
            this.ColumnAddChildRowsMethodNameIsDefault = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["AddChildRowsMethodNameIsDefault"];
            this.ColumnAddChildRowsMethodModifier = (BcfColumn<Modifier, ProjectColumnOptions>)this.Columns["AddChildRowsMethodModifier"];
            this.ColumnParentRowPropertyName = (BcfColumn<string, ProjectColumnOptions>)this.Columns["ParentRowPropertyName"];
            this.ColumnParentRowPropertyNameMan = (BcfColumn<string, ProjectColumnOptions>)this.Columns["ParentRowPropertyNameMan"];
            this.ColumnParentRowPropertyNameIsDefault = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["ParentRowPropertyNameIsDefault"];
            this.ColumnParentRowPropertyModifier = (BcfColumn<Modifier, ProjectColumnOptions>)this.Columns["ParentRowPropertyModifier"];
            this.ColumnNonUniqueParentColumnIds = (BcfColumn<HashSet<Guid?>, ProjectColumnOptions>)this.Columns["NonUniqueParentColumnIds"];
            this.ColumnNonUniqueChildColumnIds = (BcfColumn<HashSet<Guid?>, ProjectColumnOptions>)this.Columns["NonUniqueChildColumnIds"];
            this.ColumnRelationPropertyName = (BcfColumn<string, ProjectColumnOptions>)this.Columns["RelationPropertyName"];
            this.ColumnRelationPropertyNameMan = (BcfColumn<string, ProjectColumnOptions>)this.Columns["RelationPropertyNameMan"];
            this.ColumnRelationPropertyNameIsDefault = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["RelationPropertyNameIsDefault"];
            this.ColumnParentRowViewPropertyName = (BcfColumn<string, ProjectColumnOptions>)this.Columns["ParentRowViewPropertyName"];
            this.ColumnParentRowViewPropertyNameMan = (BcfColumn<string, ProjectColumnOptions>)this.Columns["ParentRowViewPropertyNameMan"];
            this.ColumnParentRowViewPropertyNameIsDefault = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["ParentRowViewPropertyNameIsDefault"];
            this.ColumnAddParentRowViewProperty = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["AddParentRowViewProperty"];
            this.ColumnAddParentRowViewPropertyMan = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["AddParentRowViewPropertyMan"];
            this.ColumnManageParentRowViewProperty = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["ManageParentRowViewProperty"];
            this.ColumnManageParentRowViewPropertyMan = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["ManageParentRowViewPropertyMan"];
            this.ColumnManageParentRowViewPropertyEnabled = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["ManageParentRowViewPropertyEnabled"];
            this.ColumnChildViewPropertyName = (BcfColumn<string, ProjectColumnOptions>)this.Columns["ChildViewPropertyName"];
            this.ColumnChildViewPropertyNameMan = (BcfColumn<string, ProjectColumnOptions>)this.Columns["ChildViewPropertyNameMan"];
            this.ColumnChildViewPropertyNameIsDefault = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["ChildViewPropertyNameIsDefault"];
            this.ColumnAddChildViewProperty = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["AddChildViewProperty"];
            this.ColumnAddChildViewPropertyMan = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["AddChildViewPropertyMan"];
            this.ColumnManageChildViewProperty = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["ManageChildViewProperty"];
            this.ColumnManageChildViewPropertyMan = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["ManageChildViewPropertyMan"];
            this.ColumnManageChildViewPropertyEnabled = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["ManageChildViewPropertyEnabled"];
            this.ColumnParentTableTyping = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["ParentTableTyping"];
            this.ColumnChildTableTyping = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["ChildTableTyping"];
            this.ColumnParentViewTyping = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["ParentViewTyping"];
            this.ColumnChildViewTyping = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["ChildViewTyping"];
            this.ColumnBothViewTyping = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["BothViewTyping"];
            this.ColumnHasParentEndNotNullConstraint = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["HasParentEndNotNullConstraint"];
            this.ColumnChildEndMaxConstraint = (BcfColumn<int?, ProjectColumnOptions>)this.Columns["ChildEndMaxConstraint"];
            this.ColumnChildEndMinConstraint = (BcfColumn<int?, ProjectColumnOptions>)this.Columns["ChildEndMinConstraint"];
        }
        #endregion Auto-Generated Column properties

        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="builder"></param>
        protected internal RelationTable(BcfTableBuilder builder)
            : base(builder)
        {

        }

        /// <summary>
        /// Creates a typed row.
        /// </summary>
        /// <param name="builder"></param>
        /// <returns></returns>
        protected override RelationRow CreateRow(BcfRowBuilder builder)
        {
            // Every row of this table is a RelationRow, which is what makes the casts in
            // FindByPrimaryKey and CloneRows valid.
            return new RelationRow(builder);
        }

        /// <summary>
        /// Use Primary Key to find row
        /// </summary>
        /// <param name="relationId"></param>
        /// <returns></returns>
        public RelationRow FindByPrimaryKey(Guid relationId) => (RelationRow)this.PrimaryKey.Find(relationId);

        /// <summary>
        /// Updates a row in this table; adds a row if necessary.
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public RelationRow Load(IRelationPoco source)
        {
            // A null source fails at once, before any lookup or row creation, so the table is left
            // unchanged.
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            // Looks the row up by primary key to decide between updating and adding, so loading
            // the same poco twice updates one row instead of adding a second.
            RelationRow sourceRow = FindByPrimaryKey(source.RelationId);
            if (sourceRow == null)
            {
                // When no row has this key, a new row is created from the poco with schema
                // defaults filled in first.
                return AddNewRow(source);
            }
            // An existing row is updated in place and keeps its identity, so references to it stay
            // valid.
            sourceRow.UpdateRow(source);
            return sourceRow;
        }

        /// <summary>
        /// Adds a new row to this table; doesn't verify primary key doesn't exist.
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public RelationRow AddNewRow(IRelationPoco source)
        {
            if (source == null)
            {
                throw new System.ArgumentNullException(nameof(source));
            }
            // The row is created but not yet attached, so setting its defaults and values raises
            // no table-level change for a half-filled row until AddToTable is called.
            RelationRow newRow = CreateNewRow(false);
            //Initialize the non-key database defaults so we can send them to UpdateRow
            //which compares to the current values.
            newRow.Cells[ColumnIntSequence].SetNextFromSequenceOrDefaultValue();
            // These defaults must be set before UpdateRow, because UpdateRow compares incoming
            // values with the current ones. A cell left unset would compare against an empty value
            // instead of the schema default. Key and source-supplied columns such as RelationId,
            // DataSetId and Name are not initialized here.
            newRow.Cells[ColumnPosition].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[ColumnSortedRelationColumnSequences].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[ColumnParentTableName].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[ColumnChildTableName].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[ColumnGetChildRowsMethodName].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[ColumnGetChildRowsMethodNameIsDefault].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[ColumnAddChildRowsMethodName].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[ColumnAddChildRowsMethodNameIsDefault].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[ColumnParentRowPropertyName].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[ColumnParentRowPropertyNameIsDefault].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[ColumnNonUniqueParentColumnIds].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[ColumnNonUniqueChildColumnIds].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[ColumnRelationPropertyName].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[ColumnRelationPropertyNameIsDefault].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[ColumnParentRowViewPropertyName].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[ColumnParentRowViewPropertyNameIsDefault].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[ColumnAddParentRowViewProperty].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[ColumnManageParentRowViewProperty].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[ColumnManageParentRowViewPropertyEnabled].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[ColumnChildViewPropertyName].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[ColumnChildViewPropertyNameIsDefault].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[ColumnAddChildViewProperty].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[ColumnManageChildViewProperty].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[ColumnManageChildViewPropertyEnabled].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[ColumnParentTableTyping].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[ColumnChildTableTyping].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[ColumnParentViewTyping].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[ColumnChildViewTyping].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[ColumnBothViewTyping].SetNextFromSequenceOrDefaultValue();
            
            // Copies the poco values over the defaults. It runs before AddToTable so the row
            // enters the table complete.
            newRow.UpdateRow(source);
            // Only now does the row join the table. AddNewRow does not check for an existing key
            // first, so a duplicate RelationId is not caught here; callers that may hit an
            // existing key should use Load.
            newRow.AddToTable();
            return newRow;
        }
    }
}
