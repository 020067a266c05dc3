/*
 * Provides the editor's base table type and the typed table that holds column behaviour property
 * rows. EditorTableBase adds GetRowsSorted, which by default yields rows in the table's own
 * enumeration order. The property table overrides it to order rows by their place in the model
 * hierarchy. The table caches its BcfColumn handles in properties that InitializeSchemaProperties
 * fills by column name, and CreateRow makes every row a ColumnBehaviorPropertyRow.
 */
namespace BcfEditor.Core.Models {
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Linq;

    using MelbeBex.BusinessModel;
    using JetBrains.Annotations;

    
    public abstract class EditorTableBase<TRow>: BcfTable<TRow> , IEditorTable where TRow: EditorRowBase{

        protected EditorTableBase(BcfTableBuilder builder)
            : base(builder) {
        }

        /// <summary>
        /// Returns the table itself, so callers see rows in storage order; subclasses override this
        /// to give a stable, structure-based order.
        /// </summary>
        public virtual IEnumerable<BcfRow> GetRowsSorted() {
            return this;
        }
    }


    // notice that none of our classes implements datatable behaviors, such as IsTableSchemaLockedChanged etc. The reason for that is that we do not want the models
    // to be tight to certain kinds of data targets etc.

    /// <summary>
    /// Represents the strongly named DataTable class.
    /// </summary>
    public class ColumnBehaviorPropertyTable : EditorTableBase<ColumnBehaviorPropertyRow> {

        /// <summary>
        /// using explicit ordering avoids (correctly) confusion of the Db provider implementations
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<BcfRow> GetRowsSorted() {

                // Sorts by four Position values, outermost first: the row reached through
                // ColumnsInTableRow, the column row, the parent behaviour row, then this property
                // row. Example: properties under behaviours at positions 0 and 1 of the same
                // column come out behaviour 0 first, whatever order they were inserted in.
                return
                    this.AsQueryable().OrderBy(
                        r => r.PropertiesInColumnBehaviorRow.BehaviorsInColumnRow.ColumnsInTableRow.Position).ThenBy(
                            r => r.PropertiesInColumnBehaviorRow.BehaviorsInColumnRow.Position).ThenBy(r => r.PropertiesInColumnBehaviorRow.Position).
                            ThenBy(r => r.Position);
        }

        #region //properties region ///////////////////////////////////////////

        /// <summary>
        /// from base
        /// </summary>
        public ProjectDataSet ProjectDataSet {

            //probably no class cast exception here since the bdce will call this prop only iff the table was created via the 'New' method
            get {
                // The cast throws if the owning data set is not a ProjectDataSet.
                return (ProjectDataSet)DataSet;
            }
        }

        //columns

        public BcfColumn ColumnPropertyId {
            // These column handles are assigned only by InitializeSchemaProperties and stay null
            // until it runs.
            [DebuggerStepThrough]
            get; private set;
        }

        public BcfColumn ColumnBehaviorId {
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

        public BcfColumn ColumnName {
            [DebuggerStepThrough]
            get; private set;
        }

        public BcfColumn ColumnPropertyType {
            [DebuggerStepThrough]
            get; private set;
        }

        public BcfColumn ColumnPropertyValueString {
            [DebuggerStepThrough]
            get; private set;
        }

        public BcfColumn ColumnPropertyTypeCsCode {
            [DebuggerStepThrough]
            get; private set;
        }

        public BcfColumn ColumnIsMandatory {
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

        public BcfColumn ColumnColumnBehaviorPosition {
            [DebuggerStepThrough]
            get; private set;
        }

        public BcfColumn ColumnColumnBehaviorName {
            [DebuggerStepThrough]
            get; private set;
        }
        #endregion properties ///////////////////////////////////////////////

        #region //methods region /////////////////////////////////////////////

        /// <summary>
        /// Maps each handle to the column with exactly this schema name. Call it after the table's
        /// columns exist and before any typed row accessor reads through these handles.
        /// </summary>
        internal void InitializeSchemaProperties() {

            ColumnPropertyId = Columns["PropertyId"];

            ColumnBehaviorId = Columns["BehaviorId"];

            ColumnIntSequence = Columns["IntSequence"];

            ColumnPosition = Columns["Position"];

            ColumnName = Columns["Name"];

            ColumnPropertyType = Columns["PropertyType"];

            ColumnPropertyValueString = Columns["PropertyValueString"];

            ColumnPropertyTypeCsCode = Columns["PropertyTypeCsCode"];

            ColumnIsMandatory = Columns["IsMandatory"];

            ColumnTablePosition = Columns["TablePosition"];

            ColumnTableName = Columns["TableName"];

            ColumnColumnPosition = Columns["ColumnPosition"];

            ColumnColumnName = Columns["ColumnName"];

            ColumnColumnBehaviorPosition = Columns["ColumnBehaviorPosition"];

            ColumnColumnBehaviorName = Columns["ColumnBehaviorName"];
        }


        /// <summary>
        /// ctor
        /// </summary>
        protected internal ColumnBehaviorPropertyTable(BcfTableBuilder builder) : base(builder) {
        }
        #endregion methods ///////////////////////////////////////////////

        /// <summary>
        /// Called by the base table for each new row, so every row here is a
        /// ColumnBehaviorPropertyRow; the Cast in
        /// ColumnBehaviorRow.GetPropertiesInColumnBehaviorRows relies on this.
        /// </summary>
        protected override ColumnBehaviorPropertyRow CreateRow(BcfRowBuilder builder) {
            return new ColumnBehaviorPropertyRow(builder);
        }
    }
}
