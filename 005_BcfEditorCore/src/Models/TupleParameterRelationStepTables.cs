/*
 * Two table and row pairs store relation steps: one set belongs to tuple parameter rows and the
 * other to rule tuple parameter rows. Each table binds its typed column properties by name in
 * InitializeSchemaProperties. Until that runs, those properties are null, so row accessors, Load
 * and AddNewRow depend on it. Load upserts a poco by primary key: it updates an existing row, or
 * creates, sequences and attaches a new one. Rows copy the poco's five fields in and out;
 * IntSequence is in neither copy and is drawn from the column's sequence on insert. GetRowsOrdered
 * sorts steps through their parent chain and then by IntSequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.Core.Models {
    public class TupleParameterRelationStepTable : EditorTableBase<TupleParameterRelationStepRow, ProjectTableOptions> {

        

        #region DataSet

        /// <summary>
        /// Recasts the inherited DataSet so the rows can reach ProjectDataSet's relation members;
        /// the cast throws if the table belongs to another data set type.
        /// </summary>
        public new ProjectDataSet DataSet => (ProjectDataSet)base.DataSet;

        #endregion

        #region Property

        /// <summary>
        /// Like the column handles below, this stays null until InitializeSchemaProperties assigns
        /// it.
        /// </summary>
        public BcfColumn<Guid, ProjectColumnOptions> ColumnTupleParameterRelationStepId { get; private set; }

        public BcfColumn<Guid, ProjectColumnOptions> ColumnTupleParameterId { get; private set; }

        public BcfColumn<Guid, ProjectColumnOptions> ColumnRelationId { get; private set; }

        public BcfColumn<bool, ProjectColumnOptions> ColumnToMany { get; private set; }

        public BcfColumn<int, ProjectColumnOptions> ColumnIntSequence { get; private set; }

        public BcfColumn<bool, ProjectColumnOptions> ColumnDistinctRow { get; private set; }

        #endregion // Property

        #region Initialized

        /// <summary>
        /// The string keys must match the schema's column names. Each cast also fixes the value
        /// type, for example IntSequence must be an int column, or the cast throws.
        /// </summary>
        internal void InitializeSchemaProperties() {
            ColumnTupleParameterRelationStepId = (BcfColumn<Guid, ProjectColumnOptions>)this.Columns["TupleParameterRelationStepId"];

            ColumnTupleParameterId = (BcfColumn<Guid, ProjectColumnOptions>)this.Columns["TupleParameterId"];

            ColumnRelationId = (BcfColumn<Guid, ProjectColumnOptions>)this.Columns["RelationId"];

            ColumnToMany = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["ToMany"];

            ColumnIntSequence = (BcfColumn<int, ProjectColumnOptions>)this.Columns["IntSequence"];

            ColumnDistinctRow = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["DistinctRow"];
        }

        #endregion

        #region Constructor

        protected internal TupleParameterRelationStepTable(BcfTableBuilder builder)
            : base(builder) {
        }

        #endregion

        #region Factory

        /// <summary>
        /// Overrides the base row factory so new rows are TupleParameterRelationStepRow instances,
        /// the type that the casts in FindByPrimaryKey and the row accessors expect.
        /// </summary>
        protected override TupleParameterRelationStepRow CreateRow(BcfRowBuilder builder) {
            return new TupleParameterRelationStepRow(builder);
        }

        #endregion

        #region Method

        /// <summary>
        /// Lookup by the single Guid key; Load treats a null result as "not present" and inserts
        /// instead.
        /// </summary>
        public TupleParameterRelationStepRow FindByPrimaryKey(Guid tupleParameterRelationStepId) {
            return (TupleParameterRelationStepRow)base.PrimaryKey.Find(tupleParameterRelationStepId);
        }

        /// <summary>
        /// Upsert. When a row with the poco's id exists, its values are overwritten and it keeps
        /// its IntSequence; otherwise a new row is appended. For example, loading the same poco
        /// twice leaves one row, and the second call only refreshes its values.
        /// </summary>
        internal TupleParameterRelationStepRow Load(Pocos.ITupleParameterRelationStepPoco source) {
            if (source == null) {
                throw new ArgumentNullException(nameof(source));
            }
            var row = FindByPrimaryKey(source.TupleParameterRelationStepId);
            if (row == null) {
                return AddNewRow(source);
            }
            row.UpdateRow(source);
            return row;
        }

        /// <summary>
        /// Creates the row, draws IntSequence, copies the poco and only then calls AddToTable. The
        /// row therefore enters the table with its key and values already set.
        /// </summary>
        internal TupleParameterRelationStepRow AddNewRow(Pocos.ITupleParameterRelationStepPoco source) {
            if (source == null) { throw new ArgumentNullException(nameof(source)); }
            var row = CreateNewRow(false);
            // Takes the column's next sequence value or its default. UpdateRow never writes this
            // column, so a later Load of the same id keeps this number.
            row.Cells[ColumnIntSequence].SetNextFromSequenceOrDefaultValue();
            row.UpdateRow(source);
            row.AddToTable();
            return row;
        }

        #endregion // Method

        /// <summary>
        /// Sorts by the owning table row's position, then the column row's position, then the tuple
        /// parameter's position, then IntSequence, so each parameter's steps are grouped in
        /// sequence order. Every step needs a TupleParameterRow whose ColumnRow and TableRow are
        /// set, because each key walks that chain. The ordering is deferred and runs when the
        /// result is enumerated.
        /// </summary>
        public override IEnumerable<TupleParameterRelationStepRow> GetRowsOrdered() {
            return this.AsQueryable().OrderBy(r => r.TupleParameterRow.ColumnRow.TableRow.Position)
                .ThenBy(r => r.TupleParameterRow.ColumnRow.Position)
                .ThenBy(r => r.TupleParameterRow.Position)
                .ThenBy(r => r.IntSequence);
        }

    }


    /// <summary>
    /// Row over one relation step; every typed property reads and writes through the owning table's
    /// column handles.
    /// </summary>
    public class TupleParameterRelationStepRow : EditorRowBase {

        #region Constructor
        protected internal TupleParameterRelationStepRow(BcfRowBuilder builder)
            : base(builder) {
        }

        #endregion

        #region DataBase
        /// <summary>
        /// Every property below goes through this cast, so the row must belong to a
        /// TupleParameterRelationStepTable whose schema properties are initialized.
        /// </summary>
        public new TupleParameterRelationStepTable Table => (TupleParameterRelationStepTable)base.Table;


        /// <summary>
        /// Read-only here; within this file the key is written only by UpdateRow from a poco.
        /// </summary>
        public Guid TupleParameterRelationStepId => this.GetValue(Table.ColumnTupleParameterRelationStepId);

        public Guid TupleParameterId {
            get => GetValue(Table.ColumnTupleParameterId);
            set => SetValue(Table.ColumnTupleParameterId, value);
        }

        public Guid RelationId {
            get => GetValue(Table.ColumnRelationId);
            set => SetValue(Table.ColumnRelationId, value);
        }

        public bool ToMany {
            get => GetValue(Table.ColumnToMany);
            set => SetValue(Table.ColumnToMany, value);
        }

        public int IntSequence {
            get => GetValue(Table.ColumnIntSequence);
            set => SetValue(Table.ColumnIntSequence, value);
        }

        public bool DistinctRow {
            get => GetValue(Table.ColumnDistinctRow);
            set => SetValue(Table.ColumnDistinctRow, value);
        }
        #endregion

        #region Relation
        
        /// <summary>
        /// Parent navigation through the data set relation. GetRowsOrdered walks from this parent
        /// up to its ColumnRow and TableRow.
        /// </summary>
        public TupleParameterRow TupleParameterRow {
            get => (TupleParameterRow)GetParentRow(Table.DataSet.RelationStepsInTupleParameterRelation);
            set => SetParentRow(Table.DataSet.RelationStepsInTupleParameterRelation, value);
        }
        
        /// <summary>
        /// The relation this step follows; ToAccessPathRelationStep passes it on as is.
        /// </summary>
        public RelationRow RelationRow {
            get => (RelationRow)GetParentRow(Table.DataSet.TupleParameterStepsInRelationRelation);
            set => SetParentRow(Table.DataSet.TupleParameterStepsInRelationRelation, value);
        }
        #endregion // Relation

        #region Method

        /// <summary>
        /// Copies the five poco fields, key included, and leaves IntSequence alone. It returns this
        /// row for chaining and serves both the fresh rows in AddNewRow and the existing rows in
        /// Load.
        /// </summary>
        internal TupleParameterRelationStepRow UpdateRow(Pocos.ITupleParameterRelationStepPoco source) {
            if (source == null) {
                throw new ArgumentNullException(nameof(source));
            }
            var table = this.Table;
            SetValue(table.ColumnTupleParameterRelationStepId, source.TupleParameterRelationStepId);
            SetValue(table.ColumnTupleParameterId, source.TupleParameterId);
            SetValue(table.ColumnRelationId, source.RelationId);
            SetValue(table.ColumnToMany, source.ToMany);
            SetValue(table.ColumnDistinctRow, source.DistinctRow);
            return this;
        }

        /// <summary>
        /// The new() constraint lets the caller choose the concrete poco class; the instance is
        /// filled by UpdatePoco.
        /// </summary>
        internal TPoco ToPoco<TPoco>() where TPoco : Pocos.ITupleParameterRelationStepPoco, new() {
            var ret = new TPoco();
            UpdatePoco(ret);
            return ret;
        }

        /// <summary>
        /// Mirror of UpdateRow: it writes the same five fields to the target and returns this row,
        /// not the target.
        /// </summary>
        internal TupleParameterRelationStepRow UpdatePoco(Pocos.ITupleParameterRelationStepPoco target) {
            if (target == null) {
                throw new ArgumentNullException(nameof(target));
            }
            var table = this.Table;
            target.TupleParameterRelationStepId = GetValue(table.ColumnTupleParameterRelationStepId);
            target.TupleParameterId = GetValue(table.ColumnTupleParameterId);
            target.RelationId = GetValue(table.ColumnRelationId);
            target.ToMany = GetValue(table.ColumnToMany);
            target.DistinctRow = GetValue(table.ColumnDistinctRow);
            return this;
        }
        #endregion

        /// <summary>
        /// Steps have no display name of their own.
        /// </summary>
        public override string ToUiName() {
            return string.Empty;
        }

        /// <summary>
        /// Carries only the related RelationRow and the ToMany and DistinctRow flags. The ids,
        /// IntSequence and the parent parameter are not passed on.
        /// </summary>
        public Types.AccessPathRelationStep ToAccessPathRelationStep() {
            return new Types.AccessPathRelationStep(this.RelationRow, ToMany, DistinctRow);
        }
    }




    /// <summary>
    /// Same structure as TupleParameterRelationStepTable, but steps belong to a rule tuple
    /// parameter and the rule row's position stands where the column's was.
    /// </summary>
    public class RuleTupleParameterRelationStepTable : EditorTableBase<RuleTupleParameterRelationStepRow, ProjectTableOptions> {



        #region DataSet

        public new ProjectDataSet DataSet => (ProjectDataSet)base.DataSet;

        #endregion

        #region Property

        public BcfColumn<Guid, ProjectColumnOptions> ColumnRuleTupleParameterRelationStepId { get; private set; }

        public BcfColumn<Guid, ProjectColumnOptions> ColumnRuleTupleParameterId { get; private set; }

        public BcfColumn<Guid, ProjectColumnOptions> ColumnRelationId { get; private set; }

        public BcfColumn<bool, ProjectColumnOptions> ColumnToMany { get; private set; }

        public BcfColumn<int, ProjectColumnOptions> ColumnIntSequence { get; private set; }

        public BcfColumn<bool, ProjectColumnOptions> ColumnDistinctRow { get; private set; }

        #endregion // Property

        #region Initialized

        /// <summary>
        /// Same by-name binding as the tuple-parameter table, with the RuleTupleParameter key
        /// names.
        /// </summary>
        internal void InitializeSchemaProperties() {
            ColumnRuleTupleParameterRelationStepId = (BcfColumn<Guid, ProjectColumnOptions>)this.Columns["RuleTupleParameterRelationStepId"];

            ColumnRuleTupleParameterId = (BcfColumn<Guid, ProjectColumnOptions>)this.Columns["RuleTupleParameterId"];

            ColumnRelationId = (BcfColumn<Guid, ProjectColumnOptions>)this.Columns["RelationId"];

            ColumnToMany = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["ToMany"];

            ColumnIntSequence = (BcfColumn<int, ProjectColumnOptions>)this.Columns["IntSequence"];

            ColumnDistinctRow = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["DistinctRow"];
        }

        #endregion

        #region Constructor

        protected internal RuleTupleParameterRelationStepTable(BcfTableBuilder builder)
            : base(builder) {
        }

        #endregion

        #region Factory

        /// <summary>
        /// Makes rows created through the base table RuleTupleParameterRelationStepRow instances,
        /// matching the casts below.
        /// </summary>
        protected override RuleTupleParameterRelationStepRow CreateRow(BcfRowBuilder builder) {
            return new RuleTupleParameterRelationStepRow(builder);
        }

        #endregion

        #region Method

        /// <summary>
        /// Null when no row has this id, which Load uses to choose between insert and update.
        /// </summary>
        public RuleTupleParameterRelationStepRow FindByPrimaryKey(Guid ruleTupleParameterRelationStepId) {
            return (RuleTupleParameterRelationStepRow)base.PrimaryKey.Find(ruleTupleParameterRelationStepId);
        }

        /// <summary>
        /// Upsert by RuleTupleParameterRelationStepId; an existing row keeps its IntSequence and
        /// only has its poco fields refreshed.
        /// </summary>
        internal RuleTupleParameterRelationStepRow Load(Pocos.IRuleTupleParameterRelationStepPoco source) {
            if (source == null) {
                throw new ArgumentNullException(nameof(source));
            }
            var row = FindByPrimaryKey(source.RuleTupleParameterRelationStepId);
            if (row == null) {
                return AddNewRow(source);
            }
            row.UpdateRow(source);
            return row;
        }

        /// <summary>
        /// IntSequence is drawn before AddToTable and is never copied from the poco.
        /// </summary>
        internal RuleTupleParameterRelationStepRow AddNewRow(Pocos.IRuleTupleParameterRelationStepPoco source) {
            if (source == null) { throw new ArgumentNullException(nameof(source)); }
            var row = CreateNewRow(false);
            row.Cells[ColumnIntSequence].SetNextFromSequenceOrDefaultValue();
            row.UpdateRow(source);
            row.AddToTable();
            return row;
        }

        #endregion // Method

        /// <summary>
        /// Sorts by the rule's table row position, the rule's position and the rule tuple
        /// parameter's position, then by IntSequence. Each step needs that full parent chain set,
        /// and sorting is deferred until enumeration.
        /// </summary>
        public override IEnumerable<RuleTupleParameterRelationStepRow> GetRowsOrdered() {
            return this.AsQueryable().OrderBy(r => r.RuleTupleParameterRow.RuleRow.TableRow.Position)
                .ThenBy(r => r.RuleTupleParameterRow.RuleRow.Position)
                .ThenBy(r => r.RuleTupleParameterRow.Position)
                .ThenBy(r => r.IntSequence);
        }

    }

    /// <summary>
    /// Row over one rule relation step; it behaves like TupleParameterRelationStepRow apart from
    /// the parent type.
    /// </summary>
    public class RuleTupleParameterRelationStepRow : EditorRowBase {

        #region Constructor
        protected internal RuleTupleParameterRelationStepRow(BcfRowBuilder builder)
            : base(builder) {
        }

        #endregion

        #region DataBase
        /// <summary>
        /// The properties below depend on this cast and on the table's initialized column handles.
        /// </summary>
        public new RuleTupleParameterRelationStepTable Table => (RuleTupleParameterRelationStepTable)base.Table;

        public Guid RuleTupleParameterRelationStepId => this.GetValue(Table.ColumnRuleTupleParameterRelationStepId);

        public Guid RuleTupleParameterId {
            get => GetValue(Table.ColumnRuleTupleParameterId);
            set => SetValue(Table.ColumnRuleTupleParameterId, value);
        }

        public Guid RelationId {
            get => GetValue(Table.ColumnRelationId);
            set => SetValue(Table.ColumnRelationId, value);
        }

        public bool ToMany {
            get => GetValue(Table.ColumnToMany);
            set => SetValue(Table.ColumnToMany, value);
        }

        public int IntSequence {
            get => GetValue(Table.ColumnIntSequence);
            set => SetValue(Table.ColumnIntSequence, value);
        }

        public bool DistinctRow {
            get => GetValue(Table.ColumnDistinctRow);
            set => SetValue(Table.ColumnDistinctRow, value);
        }
        #endregion

        #region Relation

        /// <summary>
        /// Parent found through RelationStepsInRuleTupleParameterRelation; GetRowsOrdered reads its
        /// RuleRow and position from here.
        /// </summary>
        public RuleTupleParameterRow RuleTupleParameterRow {
            get => (RuleTupleParameterRow)GetParentRow(Table.DataSet.RelationStepsInRuleTupleParameterRelation);
            set => SetParentRow(Table.DataSet.RelationStepsInRuleTupleParameterRelation, value);
        }

        public RelationRow RelationRow {
            get => (RelationRow)GetParentRow(Table.DataSet.RuleTupleParameterStepsInRelationRelation);
            set => SetParentRow(Table.DataSet.RuleTupleParameterStepsInRelationRelation, value);
        }
        #endregion // Relation

        #region Method

        /// <summary>
        /// Writes the key, parent id, relation id and both flags; IntSequence stays as it was.
        /// </summary>
        internal RuleTupleParameterRelationStepRow UpdateRow(Pocos.IRuleTupleParameterRelationStepPoco source) {
            if (source == null) {
                throw new ArgumentNullException(nameof(source));
            }
            var table = this.Table;
            SetValue(table.ColumnRuleTupleParameterRelationStepId, source.RuleTupleParameterRelationStepId);
            SetValue(table.ColumnRuleTupleParameterId, source.RuleTupleParameterId);
            SetValue(table.ColumnRelationId, source.RelationId);
            SetValue(table.ColumnToMany, source.ToMany);
            SetValue(table.ColumnDistinctRow, source.DistinctRow);
            return this;
        }

        /// <summary>
        /// Builds a fresh poco of the caller's chosen type and fills it through UpdatePoco.
        /// </summary>
        internal TPoco ToPoco<TPoco>() where TPoco : Pocos.IRuleTupleParameterRelationStepPoco, new() {
            var ret = new TPoco();
            UpdatePoco(ret);
            return ret;
        }

        /// <summary>
        /// Returns this row, not the target, after filling the same five fields that UpdateRow
        /// reads.
        /// </summary>
        internal RuleTupleParameterRelationStepRow UpdatePoco(Pocos.IRuleTupleParameterRelationStepPoco target) {
            if (target == null) {
                throw new ArgumentNullException(nameof(target));
            }
            var table = this.Table;
            target.RuleTupleParameterRelationStepId = GetValue(table.ColumnRuleTupleParameterRelationStepId);
            target.RuleTupleParameterId = GetValue(table.ColumnRuleTupleParameterId);
            target.RelationId = GetValue(table.ColumnRelationId);
            target.ToMany = GetValue(table.ColumnToMany);
            target.DistinctRow = GetValue(table.ColumnDistinctRow);
            return this;
        }
        #endregion

        /// <summary>
        /// No display name; an empty string is returned.
        /// </summary>
        public override string ToUiName() {
            return string.Empty;
        }

        /// <summary>
        /// Carries only the relation and the two flags, the same as the tuple-parameter version.
        /// </summary>
        public Types.AccessPathRelationStep ToAccessPathRelationStep() {
            return new Types.AccessPathRelationStep(this.RelationRow, ToMany, DistinctRow);
        }
    }

}
