/*
 * Typed rows and tables over the MelbeBex business model for validator behaviors,
 * validator parameter behaviors and the property rows under them. Each table looks up its columns
 * by name once in InitializeSchemaProperties. Every row accessor then reads or writes its cell
 * through GetTable().ColumnX, so that call must come before any accessor is used. Rows reach their
 * parents and child property rows through relations held by the owning ProjectDataSet. The name
 * queries on a behavior row combine names from its compiled BehaviorType with the names of its
 * current child rows, and each table sorts by the Position of every ancestor, outermost first.
 */
using System;
using System.Linq;
using MelbeBex.BusinessModel;
using BcfEditor.Core.Types;

namespace BcfEditor.Core.Models {


/// <summary>
/// A behavior attached to a validator: its cells live in ValidatorBehaviorTable columns, and its
/// property rows hang below it through PropertiesInValidatorBehaviorRelation.
/// </summary>
public class ValidatorBehaviorRow : EditorRowBase
{
#region GetRowMethods
	/// <summary>
	/// Keeps the child property rows whose PropertyValueString is null or the empty string; a value
	/// holding only a space is not counted as empty. When no child qualifies, the result is an
	/// empty array, never null.
	/// </summary>
	public ValidatorBehaviorPropertyRow[] GetEmptyPropertyRows()
	{
		return (GetPropertiesInValidatorBehaviorRows()
			.Where(p => String.IsNullOrEmpty(p.PropertyValueString)))
			.ToArray();
	}
#endregion
#region GetNamesMethods
	/// <summary>
	/// Returns EmptyArray&lt;string&gt;.Default when BehaviorType.IsType() reports false, so
	/// callers always get an array and never null. Otherwise the names come from the compiled type
	/// with the flags shown. GetUnusedPropertyNames builds on this list.
	/// </summary>
	public string[] GetAllPropertyNames()
	{
		if (BehaviorType.IsType())
		{
			return BehaviorType.GetBcfPropertyNames(externalOnly: true, mandatoryOnly: false).ToArray();
		}
		else
			return EmptyArray<string>.Default;
	}

	/// <summary>
	/// Same guard as GetAllPropertyNames: no names unless BehaviorType.IsType() is true; otherwise
	/// the compiled type is asked with the flags shown.
	/// </summary>
	public string[] GetMandatoryPropertyNames()
	{
		if (BehaviorType.IsType())
		{
			return BehaviorType.GetBcfPropertyNames(externalOnly: true, mandatoryOnly: true).ToArray();
		}
		else
			return EmptyArray<string>.Default;
	}

	/// <summary>
	/// Subtracts the Name of every current child property row from GetAllPropertyNames. Except also
	/// drops duplicates and keeps first-seen order. For example, the names A, B, A, C with one
	/// child named A give B, C. Strings compare with the default ordinal comparer, so names that
	/// differ only in case count as different.
	/// </summary>
	public string[] GetUnusedPropertyNames()
	{
		var allNames = GetAllPropertyNames();
		// Deferred query: the child rows are read only when Except enumerates it, so it sees the
		// rows present at that moment.
		var currentNames =
			(from p in GetPropertiesInValidatorBehaviorRows()
			 select p.Name);
		return allNames.Except(currentNames).ToArray();
	}

	/// <summary>
	/// Works like GetUnusedPropertyNames but starts from GetMandatoryPropertyNames. With no child
	/// rows, the result is that list with duplicates removed.
	/// </summary>
	public string[] GetUnusedMandatoryPropertyNames()
	{
		var allNames = GetMandatoryPropertyNames();
		var currentNames =
			(from p in GetPropertiesInValidatorBehaviorRows()
			 select p.Name);
		return allNames.Except(currentNames).ToArray();
	}
#endregion
#region ToUiMethods
	/// <summary>
	/// Appends the behavior type name to the parent validator's display name. A parent name P and
	/// type name Required give "P Behavior Item 'Required'". A null BehaviorTypeName formats as
	/// empty quotes, and the row must have a parent validator for the first call to succeed.
	/// </summary>
	public override string ToUiName()
	{
		return BehaviorsInValidatorRow.ToUiName() +
			String.Format(" Behavior Item '{0}'", BehaviorTypeName);
	}
#endregion

	/// <summary>
	/// ValidatorBehaviorTable.CreateRow builds rows through this constructor, passing along the
	/// builder that the base table supplies.
	/// </summary>
	protected internal ValidatorBehaviorRow(BcfRowBuilder builder) : base(builder) { }

	/// <summary>
	/// Hides the base GetTable with a typed cast, so the accessors below can reach the typed column
	/// handles. The cast holds for rows made by ValidatorBehaviorTable.CreateRow.
	/// </summary>
	public new ValidatorBehaviorTable GetTable()
	{
		return (ValidatorBehaviorTable)base.GetTable();
	}

	public System.Guid BehaviorId
	{
		// Unboxes the cell straight to Guid, so a null cell throws rather than yielding
		// Guid.Empty.
		get { return (System.Guid)base[GetTable().ColumnBehaviorId].Value; }
	}

	public System.Guid DataObjectId
	{
		get { return (System.Guid)base[GetTable().ColumnDataObjectId].Value; }
		set { base[GetTable().ColumnDataObjectId].Value = value; }
	}

	public int IntSequence
	{
		get { return (int)base[GetTable().ColumnIntSequence].Value; }
		set { base[GetTable().ColumnIntSequence].Value = value; }
	}

	/// <summary>
	/// Position is the last sort key in ValidatorBehaviorTable.GetRowsSorted and orders behaviors
	/// within one validator.
	/// </summary>
	public int Position
	{
		get { return (int)base[GetTable().ColumnPosition].Value; }
		set { base[GetTable().ColumnPosition].Value = value; }
	}

	public string BehaviorTypeName
	{
		get { return (string)base[GetTable().ColumnBehaviorTypeName].Value; }
		set { base[GetTable().ColumnBehaviorTypeName].Value = value; }
	}

	/// <summary>
	/// Read-only here. GetAllPropertyNames and GetMandatoryPropertyNames test it with IsType before
	/// asking it for property names.
	/// </summary>
	public CompiledType BehaviorType
	{
		get { return (CompiledType)base[GetTable().ColumnBehaviorType].Value; }
	}

	public string BehaviorTypeCsCode
	{
		get { return (string)base[GetTable().ColumnBehaviorTypeCsCode].Value; }
	}

	public string Summary
	{
		get { return (string)base[GetTable().ColumnSummary].Value; }
		set { base[GetTable().ColumnSummary].Value = value; }
	}

	/// <summary>
	/// No setter is exposed for this cell or the three after it, so the typed API can only read
	/// them.
	/// </summary>
	public int TablePosition
	{
		get { return (int)base[GetTable().ColumnTablePosition].Value; }
	}

	public string TableName
	{
		get { return (string)base[GetTable().ColumnTableName].Value; }
	}

	public int ValidatorPosition
	{
		get { return (int)base[GetTable().ColumnValidatorPosition].Value; }
	}

	public string ValidatorName
	{
		get { return (string)base[GetTable().ColumnValidatorName].Value; }
	}

	/// <summary>
	/// A lazy sequence of the children under PropertiesInValidatorBehaviorRelation. Cast throws
	/// InvalidCastException during enumeration if a child is not a ValidatorBehaviorPropertyRow.
	/// </summary>
	public System.Collections.Generic.IEnumerable<ValidatorBehaviorPropertyRow> GetPropertiesInValidatorBehaviorRows()
	{
		return base.GetChildRows(GetTable().ProjectDataSet.PropertiesInValidatorBehaviorRelation)
			.Cast<ValidatorBehaviorPropertyRow>();
	}

	/// <summary>
	/// Links a property row as a child of this behavior through the same relation the getter above
	/// reads, so the row then appears in the name and empty-value queries.
	/// </summary>
	public void AddPropertiesInValidatorBehaviorRow(ValidatorBehaviorPropertyRow row)
	{
		base.AddChildRow(GetTable().ProjectDataSet.PropertiesInValidatorBehaviorRelation, row);
	}

	/// <summary>
	/// The parent validator through BehaviorsInValidatorRelation. Assigning it moves this row under
	/// another validator. ToUiName and the table sort both navigate through it.
	/// </summary>
	public ValidatorRow BehaviorsInValidatorRow
	{
		get { return (ValidatorRow)base.GetParentRow(GetTable().ProjectDataSet.BehaviorsInValidatorRelation); }
		set { base.SetParentRow(GetTable().ProjectDataSet.BehaviorsInValidatorRelation, value); }
	}
}




public class ValidatorBehaviorTable : EditorTableBase<ValidatorBehaviorRow>
{
	/// <summary>
	/// Orders rows by the Position of the validator's ValidatorsInTableRow, then the validator's
	/// Position, then this behavior's Position. OrderBy and ThenBy are stable, so rows that tie on
	/// all three keep their table order. Every row needs a parent validator whose own parent is
	/// set, or a key selector dereferences null while sorting.
	/// </summary>
	public override System.Collections.Generic.IEnumerable<BcfRow> GetRowsSorted()
	{
		return
			this.AsQueryable()
			.OrderBy(r => r.BehaviorsInValidatorRow.ValidatorsInTableRow.Position)
			.ThenBy(r => r.BehaviorsInValidatorRow.Position)
			.ThenBy(r => r.Position);
	}

	/// <summary>
	/// Casts the base data set to ProjectDataSet. Every relation lookup in the rows goes through
	/// this, so the table must belong to a ProjectDataSet.
	/// </summary>
	public ProjectDataSet ProjectDataSet
	{
		get { return (ProjectDataSet)base.DataSet; }
	}
#region SchemaProperties
	/// <summary>
	/// These column handles stay null until InitializeSchemaProperties runs, and until then every
	/// typed row accessor fails.
	/// </summary>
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
	public BcfColumn ColumnValidatorPosition { get; private set; }
	public BcfColumn ColumnValidatorName { get; private set; }

#endregion

#region InitializeSchemaProperties

	/// <summary>
	/// Resolves each column once by its schema name and caches the handle. The string keys must
	/// match the column names defined for this table.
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
		ColumnValidatorPosition = base.Columns["ValidatorPosition"];
		ColumnValidatorName = base.Columns["ValidatorName"];
	}
#endregion
	protected internal ValidatorBehaviorTable(BcfTableBuilder builder) : base(builder) { }

	/// <summary>
	/// Returns the typed row for each builder the base table passes in, which lets
	/// ValidatorBehaviorRow.GetTable cast back to this table.
	/// </summary>
	protected override ValidatorBehaviorRow CreateRow(BcfRowBuilder builder)
	{
		return new ValidatorBehaviorRow(builder);
	}
}

public class ValidatorParameterBehaviorPropertyTable : EditorTableBase<ValidatorParameterBehaviorPropertyRow>
{
	/// <summary>
	/// Five keys walk up from each property row through its behavior, its validator parameter and
	/// its validator to the ValidatorsInTableRow. Rows are ordered by each ancestor's Position,
	/// outermost first, and then by the property's own Position. For example, a property under a
	/// validator at Position 0 comes before one under a validator at Position 1, whatever their own
	/// positions. Every ancestor in the chain must be set.
	/// </summary>
	public override System.Collections.Generic.IEnumerable<BcfRow> GetRowsSorted()
	{
		return
			this.AsQueryable()
			.OrderBy(r => r.PropertiesInValidatorParameterBehaviorRow.BehaviorsInValidatorParameterRow.ValidatorParametersInValidatorRow.ValidatorsInTableRow.Position)
			.ThenBy(r => r.PropertiesInValidatorParameterBehaviorRow.BehaviorsInValidatorParameterRow.ValidatorParametersInValidatorRow.Position)
			.ThenBy(r => r.PropertiesInValidatorParameterBehaviorRow.BehaviorsInValidatorParameterRow.Position)
			.ThenBy(r => r.PropertiesInValidatorParameterBehaviorRow.Position)
			.ThenBy(r => r.Position);
	}

	/// <summary>
	/// Typed access to the owning data set, in the same way as
	/// ValidatorBehaviorTable.ProjectDataSet.
	/// </summary>
	public ProjectDataSet ProjectDataSet
	{
		get { return (ProjectDataSet)base.DataSet; }
	}
#region SchemaProperties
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
	public BcfColumn ColumnValidatorParameterPosition { get; private set; }
	public BcfColumn ColumnValidatorParameterName { get; private set; }
	public BcfColumn ColumnValidatorParameterBehaviorPosition { get; private set; }
	public BcfColumn ColumnValidatorParameterBehaviorName { get; private set; }

#endregion

#region InitializeSchemaProperties

	/// <summary>
	/// Caches the column handles by schema name. It must run before the typed accessors of
	/// ValidatorParameterBehaviorPropertyRow read these handles.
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
		ColumnValidatorParameterPosition = base.Columns["ValidatorParameterPosition"];
		ColumnValidatorParameterName = base.Columns["ValidatorParameterName"];
		ColumnValidatorParameterBehaviorPosition = base.Columns["ValidatorParameterBehaviorPosition"];
		ColumnValidatorParameterBehaviorName = base.Columns["ValidatorParameterBehaviorName"];
	}
#endregion
	protected internal ValidatorParameterBehaviorPropertyTable(BcfTableBuilder builder) : base(builder) { }

	/// <summary>
	/// Supplies the typed row for each builder from the base table.
	/// </summary>
	protected override ValidatorParameterBehaviorPropertyRow CreateRow(BcfRowBuilder builder)
	{
		return new ValidatorParameterBehaviorPropertyRow(builder);
	}
}



/// <summary>
/// A behavior attached to a validator parameter. It mirrors ValidatorBehaviorRow but navigates one
/// level deeper and carries extra parameter cells.
/// </summary>
public class ValidatorParameterBehaviorRow : EditorRowBase
{
#region GetRowMethods
	/// <summary>
	/// Uses the same null-or-empty test as the validator behavior row, applied to the children
	/// under PropertiesInValidatorParameterBehaviorRelation.
	/// </summary>
	public ValidatorParameterBehaviorPropertyRow[] GetEmptyPropertyRows()
	{
		return (GetPropertiesInValidatorParameterBehaviorRows()
			.Where(p => String.IsNullOrEmpty(p.PropertyValueString)))
			.ToArray();
	}
#endregion
#region GetNamesMethods
	/// <summary>
	/// Returns an empty array, not null, when BehaviorType.IsType() is false.
	/// </summary>
	public string[] GetAllPropertyNames()
	{
		if (BehaviorType.IsType())
		{
			return BehaviorType.GetBcfPropertyNames(externalOnly: true, mandatoryOnly: false).ToArray();
		}
		else
			return EmptyArray<string>.Default;
	}

	public string[] GetMandatoryPropertyNames()
	{
		if (BehaviorType.IsType())
		{
			return BehaviorType.GetBcfPropertyNames(externalOnly: true, mandatoryOnly: true).ToArray();
		}
		else
			return EmptyArray<string>.Default;
	}

	/// <summary>
	/// Subtracts the current child property names from GetAllPropertyNames; Except deduplicates and
	/// keeps first-seen order.
	/// </summary>
	public string[] GetUnusedPropertyNames()
	{
		var allNames = GetAllPropertyNames();
		var currentNames =
			(from p in GetPropertiesInValidatorParameterBehaviorRows()
			 select p.Name);
		return allNames.Except(currentNames).ToArray();
	}

	/// <summary>
	/// The same subtraction, starting from GetMandatoryPropertyNames.
	/// </summary>
	public string[] GetUnusedMandatoryPropertyNames()
	{
		var allNames = GetMandatoryPropertyNames();
		var currentNames =
			(from p in GetPropertiesInValidatorParameterBehaviorRows()
			 select p.Name);
		return allNames.Except(currentNames).ToArray();
	}
#endregion
#region ToUiMethods
	/// <summary>
	/// Prefixes the parent parameter's display name, which requires a parent row. A parent name P
	/// and type name Range give "P Behavior Item 'Range'".
	/// </summary>
	public override string ToUiName()
	{
		return BehaviorsInValidatorParameterRow.ToUiName() +
			String.Format(" Behavior Item '{0}'", BehaviorTypeName);
	}
#endregion

	protected internal ValidatorParameterBehaviorRow(BcfRowBuilder builder) : base(builder) { }

	/// <summary>
	/// Typed cast of the base table, valid for rows built by
	/// ValidatorParameterBehaviorTable.CreateRow.
	/// </summary>
	public new ValidatorParameterBehaviorTable GetTable()
	{
		return (ValidatorParameterBehaviorTable)base.GetTable();
	}

	public System.Guid BehaviorId
	{
		get { return (System.Guid)base[GetTable().ColumnBehaviorId].Value; }
	}

	public System.Guid DataObjectId
	{
		get { return (System.Guid)base[GetTable().ColumnDataObjectId].Value; }
		set { base[GetTable().ColumnDataObjectId].Value = value; }
	}

	public int IntSequence
	{
		get { return (int)base[GetTable().ColumnIntSequence].Value; }
		set { base[GetTable().ColumnIntSequence].Value = value; }
	}

	public int Position
	{
		get { return (int)base[GetTable().ColumnPosition].Value; }
		set { base[GetTable().ColumnPosition].Value = value; }
	}

	public string BehaviorTypeName
	{
		get { return (string)base[GetTable().ColumnBehaviorTypeName].Value; }
		set { base[GetTable().ColumnBehaviorTypeName].Value = value; }
	}

	public CompiledType BehaviorType
	{
		get { return (CompiledType)base[GetTable().ColumnBehaviorType].Value; }
	}

	public string BehaviorTypeCsCode
	{
		get { return (string)base[GetTable().ColumnBehaviorTypeCsCode].Value; }
	}

	public string Summary
	{
		get { return (string)base[GetTable().ColumnSummary].Value; }
		set { base[GetTable().ColumnSummary].Value = value; }
	}

	/// <summary>
	/// Read from its own column, separate from BehaviorType. The name methods above use
	/// BehaviorType, not this cell.
	/// </summary>
	public CompiledType FinalBehaviorType
	{
		get { return (CompiledType)base[GetTable().ColumnFinalBehaviorType].Value; }
	}

	public int TablePosition
	{
		get { return (int)base[GetTable().ColumnTablePosition].Value; }
	}

	public string TableName
	{
		get { return (string)base[GetTable().ColumnTableName].Value; }
	}

	public int ValidatorPosition
	{
		get { return (int)base[GetTable().ColumnValidatorPosition].Value; }
	}

	public string ValidatorName
	{
		get { return (string)base[GetTable().ColumnValidatorName].Value; }
	}

	public int ValidatorParameterPosition
	{
		get { return (int)base[GetTable().ColumnValidatorParameterPosition].Value; }
	}

	public string ValidatorParameterName
	{
		get { return (string)base[GetTable().ColumnValidatorParameterName].Value; }
	}

	/// <summary>
	/// Unboxed to bool, so the cell must hold a non-null value.
	/// </summary>
	public bool IsDefaultValueSource
	{
		get { return (bool)base[GetTable().ColumnIsDefaultValueSource].Value; }
	}

	/// <summary>
	/// Lazy child rows under PropertiesInValidatorParameterBehaviorRelation; Cast checks each row's
	/// type as it is enumerated.
	/// </summary>
	public System.Collections.Generic.IEnumerable<ValidatorParameterBehaviorPropertyRow> GetPropertiesInValidatorParameterBehaviorRows()
	{
		return base.GetChildRows(GetTable().ProjectDataSet.PropertiesInValidatorParameterBehaviorRelation)
			.Cast<ValidatorParameterBehaviorPropertyRow>();
	}

	public void AddPropertiesInValidatorParameterBehaviorRow(ValidatorParameterBehaviorPropertyRow row)
	{
		base.AddChildRow(GetTable().ProjectDataSet.PropertiesInValidatorParameterBehaviorRelation, row);
	}

	/// <summary>
	/// The parent parameter through BehaviorsInValidatorParameterRelation. GetRowsSorted and
	/// ToUiName both start their navigation here.
	/// </summary>
	public ValidatorParameterRow BehaviorsInValidatorParameterRow
	{
		get { return (ValidatorParameterRow)base.GetParentRow(GetTable().ProjectDataSet.BehaviorsInValidatorParameterRelation); }
		set { base.SetParentRow(GetTable().ProjectDataSet.BehaviorsInValidatorParameterRelation, value); }
	}
}




public class ValidatorParameterBehaviorTable : EditorTableBase<ValidatorParameterBehaviorRow>
{
	/// <summary>
	/// Orders rows by the Position of the validator's ValidatorsInTableRow, then the validator's,
	/// the parameter's and finally this behavior's own Position. Ties on all four keep their table
	/// order, because the LINQ ordering is stable.
	/// </summary>
	public override System.Collections.Generic.IEnumerable<BcfRow> GetRowsSorted()
	{
		return
			this.AsQueryable()
			.OrderBy(r => r.BehaviorsInValidatorParameterRow.ValidatorParametersInValidatorRow.ValidatorsInTableRow.Position)
			.ThenBy(r => r.BehaviorsInValidatorParameterRow.ValidatorParametersInValidatorRow.Position)
			.ThenBy(r => r.BehaviorsInValidatorParameterRow.Position)
			.ThenBy(r => r.Position);
	}

	public ProjectDataSet ProjectDataSet
	{
		get { return (ProjectDataSet)base.DataSet; }
	}
#region SchemaProperties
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
	public BcfColumn ColumnFinalBehaviorType { get; private set; }
	public BcfColumn ColumnTablePosition { get; private set; }
	public BcfColumn ColumnTableName { get; private set; }
	public BcfColumn ColumnValidatorPosition { get; private set; }
	public BcfColumn ColumnValidatorName { get; private set; }
	public BcfColumn ColumnValidatorParameterPosition { get; private set; }
	public BcfColumn ColumnValidatorParameterName { get; private set; }
	public BcfColumn ColumnIsDefaultValueSource { get; private set; }

#endregion

#region InitializeSchemaProperties

	/// <summary>
	/// Resolves each column by name once. This includes FinalBehaviorType and IsDefaultValueSource,
	/// which the validator behavior table lacks.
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
		ColumnFinalBehaviorType = base.Columns["FinalBehaviorType"];
		ColumnTablePosition = base.Columns["TablePosition"];
		ColumnTableName = base.Columns["TableName"];
		ColumnValidatorPosition = base.Columns["ValidatorPosition"];
		ColumnValidatorName = base.Columns["ValidatorName"];
		ColumnValidatorParameterPosition = base.Columns["ValidatorParameterPosition"];
		ColumnValidatorParameterName = base.Columns["ValidatorParameterName"];
		ColumnIsDefaultValueSource = base.Columns["IsDefaultValueSource"];
	}
#endregion
	protected internal ValidatorParameterBehaviorTable(BcfTableBuilder builder) : base(builder) { }

	/// <summary>
	/// Creates the typed row that ValidatorParameterBehaviorRow.GetTable later casts back to this
	/// table.
	/// </summary>
	protected override ValidatorParameterBehaviorRow CreateRow(BcfRowBuilder builder)
	{
		return new ValidatorParameterBehaviorRow(builder);
	}
}



}
