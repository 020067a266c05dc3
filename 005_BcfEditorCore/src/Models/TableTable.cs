/*
 * Manages a table whose rows are TableRow objects, each ordered by its Position value. It also
 * copies a set of table rows, together with their cloneable child rows and relation rows, back
 * into the same project data set. The copy is staged in a temporary data set with function columns
 * removed. There, keys and IntSequence values are regenerated and Name values are made unique
 * before the copies are loaded into the project data set. InitializeSchemaProperties must run
 * first, because it caches the typed column references that AddNewRow uses. Load adds a row from a
 * poco when no row has its TableId, and otherwise updates the existing row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.Core.Models
{
    /// <summary>
    /// Typed table of TableRow rows with ProjectTableOptions. The Column properties below stay null
    /// until InitializeSchemaProperties fills them.
    /// </summary>
    public class TableTable : EditorTableBase<TableRow, ProjectTableOptions>
    {
        /// <summary>
        /// Sorts ascending by Position. OrderBy is a stable sort, so rows with equal Position keep
        /// the order in which the table enumerates them.
        /// </summary>
        public override IEnumerable<TableRow> GetRowsOrdered()
        {
            return this.OrderBy(r => r.Position);
        }

        #region Operations
        /// <summary>
        /// Builds copies of the given rows through a temporary data set, loads them into DataSet,
        /// and returns only the new TableRow copies. The rows argument is enumerated twice, once
        /// here and once for relation rows, so a lazy query passed in is evaluated twice.
        /// </summary>
        public IEnumerable<TableRow> CloneRows(IEnumerable<TableRow> rows)
        {
            // Clone the rows
            var cloneRows = new List<MelbeBex.BusinessModel.BcfRow>(rows.SelectMany(r => r.WithClonableChildRows()));
            // Gathers both the child and the parent relation rows of each selected table. The
            // HashSet keeps a relation reached from two selected tables (for example A to B, with
            // A and B both selected) from being cloned twice, because it appears once under A's
            // children and once under B's parents.
            var relationRows = new HashSet<RelationRow>(rows.SelectMany(r => r.ChildRelationRows.Concat(r.ParentRelationRows)));
            // Relation rows and their cloneable children are appended after the table rows, so
            // they follow them in the list handed to Load.
            cloneRows.AddRange(relationRows.SelectMany(r => r.WithClonableChildRows()));

            // Remove the function columns and clone the rows into a new data set
            var dataSet = DataSet.CreateTempDataSet(c => c.HasFunction == false);
            // Constraints stay off: the copies' parent rows (the data set row) are not in the temp
            // data set.
            dataSet.BeginTransaction(null, false);
            // mergeResult maps each source row (Key) to its copy in the temporary data set
            // (Value). The steps below read the source through Key and write the copy through
            // Value.
            var mergeResult = dataSet.Load(cloneRows);

            // Clean the keys of all data set columns
            foreach (var r in mergeResult.Values)
            {
                // Every primary key column of the copy that is not flagged IsChildKeyColumn gets a
                // new sequence value or its default. Child key columns keep their copied values,
                // so the copies stay linked to the keys they were copied with.
                foreach (var c in r.Table.PrimaryKey.Columns)
                {
                    // Without this reset, the copies would carry the same primary key values as
                    // their sources when loaded into DataSet.
                    if (c.IsChildKeyColumn == false)
                    {
                        // Resets only this one key cell. The other primary key columns of the same
                        // row are handled by their own iterations of the inner loop.
                        r.GetCell(c).SetNextFromSequenceOrDefaultValue();
                    }
                }
            }

            // Update the row sequences
            foreach (var r in mergeResult.Values.Where(r => r.Table.Columns.Contains("IntSequence")).OrderBy(r => (int)r["IntSequence"]))
            {
                // The outer loop visits only copies whose table has an IntSequence column, sorted
                // by their old IntSequence. New values are therefore drawn in the old order:
                // copies with old values 7 and 3 draw the next two values with the 3-copy first,
                // so relative order is kept. TryGetColumn then fetches the column object needed to
                // index Cells.
                if (r.Table.Columns.TryGetColumn("IntSequence", out var col))
                {
                    // Replaces the value copied from the source with the next one from the
                    // sequence, or with the column default.
                    r.Cells[col].SetNextFromSequenceOrDefaultValue();
                }
            }

            // Ensure all rows used unique names
            foreach (var r in mergeResult.Where(e => e.Key is TableRow))
            {
                // For each table copy, GenerateNewName receives the TableRows of the source's
                // DataSetRow and the source's Name. The result is written to the copy's Name, and
                // the source row keeps its name.
                r.Value["Name"] = Util.GenerateNewName(((TableRow) r.Key).DataSetRow.TableRows, r.Key["Name"].ToString(),
                    "Name");
            }

            // Applies the same renaming to relation copies, using the RelationRows of the source's
            // DataSetRow as the names to check against.
            foreach (var r in mergeResult.Where(e => e.Key is RelationRow))
            {
                r.Value["Name"] = Util.GenerateNewName(((RelationRow)r.Key).DataSetRow.RelationRows, r.Key["Name"].ToString(),
                    "Name");
            }

            // We need to create column name indexes for the loaded rows to reflect the additional columns
            if (mergeResult.Keys.OfType<IParameterRow>().Count() > 100)
            {
                // Runs only when more than 100 of the source rows implement IParameterRow. In that
                // case CreateColumnNameIndex is called on every row of DataSet.TableTable before
                // the bulk load.
                foreach (var tableRow in (MelbeBex.BusinessModel.BcfTable<TableRow>)DataSet.TableTable)
                {
                    // Builds the index on each existing table row, not just on the copies, so
                    // every table row in DataSet has one while the copies load.
                    tableRow.CreateColumnNameIndex();
                }
            }

            // Load the renamed rows into the target database
            var results = DataSet.Load(mergeResult.Values);

            // DropColumnNameIndex is called on every table row whether or not the threshold above
            // was reached and the index was built.
            foreach (var tableRow in (MelbeBex.BusinessModel.BcfTable<TableRow>)DataSet.TableTable)
            {
                // Runs after Load returns, so the index exists only for the duration of the load
                // into DataSet.
                tableRow.DropColumnNameIndex();
            }

            // results maps the staged copies to the rows created in DataSet. Relation rows and
            // child rows are loaded too but are filtered out here, so callers receive only the new
            // TableRow rows.
            return results.Values.OfType<TableRow>();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Casts the base data set to ProjectDataSet, so the getter throws InvalidCastException if
        /// the base holds a different data set type.
        /// </summary>
        public ProjectDataSet DataSet => (ProjectDataSet)base.DataSet;

        #region Schema Properties
        #region Key Columns
        /// <summary>
        /// Key columns of the table, both Guid-typed. FindByPrimaryKey passes a single TableId to
        /// PrimaryKey.Find.
        /// </summary>
        public MelbeBex.BusinessModel.BcfColumn<Guid, ProjectColumnOptions> ColumnTableId { get; private set; }
        public MelbeBex.BusinessModel.BcfColumn<Guid, ProjectColumnOptions> ColumnDataSetId { get; private set; }
        #endregion

        #region Naming Columns
        /// <summary>
        /// Name column. CloneRows writes regenerated values to it by the string "Name" rather than
        /// through this property.
        /// </summary>
        public MelbeBex.BusinessModel.BcfColumn<string, ProjectColumnOptions> ColumnName { get; private set; }
        #endregion

        #region Sequence and Key generator Columns
        /// <summary>
        /// Int columns filled by SetNextFromSequenceOrDefaultValue in AddNewRow. Position also
        /// decides the order returned by GetRowsOrdered.
        /// </summary>
        public MelbeBex.BusinessModel.BcfColumn<int, ProjectColumnOptions> ColumnIntSequence { get; private set; }
        public MelbeBex.BusinessModel.BcfColumn<int, ProjectColumnOptions> ColumnPosition { get; private set; }
        /// <summary>
        /// List-valued column. Like the HashSet column after it, AddNewRow gives it a value from
        /// its sequence or default before the poco is applied.
        /// </summary>
        public MelbeBex.BusinessModel.BcfColumn<List<int>, ProjectColumnOptions> ColumnSortedColumnSequences { get; private set; }
        public MelbeBex.BusinessModel.BcfColumn<HashSet<string>, ProjectColumnOptions> ColumnNonUniqueColumnNames { get; private set; }
        public MelbeBex.BusinessModel.BcfColumn<List<int>, ProjectColumnOptions> ColumnSortedValidatorSequences { get; private set; }
        #endregion

        #region Names and summary columns - Calculated columns
        /// <summary>
        /// Summary column, grouped with the calculated columns. AddNewRow does not initialize it.
        /// </summary>
        public MelbeBex.BusinessModel.BcfColumn<string, ProjectColumnOptions> ColumnSummary { get; private set; }
        #endregion

        #region Table Creation Columns
        /// <summary>
        /// Bool creation flags. AddNewRow initializes only AddPoco from this group; AddTableMan,
        /// AddViewMan and AddPocoMan are left to UpdateRow or the row's initial state.
        /// </summary>
        public MelbeBex.BusinessModel.BcfColumn<bool, ProjectColumnOptions> ColumnAddTableMan { get; private set; }
        public MelbeBex.BusinessModel.BcfColumn<bool, ProjectColumnOptions> ColumnAddViewMan { get; private set; }
        public MelbeBex.BusinessModel.BcfColumn<bool, ProjectColumnOptions> ColumnAddPoco { get; private set; }
        public MelbeBex.BusinessModel.BcfColumn<bool, ProjectColumnOptions> ColumnAddPocoMan { get; private set; }
        #endregion

        #region POCO Definition and Code Generation
        // Parent Collection
        public MelbeBex.BusinessModel.BcfColumn<string, ProjectColumnOptions> ColumnObjectModelCollectionClassName { get; private set; }
        /// <summary>
        /// Each naming group here and below has a base column, a Man variant and an IsDefault flag.
        /// AddNewRow initializes the base and IsDefault columns but not the Man column.
        /// </summary>
        public MelbeBex.BusinessModel.BcfColumn<string, ProjectColumnOptions> ColumnObjectModelCollectionClassNameMan { get; private set; }
        public MelbeBex.BusinessModel.BcfColumn<bool, ProjectColumnOptions> ColumnObjectModelCollectionClassNameIsDefault { get; private set; }
        // Item property
        public MelbeBex.BusinessModel.BcfColumn<string, ProjectColumnOptions> ColumnObjectModelItemClassName { get; private set; }
        /// <summary>
        /// Item class name triple for the object model, with the same Man and IsDefault layout as
        /// the collection triple above.
        /// </summary>
        public MelbeBex.BusinessModel.BcfColumn<string, ProjectColumnOptions> ColumnObjectModelItemClassNameMan { get; private set; }
        public MelbeBex.BusinessModel.BcfColumn<bool, ProjectColumnOptions> ColumnObjectModelItemClassNameIsDefault { get; private set; }
        #endregion

        #region ViewModel definition and Code Generation
        // Parent Collection
        public MelbeBex.BusinessModel.BcfColumn<string, ProjectColumnOptions> ColumnViewModelCollectionClassName { get; private set; }
        /// <summary>
        /// Collection class name triple for the view model. Its base and IsDefault columns are
        /// initialized in AddNewRow.
        /// </summary>
        public MelbeBex.BusinessModel.BcfColumn<string, ProjectColumnOptions> ColumnViewModelCollectionClassNameMan { get; private set; }
        public MelbeBex.BusinessModel.BcfColumn<bool, ProjectColumnOptions> ColumnViewModelCollectionClassNameIsDefault { get; private set; }
        // Item property
        public MelbeBex.BusinessModel.BcfColumn<string, ProjectColumnOptions> ColumnViewModelItemClassName { get; private set; }
        /// <summary>
        /// Item class name triple for the view model, with the same layout.
        /// </summary>
        public MelbeBex.BusinessModel.BcfColumn<string, ProjectColumnOptions> ColumnViewModelItemClassNameMan { get; private set; }
        public MelbeBex.BusinessModel.BcfColumn<bool, ProjectColumnOptions> ColumnViewModelItemClassNameIsDefault { get; private set; }
        #endregion

        #region Model Member Definition - Poco
        /// <summary>
        /// Collection property name triple for the object model side.
        /// </summary>
        public MelbeBex.BusinessModel.BcfColumn<string, ProjectColumnOptions> ColumnObjectModelCollectionPropertyName { get; private set; }
        public MelbeBex.BusinessModel.BcfColumn<string, ProjectColumnOptions> ColumnObjectModelCollectionPropertyNameMan { get; private set; }
        public MelbeBex.BusinessModel.BcfColumn<bool, ProjectColumnOptions> ColumnObjectModelCollectionPropertyNameIsDefault { get; private set; }
        #endregion

        #region Model Member Definition - ViewModel
        /// <summary>
        /// Collection property name triple for the view model side.
        /// </summary>
        public MelbeBex.BusinessModel.BcfColumn<string, ProjectColumnOptions> ColumnViewModelCollectionPropertyName { get; private set; }
        public MelbeBex.BusinessModel.BcfColumn<string, ProjectColumnOptions> ColumnViewModelCollectionPropertyNameMan { get; private set; }
        public MelbeBex.BusinessModel.BcfColumn<bool, ProjectColumnOptions> ColumnViewModelCollectionPropertyNameIsDefault { get; private set; }
        #endregion

        #region Table Member Definition
        /// <summary>
        /// Bool columns. AddNewRow initializes both, unlike AddTableMan and AddViewMan.
        /// </summary>
        public MelbeBex.BusinessModel.BcfColumn<bool, ProjectColumnOptions> ColumnAddTable { get; private set; }
        public MelbeBex.BusinessModel.BcfColumn<bool, ProjectColumnOptions> ColumnAddView { get; private set; }
        public MelbeBex.BusinessModel.BcfColumn<HashSet<string>, ProjectColumnOptions> ColumnNonUniqueTableMemberNames { get; private set; }
        /// <summary>
        /// The string array and HashSet columns in this group are all given a sequence value or
        /// default in AddNewRow before UpdateRow runs.
        /// </summary>
        public MelbeBex.BusinessModel.BcfColumn<string[], ProjectColumnOptions> ColumnRowValueMemberNames { get; private set; }
        public MelbeBex.BusinessModel.BcfColumn<string[], ProjectColumnOptions> ColumnParentRowMemberNames { get; private set; }
        public MelbeBex.BusinessModel.BcfColumn<string[], ProjectColumnOptions> ColumnAddChildRowMemberName { get; private set; }
        public MelbeBex.BusinessModel.BcfColumn<string[], ProjectColumnOptions> ColumnGetChildRowMemberName { get; private set; }
        public MelbeBex.BusinessModel.BcfColumn<HashSet<string>, ProjectColumnOptions> ColumnNonUniqueRowMemberNames { get; private set; }
        public MelbeBex.BusinessModel.BcfColumn<HashSet<string>, ProjectColumnOptions> ColumnNonUniqueRowViewMemberNames { get; private set; }
        public MelbeBex.BusinessModel.BcfColumn<string[], ProjectColumnOptions> ColumnRowViewValueMemberNames { get; private set; }
        public MelbeBex.BusinessModel.BcfColumn<string[], ProjectColumnOptions> ColumnParentRowViewMemberNames { get; private set; }
        public MelbeBex.BusinessModel.BcfColumn<string[], ProjectColumnOptions> ColumnChildRowViewMemberNames { get; private set; }
        public MelbeBex.BusinessModel.BcfColumn<HashSet<string>, ProjectColumnOptions> ColumnNonUniqueRuleKeys { get; private set; }
        #endregion

        #region Table Options
        /// <summary>
        /// Int column stored under the name PrimarKeyColumnCount, exactly as spelled in
        /// InitializeSchemaProperties.
        /// </summary>
        public MelbeBex.BusinessModel.BcfColumn<int, ProjectColumnOptions> ColumnPrimarKeyColumnCount { get; private set; }
        #endregion
        #endregion
        #endregion

        #region Init and Load
        /// <summary>
        /// Looks up each column by its name string and casts it to the typed column. A column whose
        /// value type does not match the cast throws InvalidCastException. Must run before
        /// AddNewRow, which indexes Cells with these properties.
        /// </summary>
        internal void InitializeSchemaProperties()
        {
            // Column properties capture information about the dataset that can be initialized once
            #region Key Columns
            this.ColumnTableId = (MelbeBex.BusinessModel.BcfColumn<Guid, ProjectColumnOptions>)this.Columns["TableId"];
            // The string keys must match the schema's column names exactly; renaming a column in
            // the schema requires changing the string here.
            this.ColumnDataSetId = (MelbeBex.BusinessModel.BcfColumn<Guid, ProjectColumnOptions>)this.Columns["DataSetId"];
            #endregion

            #region Naming Columns
            this.ColumnName = (MelbeBex.BusinessModel.BcfColumn<string, ProjectColumnOptions>)this.Columns["Name"];
            #endregion

            #region Sequence and Key generator Columns
            // IntSequence is also looked up by string in CloneRows, so both places depend on the
            // same column name.
            this.ColumnIntSequence = (MelbeBex.BusinessModel.BcfColumn<int, ProjectColumnOptions>)this.Columns["IntSequence"];
            this.ColumnPosition = (MelbeBex.BusinessModel.BcfColumn<int, ProjectColumnOptions>)this.Columns["Position"];
            this.ColumnSortedColumnSequences = (MelbeBex.BusinessModel.BcfColumn<List<int>, ProjectColumnOptions>)this.Columns["SortedColumnSequences"];
            this.ColumnNonUniqueColumnNames = (MelbeBex.BusinessModel.BcfColumn<HashSet<string>, ProjectColumnOptions>)this.Columns["NonUniqueColumnNames"];
            this.ColumnSortedValidatorSequences = (MelbeBex.BusinessModel.BcfColumn<List<int>, ProjectColumnOptions>)this.Columns["SortedValidatorSequences"];
            #endregion

            #region Names and summary columns - Calculated columns
            this.ColumnSummary = (MelbeBex.BusinessModel.BcfColumn<string, ProjectColumnOptions>)this.Columns["Summary"];
            #endregion

            #region Table Creation Columns
            // AddNewRow ignores the Man columns cached here, but they are still resolved so that
            // other code can use them.
            this.ColumnAddTableMan = (MelbeBex.BusinessModel.BcfColumn<bool, ProjectColumnOptions>)this.Columns["AddTableMan"];
            this.ColumnAddViewMan = (MelbeBex.BusinessModel.BcfColumn<bool, ProjectColumnOptions>)this.Columns["AddViewMan"];
            this.ColumnAddPoco = (MelbeBex.BusinessModel.BcfColumn<bool, ProjectColumnOptions>)this.Columns["AddPoco"];
            this.ColumnAddPocoMan = (MelbeBex.BusinessModel.BcfColumn<bool, ProjectColumnOptions>)this.Columns["AddPocoMan"];
            #endregion

            #region POCO Definition and Code Generation
            // Parent Collection
            this.ColumnObjectModelCollectionClassName = (MelbeBex.BusinessModel.BcfColumn<string, ProjectColumnOptions>)this.Columns["ObjectModelCollectionClassName"];
            // The Man and IsDefault columns are cached alongside their base column, giving each
            // triple three typed references.
            this.ColumnObjectModelCollectionClassNameMan = (MelbeBex.BusinessModel.BcfColumn<string, ProjectColumnOptions>)this.Columns["ObjectModelCollectionClassNameMan"];
            this.ColumnObjectModelCollectionClassNameIsDefault = (MelbeBex.BusinessModel.BcfColumn<bool, ProjectColumnOptions>)this.Columns["ObjectModelCollectionClassNameIsDefault"];
            // Item property
            this.ColumnObjectModelItemClassName = (MelbeBex.BusinessModel.BcfColumn<string, ProjectColumnOptions>)this.Columns["ObjectModelItemClassName"];
            this.ColumnObjectModelItemClassNameMan = (MelbeBex.BusinessModel.BcfColumn<string, ProjectColumnOptions>)this.Columns["ObjectModelItemClassNameMan"];
            this.ColumnObjectModelItemClassNameIsDefault = (MelbeBex.BusinessModel.BcfColumn<bool, ProjectColumnOptions>)this.Columns["ObjectModelItemClassNameIsDefault"];
            #endregion

            #region ViewModel definition and Code Generation
            // Parent Collection
            this.ColumnViewModelCollectionClassName = (MelbeBex.BusinessModel.BcfColumn<string, ProjectColumnOptions>)this.Columns["ViewModelCollectionClassName"];
            this.ColumnViewModelCollectionClassNameMan = (MelbeBex.BusinessModel.BcfColumn<string, ProjectColumnOptions>)this.Columns["ViewModelCollectionClassNameMan"];
            this.ColumnViewModelCollectionClassNameIsDefault = (MelbeBex.BusinessModel.BcfColumn<bool, ProjectColumnOptions>)this.Columns["ViewModelCollectionClassNameIsDefault"];
            // Item property
            this.ColumnViewModelItemClassName = (MelbeBex.BusinessModel.BcfColumn<string, ProjectColumnOptions>)this.Columns["ViewModelItemClassName"];
            this.ColumnViewModelItemClassNameMan = (MelbeBex.BusinessModel.BcfColumn<string, ProjectColumnOptions>)this.Columns["ViewModelItemClassNameMan"];
            this.ColumnViewModelItemClassNameIsDefault = (MelbeBex.BusinessModel.BcfColumn<bool, ProjectColumnOptions>)this.Columns["ViewModelItemClassNameIsDefault"];
            #endregion

            #region Model Member Definition - Poco
            // The ObjectModel and ViewModel collection property triples follow the same
            // three-column pattern as the class name triples.
            this.ColumnObjectModelCollectionPropertyName = (MelbeBex.BusinessModel.BcfColumn<string, ProjectColumnOptions>)this.Columns["ObjectModelCollectionPropertyName"];
            this.ColumnObjectModelCollectionPropertyNameMan = (MelbeBex.BusinessModel.BcfColumn<string, ProjectColumnOptions>)this.Columns["ObjectModelCollectionPropertyNameMan"];
            this.ColumnObjectModelCollectionPropertyNameIsDefault = (MelbeBex.BusinessModel.BcfColumn<bool, ProjectColumnOptions>)this.Columns["ObjectModelCollectionPropertyNameIsDefault"];
            #endregion

            #region Model Member Definition - ViewModel
            this.ColumnViewModelCollectionPropertyName = (MelbeBex.BusinessModel.BcfColumn<string, ProjectColumnOptions>)this.Columns["ViewModelCollectionPropertyName"];
            this.ColumnViewModelCollectionPropertyNameMan = (MelbeBex.BusinessModel.BcfColumn<string, ProjectColumnOptions>)this.Columns["ViewModelCollectionPropertyNameMan"];
            this.ColumnViewModelCollectionPropertyNameIsDefault = (MelbeBex.BusinessModel.BcfColumn<bool, ProjectColumnOptions>)this.Columns["ViewModelCollectionPropertyNameIsDefault"];
            #endregion

            #region Table Member Definition
            this.ColumnAddTable = (MelbeBex.BusinessModel.BcfColumn<bool, ProjectColumnOptions>)this.Columns["AddTable"];
            this.ColumnAddView = (MelbeBex.BusinessModel.BcfColumn<bool, ProjectColumnOptions>)this.Columns["AddView"];
            // The HashSet and string array columns are cast to their exact collection types; a
            // schema column holding another collection type fails here.
            this.ColumnNonUniqueTableMemberNames = (MelbeBex.BusinessModel.BcfColumn<HashSet<string>, ProjectColumnOptions>)this.Columns["NonUniqueTableMemberNames"];
            this.ColumnRowValueMemberNames = (MelbeBex.BusinessModel.BcfColumn<string[], ProjectColumnOptions>)this.Columns["RowValueMemberNames"];
            this.ColumnParentRowMemberNames = (MelbeBex.BusinessModel.BcfColumn<string[], ProjectColumnOptions>)this.Columns["ParentRowMemberNames"];
            this.ColumnAddChildRowMemberName = (MelbeBex.BusinessModel.BcfColumn<string[], ProjectColumnOptions>)this.Columns["AddChildRowMemberName"];
            this.ColumnGetChildRowMemberName = (MelbeBex.BusinessModel.BcfColumn<string[], ProjectColumnOptions>)this.Columns["GetChildRowMemberName"];
            this.ColumnNonUniqueRowMemberNames = (MelbeBex.BusinessModel.BcfColumn<HashSet<string>, ProjectColumnOptions>)this.Columns["NonUniqueRowMemberNames"];
            this.ColumnNonUniqueRowViewMemberNames = (MelbeBex.BusinessModel.BcfColumn<HashSet<string>, ProjectColumnOptions>)this.Columns["NonUniqueRowViewMemberNames"];
            this.ColumnRowViewValueMemberNames = (MelbeBex.BusinessModel.BcfColumn<string[], ProjectColumnOptions>)this.Columns["RowViewValueMemberNames"];
            this.ColumnParentRowViewMemberNames = (MelbeBex.BusinessModel.BcfColumn<string[], ProjectColumnOptions>)this.Columns["ParentRowViewMemberNames"];
            this.ColumnChildRowViewMemberNames = (MelbeBex.BusinessModel.BcfColumn<string[], ProjectColumnOptions>)this.Columns["ChildRowViewMemberNames"];
            this.ColumnNonUniqueRuleKeys = (MelbeBex.BusinessModel.BcfColumn<HashSet<string>, ProjectColumnOptions>)this.Columns["NonUniqueRuleKeys"];
            #endregion

            #region Table Options
            // Last lookup; after this every Column property used by AddNewRow has been set.
            this.ColumnPrimarKeyColumnCount = (MelbeBex.BusinessModel.BcfColumn<int, ProjectColumnOptions>)this.Columns["PrimarKeyColumnCount"];
            #endregion
        }
        #endregion

        #region Constructor and Initializers

        /// <summary>
        /// Passes the builder to the base table. Schema properties are not set here and still need
        /// InitializeSchemaProperties.
        /// </summary>
        protected internal TableTable(MelbeBex.BusinessModel.BcfTableBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// Factory the base table uses, so every row it creates is a TableRow built from the given
        /// row builder.
        /// </summary>
        protected override TableRow CreateRow(MelbeBex.BusinessModel.BcfRowBuilder builder) => new TableRow(builder);

        #endregion

        #region Data Access
        /// <summary>
        /// Returns null when no row has the given TableId, as CanBeNull marks. A found row is cast
        /// to TableRow.
        /// </summary>
        [CanBeNull]
        public TableRow FindByPrimaryKey(Guid tableId) => (TableRow)this.PrimaryKey.Find(tableId);

        /// <summary>
        /// Adds or updates a row from a poco: a row with source.TableId gets UpdateRow, and a
        /// missing one is created through AddNewRow.
        /// </summary>
        public TableRow Load(BcfEditor.Core.Pocos.ITablePoco source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            // The poco's TableId is the lookup key, so two pocos with the same TableId end up in
            // one row, with the later one's values applied last.
            var row = this.FindByPrimaryKey(source.TableId);
            if (row == null)
            {
                // No row has this TableId, so a new row is created, given defaults, filled from
                // the poco and added to the table.
                return this.AddNewRow(source);
            }
            else
            {
                // Existing rows are updated in place and keep their sequence and default values
                // unless UpdateRow overwrites them.
                row.UpdateRow(source);
                return row;
            }
        }

        /// <summary>
        /// Creates a row, fills it with sequence or default values, applies the poco, and only then
        /// adds it to the table. It does not check whether a row with source.TableId already
        /// exists; Load does that check.
        /// </summary>
        public TableRow AddNewRow(BcfEditor.Core.Pocos.ITablePoco source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            // The new row is not yet in the table; it joins only at AddToTable below.
            var row = this.CreateNewRow();
            // Get the next IntSequence value
            row.Cells[ColumnIntSequence].SetNextFromSequenceOrDefaultValue();
            // Position comes from its sequence here, which decides where GetRowsOrdered places the
            // new row unless the poco sets it.
            row.Cells[ColumnPosition].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnSortedColumnSequences].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnNonUniqueColumnNames].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnSortedValidatorSequences].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnAddPoco].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnObjectModelCollectionClassName].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnObjectModelCollectionClassNameIsDefault].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnObjectModelItemClassName].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnObjectModelItemClassNameIsDefault].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnViewModelCollectionClassName].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnViewModelCollectionClassNameIsDefault].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnViewModelItemClassName].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnViewModelItemClassNameIsDefault].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnObjectModelCollectionPropertyName].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnObjectModelCollectionPropertyNameIsDefault].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnViewModelCollectionPropertyName].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnViewModelCollectionPropertyNameIsDefault].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnAddTable].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnAddView].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnNonUniqueTableMemberNames].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnRowValueMemberNames].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnParentRowMemberNames].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnAddChildRowMemberName].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnGetChildRowMemberName].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnNonUniqueRowMemberNames].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnNonUniqueRowViewMemberNames].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnRowViewValueMemberNames].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnParentRowViewMemberNames].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnChildRowViewMemberNames].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnNonUniqueRuleKeys].SetNextFromSequenceOrDefaultValue();
            // Name, Summary, TableId, DataSetId and every Man column are not initialized in this
            // list.
            row.Cells[ColumnPrimarKeyColumnCount].SetNextFromSequenceOrDefaultValue();
            // Runs after all defaults, so any value the poco sets replaces the sequence or default
            // value written above.
            row.UpdateRow(source);
            // Added last, so the row enters the table only once defaults and poco values are in
            // place; the same row is then returned.
            row.AddToTable();
            return row;
        }
        #endregion
    }
}
