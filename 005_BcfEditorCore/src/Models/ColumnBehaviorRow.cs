/*
 * Defines the typed row and table for column behaviours; each row is one behaviour attached to a
 * column, with a compiled behaviour type and child property rows. Row accessors read and write
 * cells through the column handles that ColumnBehaviorTable.InitializeSchemaProperties caches.
 * Parent and child rows are reached through relations held by the owning ProjectDataSet. The
 * semantic helpers compare the property names exposed by the compiled behaviour type with the
 * names of existing child property rows. From that they report properties that are unset, unused,
 * or mandatory but missing.
 */
namespace BcfEditor.Core.Models {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Linq;

    using MelbeBex.BusinessModel;
    using Types;

    /// <summary>
    /// Represents strongly named DataRow class.
    /// </summary>
    public class ColumnBehaviorRow : EditorRowBase {

        #region semantic
        /// <summary>
        /// Gets those properties that are not set, i.e. those who have thei PropertyValueString 'null'.
        /// </summary>
        /// <returns></returns>
        public ColumnBehaviorPropertyRow[] GetEmptyPropertyRows() {
            // Both null and empty strings count as unset, so a property row saved with an empty
            // value is returned here too.
            return this.GetPropertiesInColumnBehaviorRows().Where(p => String.IsNullOrEmpty(p.PropertyValueString)).ToArray();
        }


        /// <summary>
        /// Gets all mandatory and non-mandatory property names.
        /// </summary>
        /// <returns></returns>
        public String[] GetAllPropertyNames() {
            // If the behaviour type did not compile to a type, there is nothing to list, so a
            // shared empty array is returned instead of null.
            if (BehaviorType.IsType()) {
                // Differs from GetMandatoryPropertyNames only in its second argument.
                return BehaviorType.GetBcfPropertyNames(true, true).ToArray();
            }
            return EmptyArray<string>.Default;
        }
        /// <summary>
        /// Gets all mandatory property names.
        /// </summary>
        /// <returns></returns>
        public String[] GetMandatoryPropertyNames() {
            if (BehaviorType.IsType()) {
                return BehaviorType.GetBcfPropertyNames(true, false).ToArray();
            }
            return EmptyArray<string>.Default;
        }

        /// <summary>
        /// Set difference of declared names minus names of existing child rows, with duplicates
        /// collapsed. Example: a type declaring A, B and C with a child row for B returns A and C.
        /// </summary>
        public String[] GetUnusedPropertyNames() {
            String[] all = GetAllPropertyNames();
            return all.Except(GetPropertiesInColumnBehaviorRows().Select(p => p.Name)).ToArray();
        }

        /// <summary>
        /// Same difference starting from mandatory names only. An empty result means every
        /// mandatory property has a row, even a row whose value is still empty (see
        /// GetEmptyPropertyRows).
        /// </summary>
        public String[] GetUnusedMandatoryPropertyNames() {
            String[] all = GetMandatoryPropertyNames();
            return all.Except(GetPropertiesInColumnBehaviorRows().Select(p => p.Name)).ToArray();
        }
        #endregion semantic

        /// <summary>
        /// Returns an informative string describing this, including the behavior type name. Used for error messages and log output.
        /// </summary>
        /// <returns></returns>
        public override string ToUiName() {
            // Prefixes the parent column's UI name, so the text names the column first and then
            // this behaviour's type name.
            return BehaviorsInColumnRow.ToUiName() + string.Format(" Behavior Item '{0}'", this.BehaviorTypeName);
        }


        #region //ctor region /////////////////////////////////////////////

        /// <summary>
        /// ctor
        /// </summary>
        protected internal ColumnBehaviorRow(BcfRowBuilder builder)
            : base(builder) {
        }
        #endregion ctor ///////////////////////////////////////////////


        /// <summary>
        /// Hides the base method with a typed cast; every accessor below uses it to reach the
        /// cached column handles.
        /// </summary>
        public ColumnBehaviorTable GetTable() {
            return (ColumnBehaviorTable)base.GetTable();
        }

        /// <summary>
        /// Value-type getters unbox the cell directly, so an empty or null cell makes them throw
        /// instead of returning a default.
        /// </summary>
        public Guid BehaviorId {
            [DebuggerStepThrough]
            get { return (Guid)this[GetTable().ColumnBehaviorId].Value ; }
        }

        /// <summary>
        /// Read and write go through the same cached handle, which is null until the table's
        /// InitializeSchemaProperties has run.
        /// </summary>
        public Guid DataObjectId {
            [DebuggerStepThrough]
            get { return (Guid)this[GetTable().ColumnDataObjectId].Value ; }
            [DebuggerStepThrough]
            set { this[GetTable().ColumnDataObjectId].Value = value; }
        }

        public Int32 IntSequence {
            [DebuggerStepThrough]
            get { return (Int32)this[GetTable().ColumnIntSequence].Value ; }
            [DebuggerStepThrough]
            set { this[GetTable().ColumnIntSequence].Value = value; }
        }

        public Int32 Position {
            [DebuggerStepThrough]
            get { return (Int32)this[GetTable().ColumnPosition].Value ; }
            [DebuggerStepThrough]
            set { this[GetTable().ColumnPosition].Value = value; }
        }

        /// <summary>
        /// Gets/sets the value of the 'BehaviorTypeName' sql column/code data row 
        /// 
        /// </summary>
        public String BehaviorTypeName {
            [DebuggerStepThrough]
            get { return (String)this[GetTable().ColumnBehaviorTypeName].Value ; }
            [DebuggerStepThrough]
            set { this[GetTable().ColumnBehaviorTypeName].Value = value; }
        }

        /// <summary>
        /// No setter exists; BehaviorTypeName is the writable type field. The semantic helpers
        /// check IsType on this value before asking it for property names.
        /// </summary>
        public CompiledType BehaviorType {
            [DebuggerStepThrough]
            get { return (CompiledType)this[GetTable().ColumnBehaviorType].Value ; }
        }

        public String BehaviorTypeCsCode {
            [DebuggerStepThrough]
            get { return (String)this[GetTable().ColumnBehaviorTypeCsCode].Value ; }
        }

        public String Summary {
            [DebuggerStepThrough]
            get { return (String)this[GetTable().ColumnSummary].Value ; }
            [DebuggerStepThrough]
            set { this[GetTable().ColumnSummary].Value = value; }
        }

        /// <summary>
        /// TablePosition, TableName, ColumnPosition and ColumnName have getters only, so this class
        /// never writes those cells.
        /// </summary>
        public Int32 TablePosition {
            [DebuggerStepThrough]
            get { return (Int32)this[GetTable().ColumnTablePosition].Value ; }
        }

        public String TableName {
            [DebuggerStepThrough]
            get { return (String)this[GetTable().ColumnTableName].Value ; }
        }

        public Int32 ColumnPosition {
            [DebuggerStepThrough]
            get { return (Int32)this[GetTable().ColumnColumnPosition].Value ; }
        }

        public String ColumnName {
            [DebuggerStepThrough]
            get { return (String)this[GetTable().ColumnColumnName].Value ; }
        }

        /// <summary>
        /// Read-only flag taken straight from its cell; like the other value-type getters, it
        /// throws on an empty cell.
        /// </summary>
        public Boolean IsDefaultValueSource {
            [DebuggerStepThrough]
            get { return (Boolean)this[GetTable().ColumnIsDefaultValueSource].Value ; }
        }

        public Boolean IsConverter {
            [DebuggerStepThrough]
            get { return (Boolean)this[GetTable().ColumnIsConverter].Value ; }
        }


        /// <summary>
        /// Children come through PropertiesInColumnBehaviorRelation; the Cast relies on
        /// ColumnBehaviorPropertyTable.CreateRow producing ColumnBehaviorPropertyRow objects.
        /// </summary>
        public IEnumerable<ColumnBehaviorPropertyRow> GetPropertiesInColumnBehaviorRows() {
            return GetChildRows(GetTable().ProjectDataSet.PropertiesInColumnBehaviorRelation).Cast<ColumnBehaviorPropertyRow>();
        }

        public void AddPropertiesInColumnBehaviorRow(ColumnBehaviorPropertyRow row) {
            // Adds the child through the same relation that GetPropertiesInColumnBehaviorRows
            // reads, so the new row is counted by the unused-name helpers.
            AddChildRow(this.GetTable().ProjectDataSet.PropertiesInColumnBehaviorRelation, row);
        }

        /// <summary>
        /// The parent column row via BehaviorsInColumnRelation; ToUiName and both tables' sort
        /// orders walk through it.
        /// </summary>
        public ColumnRow BehaviorsInColumnRow {
            [DebuggerStepThrough]
            get { return (ColumnRow)GetParentRow(GetTable().ProjectDataSet.BehaviorsInColumnRelation); }
            [DebuggerStepThrough]
            set { SetParentRow(GetTable().ProjectDataSet.BehaviorsInColumnRelation, value); }
        }
    }

    /// <summary>
    /// Represents the strongly named DataTable class.
    /// </summary>
    public class ColumnBehaviorTable : EditorTableBase<ColumnBehaviorRow> {

        /// <summary>
        /// using explicit ordering avoids (correctly) confusion of the Db provider implementations
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<BcfRow> GetRowsSorted() {
            // Orders by the Position of the row reached through ColumnsInTableRow, then by the
            // parent column row's Position, then by this behaviour's own Position. The listing
            // therefore follows the model's structure, not storage order.
            return
                this.AsQueryable().OrderBy(
                    r => r.BehaviorsInColumnRow.ColumnsInTableRow.Position).
                    ThenBy(r => r.BehaviorsInColumnRow.Position).
                    ThenBy(r => r.Position);
        }

        #region //properties region ///////////////////////////////////////////

        public ProjectDataSet ProjectDataSet {
            get {
                // The cast throws if the table is not in a ProjectDataSet; the rows' relation
                // lookups all go through this property.
                return (ProjectDataSet)DataSet;
            }
        }

        //columns

        public BcfColumn ColumnBehaviorId {
            // All handles below are null until InitializeSchemaProperties assigns them.
            [DebuggerStepThrough]
            get; private set;
        }

        public BcfColumn ColumnDataObjectId {
            [DebuggerStepThrough]
            get; private set;
        }

        public BcfColumn ColumnIntSequence {
            [DebuggerStepThrough]
            get; private set;
        }

        public BcfColumn ColumnPosition {
            [DebuggerStepThrough]
            get; private set;
        }

        public BcfColumn ColumnBehaviorTypeName {
            [DebuggerStepThrough]
            get; private set;
        }

        public BcfColumn ColumnBehaviorType {
            [DebuggerStepThrough]
            get; private set;
        }

        public BcfColumn ColumnBehaviorTypeCsCode {
            [DebuggerStepThrough]
            get; private set;
        }

        public BcfColumn ColumnSummary {
            [DebuggerStepThrough]
            get; private set;
        }

        public BcfColumn ColumnSortedBehaviorPropertySequences {
            [DebuggerStepThrough]
            get; private set;
        }

        public BcfColumn ColumnNonUniqueBehaviorPropertyNames {
            [DebuggerStepThrough]
            get; private set;
        }

        public BcfColumn ColumnTablePosition {
            [DebuggerStepThrough]
            get; private set;
        }

        public BcfColumn ColumnTableName {
            [DebuggerStepThrough]
            get; private set;
        }

        public BcfColumn ColumnColumnPosition {
            [DebuggerStepThrough]
            get; private set;
        }

        public BcfColumn ColumnColumnName {
            [DebuggerStepThrough]
            get; private set;
        }

        public BcfColumn ColumnIsDefaultValueSource {
            [DebuggerStepThrough]
            get; private set;
        }

        public BcfColumn ColumnIsConverter {
            [DebuggerStepThrough]
            get; private set;
        }
        #endregion properties ///////////////////////////////////////////////

        #region //methods region /////////////////////////////////////////////



        #region //other methods which are not needed for thin db-relay wrappers region ///////////////////////////////////////////

        /// <summary>
        /// Maps each handle to the column with the same schema name. Call it once the columns exist
        /// and before any ColumnBehaviorRow accessor, since they all read and write through these
        /// handles.
        /// </summary>
        internal void InitializeSchemaProperties() {

            ColumnBehaviorId = Columns["BehaviorId"];

            ColumnDataObjectId = Columns["DataObjectId"];

            ColumnIntSequence = Columns["IntSequence"];

            ColumnPosition = Columns["Position"];

            ColumnBehaviorTypeName = Columns["BehaviorTypeName"];

            ColumnBehaviorType = Columns["BehaviorType"];

            ColumnBehaviorTypeCsCode = Columns["BehaviorTypeCsCode"];

            ColumnSummary = Columns["Summary"];

            ColumnSortedBehaviorPropertySequences = Columns["SortedBehaviorPropertySequences"];

            ColumnNonUniqueBehaviorPropertyNames = Columns["NonUniqueBehaviorPropertyNames"];

            ColumnTablePosition = Columns["TablePosition"];

            ColumnTableName = Columns["TableName"];

            ColumnColumnPosition = Columns["ColumnPosition"];

            ColumnColumnName = Columns["ColumnName"];

            ColumnIsDefaultValueSource = Columns["IsDefaultValueSource"];

            ColumnIsConverter = Columns["IsConverter"];
        }
        #endregion other methods which are not needed for thin db-relay wrappers ///////////////////////////////////////////


        #region //ctor region /////////////////////////////////////////////
        /// <summary>
        /// ctor
        /// </summary>
        protected internal ColumnBehaviorTable(BcfTableBuilder builder)
            : base(builder) {
        }
        #endregion ctor ///////////////////////////////////////////////
        #endregion methods ///////////////////////////////////////////////

        #region  disambiguation region /////////////////////////////////////////////

        /// <summary>
        /// Called by the base table for each new row, so every row of this table is a
        /// ColumnBehaviorRow, which the typed casts and GetRowsSorted rely on.
        /// </summary>
        protected override ColumnBehaviorRow CreateRow(BcfRowBuilder builder) {
            return new ColumnBehaviorRow(builder);
        }

        #endregion  arguments of inherited methods ///////////////////////////////////////////////

    }
}
