using System;
using System.Collections.Generic;
using System.Linq;
using BcfEditor.Core.Pocos;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;
using JetBrains.Annotations;

namespace BcfEditor.Core.Models
{
	public partial class RuleTupleParameterRow: EditorRowBase, ITupleParameterRow
	{
		/// <exclude />
		protected internal RuleTupleParameterRow(BcfRowBuilder builder) : base(builder) {}

		/// <summary>Gets the <see cref="BcfEditor.Core.Models.RuleTupleParameterTable"/> object that this row belongs to.</summary>
		/// <value>The <see cref="BcfEditor.Core.Models.RuleTupleParameterTable"/> object that this row belongs to.</value>
		public new RuleTupleParameterTable Table => (RuleTupleParameterTable)base.Table;

		/// <summary>Gets the value in the <see cref="BcfEditor.Core.Models.RuleTupleParameterTable.ColumnRuleTupleParameterId"/> column.</summary>
		/// <value>The value of the <c>RuleTupleParameterId</c> column on this row.</value>
		public Guid RuleTupleParameterId => GetValue(Table.ColumnRuleTupleParameterId);

		/// <summary>Gets or sets the value in the <see cref="BcfEditor.Core.Models.RuleTupleParameterTable.ColumnRuleId"/> column.</summary>
		/// <value>The value of the <c>RuleId</c> column on this row.</value>
		public Guid RuleId
		{
			get => GetValue(Table.ColumnRuleId);
			set => SetValue(Table.ColumnRuleId, value);
		}

		/// <summary>Gets or sets the value in the <see cref="BcfEditor.Core.Models.RuleTupleParameterTable.ColumnName"/> column.</summary>
		/// <value>The value of the <c>Name</c> column on this row.</value>
		public string Name
		{
			get => GetValue(Table.ColumnName);
			set => SetValue(Table.ColumnName, value);
		}

		/// <summary>Gets or sets the value in the <see cref="BcfEditor.Core.Models.RuleTupleParameterTable.ColumnIntSequence"/> column.</summary>
		/// <value>The value of the <c>IntSequence</c> column on this row.</value>
		public int IntSequence
		{
			get => GetValue(Table.ColumnIntSequence);
			set => SetValue(Table.ColumnIntSequence, value);
		}

		/// <summary>Gets or sets the value in the <see cref="BcfEditor.Core.Models.RuleTupleParameterTable.ColumnPosition"/> column.</summary>
		/// <value>The value of the <c>Position</c> column on this row.</value>
		public int Position
		{
			get => GetValue(Table.ColumnPosition);
			set => SetValue(Table.ColumnPosition, value);
		}

		/// <summary>Gets or sets the value in the <see cref="BcfEditor.Core.Models.RuleTupleParameterTable.ColumnAccessPathString"/> column.</summary>
		/// <value>The value of the <c>AccessPathString</c> column on this row.</value>
		public string AccessPathString
		{
			get => GetValue(Table.ColumnAccessPathString);
			set => SetValue(Table.ColumnAccessPathString, value);
		}

		/// <summary>Gets or sets the value in the <see cref="BcfEditor.Core.Models.RuleTupleParameterTable.ColumnAccessPathStringMan"/> column.</summary>
		/// <value>The value of the <c>AccessPathStringMan</c> column on this row.</value>
		public string AccessPathStringMan
		{
			get => GetValue(Table.ColumnAccessPathStringMan);
			set => SetValue(Table.ColumnAccessPathStringMan, value);
		}

		/// <summary>Gets the value in the <see cref="BcfEditor.Core.Models.RuleTupleParameterTable.ColumnTupleType"/> column.</summary>
		/// <value>The value of the <c>TupleType</c> column on this row.</value>
		public BcfType TupleType => GetValue(Table.ColumnTupleType);

		/// <summary>Gets the value in the <see cref="BcfEditor.Core.Models.RuleTupleParameterTable.ColumnParameterType"/> column.</summary>
		/// <value>The value of the <c>ParameterType</c> column on this row.</value>
		public BcfType ParameterType => GetValue(Table.ColumnParameterType);

		/// <summary>Gets the value in the <see cref="BcfEditor.Core.Models.RuleTupleParameterTable.ColumnTablePosition"/> column.</summary>
		/// <value>The value of the <c>TablePosition</c> column on this row.</value>
		public int TablePosition => GetValue(Table.ColumnTablePosition);

		/// <summary>Gets the value in the <see cref="BcfEditor.Core.Models.RuleTupleParameterTable.ColumnTableName"/> column.</summary>
		/// <value>The value of the <c>TableName</c> column on this row.</value>
		public string TableName => GetValue(Table.ColumnTableName);

		/// <summary>Gets the value in the <see cref="BcfEditor.Core.Models.RuleTupleParameterTable.ColumnValidatorPosition"/> column.</summary>
		/// <value>The value of the <c>ValidatorPosition</c> column on this row.</value>
		public int ValidatorPosition => GetValue(Table.ColumnValidatorPosition);

		/// <summary>Gets the value in the <see cref="BcfEditor.Core.Models.RuleTupleParameterTable.ColumnValidatorName"/> column.</summary>
		/// <value>The value of the <c>ValidatorName</c> column on this row.</value>
		public string ValidatorName => GetValue(Table.ColumnValidatorName);

		#region RelationStepsInRuleTupleParameterRelation
		
		/// <summary>Gets the child <see cref="BcfEditor.Core.Models.RuleTupleParameterRelationStepRow"/> rows of the <see cref="BcfEditor.Core.Models.ProjectDataSet.RelationStepsInRuleTupleParameterRelation"/> relation.</summary>
		/// <value>The child <see cref="BcfEditor.Core.Models.RuleTupleParameterRelationStepRow"/> rows of the <see cref="BcfEditor.Core.Models.ProjectDataSet.RelationStepsInRuleTupleParameterRelation"/> relation.</value>
		public BcfChildRelationCell<RuleTupleParameterRelationStepRow> RuleTupleParameterRelationStepRows => (BcfChildRelationCell<RuleTupleParameterRelationStepRow>)GetChildRows(Table.DataSet.RelationStepsInRuleTupleParameterRelation);
		#endregion

		#region ParametersInRuleTupleParametersRelation
		
		/// <summary>Gets the child <see cref="BcfEditor.Core.Models.RuleParameterRow"/> rows of the <see cref="BcfEditor.Core.Models.ProjectDataSet.ParametersInRuleTupleParametersRelation"/> relation.</summary>
		/// <value>The child <see cref="BcfEditor.Core.Models.RuleParameterRow"/> rows of the <see cref="BcfEditor.Core.Models.ProjectDataSet.ParametersInRuleTupleParametersRelation"/> relation.</value>
		public BcfChildRelationCell<RuleParameterRow> ParameterRows => (BcfChildRelationCell<RuleParameterRow>)GetChildRows(Table.DataSet.ParametersInRuleTupleParametersRelation);
		#endregion

		#region RuleTupleParametersInRuleRelation
		
		/// <summary>Gets or sets the parent <see cref="BcfEditor.Core.Models.RuleRow"/> row of the <see cref="BcfEditor.Core.Models.ProjectDataSet.RuleTupleParametersInRuleRelation"/> relation.</summary>
		/// <value>The parent <see cref="BcfEditor.Core.Models.RuleRow"/> row of the <see cref="BcfEditor.Core.Models.ProjectDataSet.RuleTupleParametersInRuleRelation"/> relation.</value>
		public RuleRow RuleRow
		{
			// The parent rule is resolved through RuleTupleParametersInRuleRelation. The table's
			// ordering and clone naming both go through this property.
			get => (RuleRow) GetParentRow(Table.DataSet.RuleTupleParametersInRuleRelation);
			set => SetParentRow(Table.DataSet.RuleTupleParametersInRuleRelation, value);
		}
		#endregion
		/// <summary>
		/// Copies only the id, RuleId, Name and AccessPathStringMan. Positions, IntSequence,
		/// AccessPathString, both types and the table and validator fields are not taken from the
		/// poco, and an existing row keeps them unchanged.
		/// </summary>
		internal RuleTupleParameterRow UpdateRow([NotNull] IRuleTupleParameterPoco source)
		{
			if (source == null) throw new ArgumentNullException(nameof(source));

			var table = Table;
			// The primary key is written too. Load only calls this on the row found by the same
			// key, so there the value does not change.
			SetValue(table.ColumnRuleTupleParameterId, source.RuleTupleParameterId);
			SetValue(table.ColumnRuleId, source.RuleId);
			SetValue(table.ColumnName, source.Name);
			SetValue(table.ColumnAccessPathStringMan, source.AccessPathStringMan);

			return this;
		}

		/// <summary>
		/// Builds a fresh poco and fills it through UpdatePoco, so it holds exactly the four
		/// round-tripped fields.
		/// </summary>
		internal TPoco ToPoco<TPoco>() where TPoco : IRuleTupleParameterPoco, new()
		{
			var target = new TPoco();
			UpdatePoco(target);
			return target;
		}

		/// <summary>
		/// Writes the same four fields that UpdateRow reads, and no others. Any column outside this
		/// set does not survive a save and reload through the poco.
		/// </summary>
		internal RuleTupleParameterRow UpdatePoco([NotNull] IRuleTupleParameterPoco target)
		{
			if (target == null) throw new ArgumentNullException(nameof(target));

			var table = Table;
			target.RuleTupleParameterId = GetValue(table.ColumnRuleTupleParameterId);
			target.RuleId = GetValue(table.ColumnRuleId);
			target.Name = GetValue(table.ColumnName);
			target.AccessPathStringMan = GetValue(table.ColumnAccessPathStringMan);
			return this;
		}
		#region Implementation of ITupleParameterRow

		/// <inheritdoc />
		public int ParameterRowCount => ParameterRows.Count;

		/// <inheritdoc />
		public IParameterRow GetParameterRow(int index) => ParameterRows[index];

		/// <inheritdoc />
		[NotNull] 
		public override string ToUiName() => $"Tuple Parameter \"{Name}\"";

		/// <inheritdoc />
		public IParameterRow[] ParameterRowArray => ParameterRows.Cast<IParameterRow>().ToArray();

		/// <inheritdoc />
		public AccessPathRelationStep[] RelationSteps => RuleTupleParameterRelationStepRows.OrderBy(s => s.IntSequence).Select(r => r.ToAccessPathRelationStep()).ToArray();
		#endregion

		/// <summary>
		/// Returns this row followed by its relation step rows. Parameter rows are left out; the
		/// table's CloneRows appends their clonable rows itself.
		/// </summary>
		public
			IEnumerable<BcfRow>
			WithClonableChildRows()
		{
			return new BcfRow[] { this }.Concat(RuleTupleParameterRelationStepRows);
		}

		/// <summary>
		/// Computed from TupleType on each read rather than stored.
		/// </summary>
		public string TupleTypeCode => TupleType.ToCsCodeWithFallback();
	}
}
