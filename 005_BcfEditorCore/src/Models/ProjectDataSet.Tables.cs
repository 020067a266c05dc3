/*
 * Typed tables and rows over the MelbeBex business model: behaviors attached to relations
 * or tables, and the property rows of relation, table and validator behaviors. Each table caches
 * its columns by name in InitializeSchemaProperties, and every typed row accessor reads through
 * GetTable() and one of those cached column handles. Rows reach each other through relations held
 * on the owning ProjectDataSet: a behavior row finds its parent relation or table row and its
 * property child rows. The property-name checks compare those child rows with the names reported
 * by the behavior's CompiledType. GetRowsSorted orders rows by the outermost parent's Position,
 * then by each nested level's Position down to the row itself.
 */
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
namespace BcfEditor.Core.Models {
    /// <summary>
    /// Table of property rows that belong to relation behaviors, reached from a RelationBehaviorRow
    /// through PropertiesInRelationBehaviorRelation.
    /// </summary>
    public class RelationBehaviorPropertyTable : EditorTableBase<RelationBehaviorPropertyRow> {

		/// <summary>
		/// Sorts by three keys: the owning relation's Position, then the owning behavior's
		/// Position, then the property row's own Position.
		/// </summary>
		public override IEnumerable<BcfRow> GetRowsSorted()
		{
			// Example: rows under relation 2/behavior 1/position 0, relation 1/behavior 3/position
			// 1 and relation 1/behavior 3/position 0 come out as (1,3,0), (1,3,1), (2,1,0),
			// because the relation key is compared before the others.
			return this.AsQueryable().OrderBy(r => r.PropertiesInRelationBehaviorRow.BehaviorsInRelationRow.Position)
				.ThenBy(r => r.PropertiesInRelationBehaviorRow.Position)
				.ThenBy(r => r.Position);
		}
        
        /// <summary>
        /// The cast assumes the table lives in a ProjectDataSet; rows rely on this to reach the
        /// dataset's named relations.
        /// </summary>
        public ProjectDataSet ProjectDataSet { get {   return (ProjectDataSet)this.DataSet;} }
        /// <summary>
        /// These column handles stay null until InitializeSchemaProperties assigns them, so typed
        /// row accessors depend on that call having run.
        /// </summary>
        public BcfColumn ColumnPropertyId { get; private set; }
        public BcfColumn ColumnBehaviorId { get; private set; }
        public BcfColumn ColumnIntSequence { get; private set; }
        public BcfColumn ColumnPosition { get; private set; }
        public BcfColumn ColumnName { get; private set; }
        public BcfColumn ColumnPropertyType { get; private set; }
        public BcfColumn ColumnPropertyValueString { get; private set; }
        public BcfColumn ColumnPropertyTypeCsCode { get; private set; }
        public BcfColumn ColumnIsMandatory { get; private set; }
        public BcfColumn ColumnRelationPosition { get; private set; }
        public BcfColumn ColumnRelationName { get; private set; }
        public BcfColumn ColumnRelationBehaviorPosition { get; private set; }
        public BcfColumn ColumnRelationBehaviorName { get; private set; }
        /// <summary>
        /// Each lookup uses the exact schema column name, so a renamed column in the schema must be
        /// renamed here too.
        /// </summary>
        internal void InitializeSchemaProperties() 
        {
            ColumnPropertyId = base.Columns["PropertyId"];
            ColumnBehaviorId = base.Columns["BehaviorId"];
            ColumnIntSequence = base.Columns["IntSequence"];
            ColumnPosition = base.Columns["Position"];
            ColumnName = base.Columns["Name"];
            ColumnPropertyType = base.Columns["PropertyType"];
            ColumnPropertyValueString = base.Columns["PropertyValueString"];
            ColumnPropertyTypeCsCode = base.Columns["PropertyTypeCsCode"];
            ColumnIsMandatory = base.Columns["IsMandatory"];
            ColumnRelationPosition = base.Columns["RelationPosition"];
            ColumnRelationName = base.Columns["RelationName"];
            ColumnRelationBehaviorPosition = base.Columns["RelationBehaviorPosition"];
            ColumnRelationBehaviorName = base.Columns["RelationBehaviorName"];
        }
        /// <summary>
        /// Only reachable from the assembly or derived types; instances are built from a
        /// BcfTableBuilder rather than created directly.
        /// </summary>
        protected internal RelationBehaviorPropertyTable(BcfTableBuilder builder) : base(builder)
        {
        }
        /// <summary>
        /// The base table calls this to materialize rows, which is why every row in this table is a
        /// RelationBehaviorPropertyRow.
        /// </summary>
        protected override RelationBehaviorPropertyRow CreateRow(BcfRowBuilder builder)
        {
            return new RelationBehaviorPropertyRow(builder);
        }
    }
    /// <summary>
    /// One behavior attached to a relation, with typed access to its columns, its parent relation
    /// and its property child rows.
    /// </summary>
    public class RelationBehaviorRow : EditorRowBase
    {
        
        protected internal RelationBehaviorRow(BcfRowBuilder builder) : base(builder) { }
		/// <summary>
		/// Hides the base GetTable with a typed version; every accessor below calls it to find the
		/// cached column handle for its value.
		/// </summary>
		public RelationBehaviorTable GetTable()
        {
                return (RelationBehaviorTable)base.GetTable();
        }
        /// <summary>
        /// BehaviorId has no setter here. The unboxing cast requires the stored value to be a Guid;
        /// a null or differently typed value throws.
        /// </summary>
        public Guid BehaviorId { get { return (Guid)this[GetTable().ColumnBehaviorId].Value; } }
        public Guid DataObjectId { get { return (Guid)this[GetTable().ColumnDataObjectId].Value; } set { this[GetTable().ColumnDataObjectId].Value = value; } }
        public Int32 IntSequence { get { return (Int32)this[GetTable().ColumnIntSequence].Value; } set { this[GetTable().ColumnIntSequence].Value = value; } }
        public Int32 Position { get { return (Int32)this[GetTable().ColumnPosition].Value; } set { this[GetTable().ColumnPosition].Value = value; } }
        
        public string BehaviorTypeName { get { return (string)this[GetTable().ColumnBehaviorTypeName].Value; } set { this[GetTable().ColumnBehaviorTypeName].Value = value; } }
        /// <summary>
        /// BehaviorType is read-only; the property-name methods below ask it for names only after
        /// IsType() confirms it holds a type.
        /// </summary>
        public CompiledType BehaviorType { get { return (CompiledType)this[GetTable().ColumnBehaviorType].Value;} }
        public string BehaviorTypeCsCode { get { return (string)this[GetTable().ColumnBehaviorTypeCsCode].Value; } }
        public string Summary { get { return (string)this[GetTable().ColumnSummary].Value; } set { this[GetTable().ColumnSummary].Value = value; } }
        /// <summary>
        /// RelationPosition and RelationName are exposed read-only on the row, so they cannot be
        /// changed through it.
        /// </summary>
        public Int32 RelationPosition { get { return (Int32)this[GetTable().ColumnRelationPosition].Value; } }
        public string RelationName { get { return (string)this[GetTable().ColumnRelationName].Value; }  }
        /// <summary>
        /// Returns a deferred query over the child rows of PropertiesInRelationBehaviorRelation,
        /// re-evaluated on each enumeration; the cast throws if a child is not a
        /// RelationBehaviorPropertyRow.
        /// </summary>
        public IEnumerable<RelationBehaviorPropertyRow> GetPropertiesInRelationBehaviorRows() 
        { 
            return( from row in this.GetChildRows(GetTable().ProjectDataSet.PropertiesInRelationBehaviorRelation) select ((RelationBehaviorPropertyRow)row));
        }
        /// <summary>
        /// Links the given property row as a child of this behavior through the same relation that
        /// GetPropertiesInRelationBehaviorRows reads.
        /// </summary>
        public void AddPropertiesInRelationBehaviorRow(RelationBehaviorPropertyRow row)
        {
            this.AddChildRow(GetTable().ProjectDataSet.PropertiesInRelationBehaviorRelation, row);
        }
        /// <summary>
        /// The parent relation row. The getter's result is used by ToUiName and by the table's sort
        /// key; the setter re-parents the behavior through BehaviorsInRelationRelation.
        /// </summary>
        public RelationRow BehaviorsInRelationRow 
        { 
            get { return (RelationRow)this.GetParentRow(GetTable().ProjectDataSet.BehaviorsInRelationRelation); } 
            set { this.SetParentRow(GetTable().ProjectDataSet.BehaviorsInRelationRelation, value); }
        }

		/// <summary>
		/// A property counts as empty when its value string is null or "", so whitespace counts as
		/// filled. Example: values "5", "" and null give two rows.
		/// </summary>
		public RelationBehaviorPropertyRow[] GetEmptyPropertyRows()
		{
            return GetPropertiesInRelationBehaviorRows()
                .Where(p => String.IsNullOrEmpty(p.PropertyValueString))
                .ToArray();
		}

		/// <summary>
		/// Returns every property name the behavior type declares, mandatory and optional. When
		/// BehaviorType is not a type it returns an empty array, so the unused-name checks report
		/// nothing.
		/// </summary>
		public string[] GetAllPropertyNames()
		{
            if (BehaviorType.IsType())
			    return BehaviorType.GetBcfPropertyNames(includeMandatory: true, includeOptional: true).ToArray();
            else
                return Array.Empty<string>();
		}

		/// <summary>
		/// Same source as GetAllPropertyNames but with optional names excluded.
		/// </summary>
		public string[] GetMandatoryPropertyNames()
		{
            if (BehaviorType.IsType())
			    return BehaviorType.GetBcfPropertyNames(includeMandatory: true, includeOptional: false).ToArray();
            else
                return Array.Empty<string>();
		}

		/// <summary>
		/// Except yields the distinct declared names, in their first-seen order, that no property
		/// row uses, compared with the default case-sensitive string comparer. Example: declared
		/// {A, B, C} and rows named B, B, D give {A, C}; D is ignored because only declared names
		/// are reported.
		/// </summary>
		public string[] GetUnusedPropertyNames()
		{
			var allParameters = GetAllPropertyNames();
			return allParameters
				.Except(GetPropertiesInRelationBehaviorRows().Select(p => p.Name))
				.ToArray();
		}

		/// <summary>
		/// A mandatory name counts as used once any property row carries that name, even if its
		/// value is empty; GetEmptyPropertyRows is the separate check for missing values.
		/// </summary>
		public string[] GetUnusedMandatoryPropertyNames()
		{
			var allParameters = GetMandatoryPropertyNames();
			return allParameters
				.Except(GetPropertiesInRelationBehaviorRows().Select(p => p.Name))
				.ToArray();
		}

		/// <summary>
		/// Builds the label from the parent relation's UI name plus the behavior type name.
		/// Example: a parent label P and type name "Foo" give "P Behavior Item 'Foo'"; a null type
		/// name gives "P Behavior Item ''". Throws if no parent relation row is set.
		/// </summary>
		public override string ToUiName()
		{
			return BehaviorsInRelationRow.ToUiName() + $" Behavior Item '{BehaviorTypeName}'";
		}
    }
    /// <summary>
    /// Table of behaviors attached to relations; it creates RelationBehaviorRow instances and
    /// caches the columns they read.
    /// </summary>
    public class RelationBehaviorTable : EditorTableBase<RelationBehaviorRow> {

		/// <summary>
		/// Orders by the parent relation's Position, then the behavior's own Position. Example:
		/// (relation 2, behavior 0) sorts after (relation 1, behavior 5).
		/// </summary>
		public override IEnumerable<BcfRow> GetRowsSorted()
		{
			return this.AsQueryable().OrderBy(r => r.BehaviorsInRelationRow.Position)
				.ThenBy(r => r.Position);
		}
        
        /// <summary>
        /// Same ProjectDataSet cast as the property table; RelationBehaviorRow uses it to reach
        /// PropertiesInRelationBehaviorRelation and BehaviorsInRelationRelation.
        /// </summary>
        public ProjectDataSet ProjectDataSet { get {   return (ProjectDataSet)this.DataSet;} }
        public BcfColumn ColumnBehaviorId { get; private set; }
        public BcfColumn ColumnDataObjectId { get; private set; }
        public BcfColumn ColumnIntSequence { get; private set; }
        public BcfColumn ColumnPosition { get; private set; }
        public BcfColumn ColumnBehaviorTypeName { get; private set; }
        public BcfColumn ColumnBehaviorType { get; private set; }
        public BcfColumn ColumnBehaviorTypeCsCode { get; private set; }
        public BcfColumn ColumnSummary { get; private set; }
        public BcfColumn ColumnSortedBehaviorPropertySequences { get; private set; }
        public BcfColumn ColumnNonUniqueBehaviorPropertyNames { get; private set; }
        public BcfColumn ColumnRelationPosition { get; private set; }
        public BcfColumn ColumnRelationName { get; private set; }
        /// <summary>
        /// Assigns the column handles that RelationBehaviorRow accessors read; until it runs they
        /// are null.
        /// </summary>
        internal void InitializeSchemaProperties() 
        {
            ColumnBehaviorId = base.Columns["BehaviorId"];
            ColumnDataObjectId = base.Columns["DataObjectId"];
            ColumnIntSequence = base.Columns["IntSequence"];
            ColumnPosition = base.Columns["Position"];
            ColumnBehaviorTypeName = base.Columns["BehaviorTypeName"];
            ColumnBehaviorType = base.Columns["BehaviorType"];
            ColumnBehaviorTypeCsCode = base.Columns["BehaviorTypeCsCode"];
            ColumnSummary = base.Columns["Summary"];
            ColumnSortedBehaviorPropertySequences = base.Columns["SortedBehaviorPropertySequences"];
            ColumnNonUniqueBehaviorPropertyNames = base.Columns["NonUniqueBehaviorPropertyNames"];
            ColumnRelationPosition = base.Columns["RelationPosition"];
            ColumnRelationName = base.Columns["RelationName"];
        }
        protected internal RelationBehaviorTable(BcfTableBuilder builder) : base(builder)
        {
        }
        /// <summary>
        /// Supplies the typed row so that RelationBehaviorRow.GetTable's cast to
        /// RelationBehaviorTable holds.
        /// </summary>
        protected override RelationBehaviorRow CreateRow(BcfRowBuilder builder)
        {
            return new RelationBehaviorRow(builder);
        }
    }
    /// <summary>
    /// Table-side counterpart of RelationBehaviorPropertyTable: property rows of behaviors attached
    /// to tables.
    /// </summary>
    public class TableBehaviorPropertyTable : EditorTableBase<TableBehaviorPropertyRow> {

		public override IEnumerable<BcfRow> GetRowsSorted()
		{
			// Sort keys: the owning table's Position, then the owning behavior's Position, then
			// the property row's Position.
			return this.AsQueryable().OrderBy(r => r.PropertiesInTableBehaviorRow.BehaviorsInTableRow.Position)
				.ThenBy(r => r.PropertiesInTableBehaviorRow.Position)
				.ThenBy(r => r.Position);
		}
        
        public ProjectDataSet ProjectDataSet { get {   return (ProjectDataSet)this.DataSet;} }
        public BcfColumn ColumnPropertyId { get; private set; }
        public BcfColumn ColumnBehaviorId { get; private set; }
        public BcfColumn ColumnIntSequence { get; private set; }
        public BcfColumn ColumnPosition { get; private set; }
        public BcfColumn ColumnName { get; private set; }
        public BcfColumn ColumnPropertyType { get; private set; }
        public BcfColumn ColumnPropertyValueString { get; private set; }
        public BcfColumn ColumnPropertyTypeCsCode { get; private set; }
        public BcfColumn ColumnIsMandatory { get; private set; }
        public BcfColumn ColumnTablePosition { get; private set; }
        public BcfColumn ColumnTableName { get; private set; }
        public BcfColumn ColumnTableBehaviorPosition { get; private set; }
        public BcfColumn ColumnTableBehaviorName { get; private set; }
        /// <summary>
        /// Column names must match the schema exactly; the table-related columns replace the
        /// relation-related ones of the relation variant.
        /// </summary>
        internal void InitializeSchemaProperties() 
        {
            ColumnPropertyId = base.Columns["PropertyId"];
            ColumnBehaviorId = base.Columns["BehaviorId"];
            ColumnIntSequence = base.Columns["IntSequence"];
            ColumnPosition = base.Columns["Position"];
            ColumnName = base.Columns["Name"];
            ColumnPropertyType = base.Columns["PropertyType"];
            ColumnPropertyValueString = base.Columns["PropertyValueString"];
            ColumnPropertyTypeCsCode = base.Columns["PropertyTypeCsCode"];
            ColumnIsMandatory = base.Columns["IsMandatory"];
            ColumnTablePosition = base.Columns["TablePosition"];
            ColumnTableName = base.Columns["TableName"];
            ColumnTableBehaviorPosition = base.Columns["TableBehaviorPosition"];
            ColumnTableBehaviorName = base.Columns["TableBehaviorName"];
        }
        protected internal TableBehaviorPropertyTable(BcfTableBuilder builder) : base(builder)
        {
        }
        /// <summary>
        /// The base table calls this to materialize every row as a TableBehaviorPropertyRow.
        /// </summary>
        protected override TableBehaviorPropertyRow CreateRow(BcfRowBuilder builder)
        {
            return new TableBehaviorPropertyRow(builder);
        }
    }
    /// <summary>
    /// Behavior attached to a table; same layout and checks as RelationBehaviorRow, but navigation
    /// goes through BehaviorsInTableRelation and PropertiesInTableBehaviorRelation.
    /// </summary>
    public class TableBehaviorRow : EditorRowBase
    {
        
        protected internal TableBehaviorRow(BcfRowBuilder builder) : base(builder) { }
		/// <summary>
		/// Typed table lookup used by every accessor; it relies on TableBehaviorTable.CreateRow
		/// having created this row.
		/// </summary>
		public TableBehaviorTable GetTable()
        {
                return (TableBehaviorTable)base.GetTable();
        }
        /// <summary>
        /// Read-only identifier; the unboxing cast throws when the stored value is null or not a
        /// Guid.
        /// </summary>
        public Guid BehaviorId { get { return (Guid)this[GetTable().ColumnBehaviorId].Value; } }
        public Guid DataObjectId { get { return (Guid)this[GetTable().ColumnDataObjectId].Value; } set { this[GetTable().ColumnDataObjectId].Value = value; } }
        public Int32 IntSequence { get { return (Int32)this[GetTable().ColumnIntSequence].Value; } set { this[GetTable().ColumnIntSequence].Value = value; } }
        public Int32 Position { get { return (Int32)this[GetTable().ColumnPosition].Value; } set { this[GetTable().ColumnPosition].Value = value; } }
        
        public string BehaviorTypeName { get { return (string)this[GetTable().ColumnBehaviorTypeName].Value; } set { this[GetTable().ColumnBehaviorTypeName].Value = value; } }
        public CompiledType BehaviorType { get { return (CompiledType)this[GetTable().ColumnBehaviorType].Value;} }
        public string BehaviorTypeCsCode { get { return (string)this[GetTable().ColumnBehaviorTypeCsCode].Value; } }
        public string Summary { get { return (string)this[GetTable().ColumnSummary].Value; } set { this[GetTable().ColumnSummary].Value = value; } }
        public Int32 TablePosition { get { return (Int32)this[GetTable().ColumnTablePosition].Value; } }
        public string TableName { get { return (string)this[GetTable().ColumnTableName].Value; }  }
        /// <summary>
        /// Deferred query over this behavior's property rows, re-run on each enumeration.
        /// </summary>
        public IEnumerable<TableBehaviorPropertyRow> GetPropertiesInTableBehaviorRows() 
        { 
            return( from row in this.GetChildRows(GetTable().ProjectDataSet.PropertiesInTableBehaviorRelation) select ((TableBehaviorPropertyRow)row));
        }
        public void AddPropertiesInTableBehaviorRow(TableBehaviorPropertyRow row)
        {
            this.AddChildRow(GetTable().ProjectDataSet.PropertiesInTableBehaviorRelation, row);
        }
        /// <summary>
        /// Parent table row; its Position drives TableBehaviorTable.GetRowsSorted and its UI name
        /// prefixes ToUiName.
        /// </summary>
        public TableRow BehaviorsInTableRow 
        { 
            get { return (TableRow)this.GetParentRow(GetTable().ProjectDataSet.BehaviorsInTableRelation); } 
            set { this.SetParentRow(GetTable().ProjectDataSet.BehaviorsInTableRelation, value); }
        }

		/// <summary>
		/// Null or "" values are empty; whitespace is not.
		/// </summary>
		public TableBehaviorPropertyRow[] GetEmptyPropertyRows()
		{
            return GetPropertiesInTableBehaviorRows()
                .Where(p => String.IsNullOrEmpty(p.PropertyValueString))
                .ToArray();
		}

		/// <summary>
		/// Returns an empty array when BehaviorType is not a type, so GetUnusedPropertyNames then
		/// returns nothing.
		/// </summary>
		public string[] GetAllPropertyNames()
		{
            if (BehaviorType.IsType())
			    return BehaviorType.GetBcfPropertyNames(includeMandatory: true, includeOptional: true).ToArray();
            else
                return Array.Empty<string>();
		}

		public string[] GetMandatoryPropertyNames()
		{
            if (BehaviorType.IsType())
			    return BehaviorType.GetBcfPropertyNames(includeMandatory: true, includeOptional: false).ToArray();
            else
                return Array.Empty<string>();
		}

		/// <summary>
		/// Declared names minus names already used by property rows, deduplicated and
		/// case-sensitive.
		/// </summary>
		public string[] GetUnusedPropertyNames()
		{
			var allParameters = GetAllPropertyNames();
			return allParameters
				.Except(GetPropertiesInTableBehaviorRows().Select(p => p.Name))
				.ToArray();
		}

		/// <summary>
		/// A mandatory name is satisfied by any row with that name, whatever its value; empty
		/// values are caught by GetEmptyPropertyRows.
		/// </summary>
		public string[] GetUnusedMandatoryPropertyNames()
		{
			var allParameters = GetMandatoryPropertyNames();
			return allParameters
				.Except(GetPropertiesInTableBehaviorRows().Select(p => p.Name))
				.ToArray();
		}

		/// <summary>
		/// Throws when BehaviorsInTableRow is null, because the parent's UI name is read first.
		/// </summary>
		public override string ToUiName()
		{
			return BehaviorsInTableRow.ToUiName() + $" Behavior Item '{BehaviorTypeName}'";
		}
    }
    /// <summary>
    /// Table of behaviors attached to tables, mirroring RelationBehaviorTable.
    /// </summary>
    public class TableBehaviorTable : EditorTableBase<TableBehaviorRow> {

		public override IEnumerable<BcfRow> GetRowsSorted()
		{
			// Orders by the parent table's Position, then by the behavior's Position.
			return this.AsQueryable().OrderBy(r => r.BehaviorsInTableRow.Position)
				.ThenBy(r => r.Position);
		}
        
        public ProjectDataSet ProjectDataSet { get {   return (ProjectDataSet)this.DataSet;} }
        public BcfColumn ColumnBehaviorId { get; private set; }
        public BcfColumn ColumnDataObjectId { get; private set; }
        public BcfColumn ColumnIntSequence { get; private set; }
        public BcfColumn ColumnPosition { get; private set; }
        public BcfColumn ColumnBehaviorTypeName { get; private set; }
        public BcfColumn ColumnBehaviorType { get; private set; }
        public BcfColumn ColumnBehaviorTypeCsCode { get; private set; }
        public BcfColumn ColumnSummary { get; private set; }
        public BcfColumn ColumnSortedBehaviorPropertySequences { get; private set; }
        public BcfColumn ColumnNonUniqueBehaviorPropertyNames { get; private set; }
        public BcfColumn ColumnTablePosition { get; private set; }
        public BcfColumn ColumnTableName { get; private set; }
        /// <summary>
        /// Fills the handles read by TableBehaviorRow; until it runs they are null.
        /// </summary>
        internal void InitializeSchemaProperties() 
        {
            ColumnBehaviorId = base.Columns["BehaviorId"];
            ColumnDataObjectId = base.Columns["DataObjectId"];
            ColumnIntSequence = base.Columns["IntSequence"];
            ColumnPosition = base.Columns["Position"];
            ColumnBehaviorTypeName = base.Columns["BehaviorTypeName"];
            ColumnBehaviorType = base.Columns["BehaviorType"];
            ColumnBehaviorTypeCsCode = base.Columns["BehaviorTypeCsCode"];
            ColumnSummary = base.Columns["Summary"];
            ColumnSortedBehaviorPropertySequences = base.Columns["SortedBehaviorPropertySequences"];
            ColumnNonUniqueBehaviorPropertyNames = base.Columns["NonUniqueBehaviorPropertyNames"];
            ColumnTablePosition = base.Columns["TablePosition"];
            ColumnTableName = base.Columns["TableName"];
        }
        protected internal TableBehaviorTable(BcfTableBuilder builder) : base(builder)
        {
        }
        protected override TableBehaviorRow CreateRow(BcfRowBuilder builder)
        {
            return new TableBehaviorRow(builder);
        }
    }
    /// <summary>
    /// Property rows of validator behaviors, nested one level deeper than the table and relation
    /// variants: property, behavior, validator, table.
    /// </summary>
    public class ValidatorBehaviorPropertyTable : EditorTableBase<ValidatorBehaviorPropertyRow> {

		public override IEnumerable<BcfRow> GetRowsSorted()
		{
			// Four sort keys, outermost first: the table's Position (via the validator's
			// ValidatorsInTableRow), the validator's Position, the behavior's Position, and the
			// property row's Position. Example: (table 1, validator 2, behavior 0, property 3)
			// comes before (table 1, validator 2, behavior 1, property 0).
			return this.AsQueryable().OrderBy(r => r.PropertiesInValidatorBehaviorRow.BehaviorsInValidatorRow.ValidatorsInTableRow.Position)
				.ThenBy(r => r.PropertiesInValidatorBehaviorRow.BehaviorsInValidatorRow.Position)
				.ThenBy(r => r.PropertiesInValidatorBehaviorRow.Position)
				.ThenBy(r => r.Position);
		}
        
        public ProjectDataSet ProjectDataSet { get {   return (ProjectDataSet)this.DataSet;} }
        public BcfColumn ColumnPropertyId { get; private set; }
        public BcfColumn ColumnBehaviorId { get; private set; }
        public BcfColumn ColumnIntSequence { get; private set; }
        public BcfColumn ColumnPosition { get; private set; }
        public BcfColumn ColumnName { get; private set; }
        public BcfColumn ColumnPropertyType { get; private set; }
        public BcfColumn ColumnPropertyValueString { get; private set; }
        public BcfColumn ColumnPropertyTypeCsCode { get; private set; }
        public BcfColumn ColumnIsMandatory { get; private set; }
        public BcfColumn ColumnTablePosition { get; private set; }
        public BcfColumn ColumnTableName { get; private set; }
        public BcfColumn ColumnValidatorPosition { get; private set; }
        public BcfColumn ColumnValidatorName { get; private set; }
        public BcfColumn ColumnValidatorBehaviorPosition { get; private set; }
        public BcfColumn ColumnValidatorBehaviorName { get; private set; }
        /// <summary>
        /// Besides the shared property columns, this caches table and validator columns because a
        /// validator behavior sits under a validator within a table.
        /// </summary>
        internal void InitializeSchemaProperties() 
        {
            ColumnPropertyId = base.Columns["PropertyId"];
            ColumnBehaviorId = base.Columns["BehaviorId"];
            ColumnIntSequence = base.Columns["IntSequence"];
            ColumnPosition = base.Columns["Position"];
            ColumnName = base.Columns["Name"];
            ColumnPropertyType = base.Columns["PropertyType"];
            ColumnPropertyValueString = base.Columns["PropertyValueString"];
            ColumnPropertyTypeCsCode = base.Columns["PropertyTypeCsCode"];
            ColumnIsMandatory = base.Columns["IsMandatory"];
            ColumnTablePosition = base.Columns["TablePosition"];
            ColumnTableName = base.Columns["TableName"];
            ColumnValidatorPosition = base.Columns["ValidatorPosition"];
            ColumnValidatorName = base.Columns["ValidatorName"];
            ColumnValidatorBehaviorPosition = base.Columns["ValidatorBehaviorPosition"];
            ColumnValidatorBehaviorName = base.Columns["ValidatorBehaviorName"];
        }
        protected internal ValidatorBehaviorPropertyTable(BcfTableBuilder builder) : base(builder)
        {
        }
        /// <summary>
        /// The base table calls this to materialize every row as a ValidatorBehaviorPropertyRow.
        /// </summary>
        protected override ValidatorBehaviorPropertyRow CreateRow(BcfRowBuilder builder)
        {
            return new ValidatorBehaviorPropertyRow(builder);
        }
    }
}
