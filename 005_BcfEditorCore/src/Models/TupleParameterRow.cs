using System;
using System.Collections.Generic;
using System.Linq;
using BcfEditor.Core.Pocos;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;
using JetBrains.Annotations;

namespace BcfEditor.Core.Models
{
	public partial class TupleParameterRow: EditorRowBase, ITupleParameterRow
	{
		/// <exclude />
		protected internal TupleParameterRow(BcfRowBuilder builder) : base(builder) {}

		/// <summary>Gets the <see cref="BcfEditor.Core.Models.TupleParameterTable"/> object that this row belongs to.</summary>
		/// <value>The <see cref="BcfEditor.Core.Models.TupleParameterTable"/> object that this row belongs to.</value>
		public new TupleParameterTable Table => (TupleParameterTable)base.Table;

		/// <summary>Gets the value in the <see cref="BcfEditor.Core.Models.TupleParameterTable.ColumnTupleParameterId"/> column.</summary>
		/// <value>The value of the <c>TupleParameterId</c> column on this row.</value>
		public Guid TupleParameterId => GetValue(Table.ColumnTupleParameterId);

		/// <summary>Gets or sets the value in the <see cref="BcfEditor.Core.Models.TupleParameterTable.ColumnColumnId"/> column.</summary>
		/// <value>The value of the <c>ColumnId</c> column on this row.</value>
		public Guid ColumnId
		{
			get => GetValue(Table.ColumnColumnId);
			set => SetValue(Table.ColumnColumnId, value);
		}

		/// <summary>Gets or sets the value in the <see cref="BcfEditor.Core.Models.TupleParameterTable.ColumnName"/> column.</summary>
		/// <value>The value of the <c>Name</c> column on this row.</value>
		public string Name
		{
			get => GetValue(Table.ColumnName);
			set => SetValue(Table.ColumnName, value);
		}

		/// <summary>Gets or sets the value in the <see cref="BcfEditor.Core.Models.TupleParameterTable.ColumnIntSequence"/> column.</summary>
		/// <value>The value of the <c>IntSequence</c> column on this row.</value>
		public int IntSequence
		{
			get => GetValue(Table.ColumnIntSequence);
			set => SetValue(Table.ColumnIntSequence, value);
		}

		/// <summary>Gets or sets the value in the <see cref="BcfEditor.Core.Models.TupleParameterTable.ColumnPosition"/> column.</summary>
		/// <value>The value of the <c>Position</c> column on this row.</value>
		public int Position
		{
			get => GetValue(Table.ColumnPosition);
			set => SetValue(Table.ColumnPosition, value);
		}

		/// <summary>Gets or sets the value in the <see cref="BcfEditor.Core.Models.TupleParameterTable.ColumnAccessPathString"/> column.</summary>
		/// <value>The value of the <c>AccessPathString</c> column on this row.</value>
		public string AccessPathString
		{
			get => GetValue(Table.ColumnAccessPathString);
			set => SetValue(Table.ColumnAccessPathString, value);
		}

		/// <summary>Gets or sets the value in the <see cref="BcfEditor.Core.Models.TupleParameterTable.ColumnAccessPathStringMan"/> column.</summary>
		/// <value>The value of the <c>AccessPathStringMan</c> column on this row.</value>
		public string AccessPathStringMan
		{
			get => GetValue(Table.ColumnAccessPathStringMan);
			set => SetValue(Table.ColumnAccessPathStringMan, value);
		}

		/// <summary>Gets the value in the <see cref="BcfEditor.Core.Models.TupleParameterTable.ColumnTupleType"/> column.</summary>
		/// <value>The value of the <c>TupleType</c> column on this row.</value>
		public BcfType TupleType => GetValue(Table.ColumnTupleType);

		/// <summary>Gets the value in the <see cref="BcfEditor.Core.Models.TupleParameterTable.ColumnParameterType"/> column.</summary>
		/// <value>The value of the <c>ParameterType</c> column on this row.</value>
		public BcfType ParameterType => GetValue(Table.ColumnParameterType);

		/// <summary>Gets the value in the <see cref="BcfEditor.Core.Models.TupleParameterTable.ColumnTablePosition"/> column.</summary>
		/// <value>The value of the <c>TablePosition</c> column on this row.</value>
		public int TablePosition => GetValue(Table.ColumnTablePosition);

		/// <summary>Gets the value in the <see cref="BcfEditor.Core.Models.TupleParameterTable.ColumnTableName"/> column.</summary>
		/// <value>The value of the <c>TableName</c> column on this row.</value>
		public string TableName => GetValue(Table.ColumnTableName);

		/// <summary>Gets the value in the <see cref="BcfEditor.Core.Models.TupleParameterTable.ColumnColumnPosition"/> column.</summary>
		/// <value>The value of the <c>ColumnPosition</c> column on this row.</value>
		public int ColumnPosition => GetValue(Table.ColumnColumnPosition);

		/// <summary>Gets the value in the <see cref="BcfEditor.Core.Models.TupleParameterTable.ColumnColumnName"/> column.</summary>
		/// <value>The value of the <c>ColumnName</c> column on this row.</value>
		public string ColumnName => GetValue(Table.ColumnColumnName);

		#region RelationStepsInTupleParameterRelation
		
		/// <summary>Gets the child <see cref="BcfEditor.Core.Models.TupleParameterRelationStepRow"/> rows of the <see cref="BcfEditor.Core.Models.ProjectDataSet.RelationStepsInTupleParameterRelation"/> relation.</summary>
		/// <value>The child <see cref="BcfEditor.Core.Models.TupleParameterRelationStepRow"/> rows of the <see cref="BcfEditor.Core.Models.ProjectDataSet.RelationStepsInTupleParameterRelation"/> relation.</value>
		public BcfChildRelationCell<TupleParameterRelationStepRow> TupleParameterRelationStepRows => (BcfChildRelationCell<TupleParameterRelationStepRow>)GetChildRows(Table.DataSet.RelationStepsInTupleParameterRelation);
		#endregion

		#region ParametersInTupleParametersRelation
		
		/// <summary>Gets the child <see cref="BcfEditor.Core.Models.ParameterRow"/> rows of the <see cref="BcfEditor.Core.Models.ProjectDataSet.ParametersInTupleParametersRelation"/> relation.</summary>
		/// <value>The child <see cref="BcfEditor.Core.Models.ParameterRow"/> rows of the <see cref="BcfEditor.Core.Models.ProjectDataSet.ParametersInTupleParametersRelation"/> relation.</value>
		public BcfChildRelationCell<ParameterRow> ParameterRows => (BcfChildRelationCell<ParameterRow>)GetChildRows(Table.DataSet.ParametersInTupleParametersRelation);
		#endregion

		#region TupleParametersInColumnRelation
		
		/// <summary>Gets or sets the parent <see cref="BcfEditor.Core.Models.ColumnRow"/> row of the <see cref="BcfEditor.Core.Models.ProjectDataSet.TupleParametersInColumnRelation"/> relation.</summary>
		/// <value>The parent <see cref="BcfEditor.Core.Models.ColumnRow"/> row of the <see cref="BcfEditor.Core.Models.ProjectDataSet.TupleParametersInColumnRelation"/> relation.</value>
		public ColumnRow ColumnRow
		{
			// The parent column comes from the TupleParametersInColumnRelation relation. Setting
			// it goes through the relation rather than writing ColumnId directly.
			get => (ColumnRow) GetParentRow(Table.DataSet.TupleParametersInColumnRelation);
			set => SetParentRow(Table.DataSet.TupleParametersInColumnRelation, value);
		}
		#endregion
		/// <summary>
		/// Copies only the id, ColumnId, Name and AccessPathStringMan from the poco. Position,
		/// IntSequence, AccessPathString, the two types and the table and column fields are never
		/// read from the source, so on an existing row they keep their current values.
		/// </summary>
		internal TupleParameterRow UpdateRow([NotNull] ITupleParameterPoco source)
		{
			if (source == null) throw new ArgumentNullException(nameof(source));

			var table = Table;
			// Writes the primary key as well. When called from a load-by-key path the value is
			// unchanged, but calling this with a poco of another id would re-key the row.
			SetValue(table.ColumnTupleParameterId, source.TupleParameterId);
			SetValue(table.ColumnColumnId, source.ColumnId);
			SetValue(table.ColumnName, source.Name);
			SetValue(table.ColumnAccessPathStringMan, source.AccessPathStringMan);

			return this;
		}

		/// <summary>
		/// Creates a fresh poco and fills it through UpdatePoco, so it carries the same four fields
		/// and nothing else.
		/// </summary>
		internal TPoco ToPoco<TPoco>() where TPoco : ITupleParameterPoco, new()
		{
			var target = new TPoco();
			UpdatePoco(target);
			return target;
		}

		/// <summary>
		/// Mirror of UpdateRow. The same four fields go out, so a row saved through this and loaded
		/// back keeps only those; every other column must be rebuilt by the table.
		/// </summary>
		internal TupleParameterRow UpdatePoco([NotNull] ITupleParameterPoco target)
		{
			if (target == null) throw new ArgumentNullException(nameof(target));

			var table = Table;
			target.TupleParameterId = GetValue(table.ColumnTupleParameterId);
			target.ColumnId = GetValue(table.ColumnColumnId);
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
		#endregion

		/// <summary>
		/// Yields this row first, followed by its relation step rows. Parameter rows under this
		/// tuple parameter are not included here; a caller that copies the whole subtree has to add
		/// their own clonable rows.
		/// </summary>
		public IEnumerable<BcfRow> WithClonableChildRows()
		{
			return new BcfRow[] { this }.Concat(TupleParameterRelationStepRows);
		}
		/// <summary>
		/// Steps are ordered by IntSequence, not by their order in the relation, so the path is
		/// rebuilt in sequence order. A new array is built on every read, and an empty array
		/// results when there are no steps.
		/// </summary>
		public AccessPathRelationStep[] RelationSteps => TupleParameterRelationStepRows.OrderBy(s => s.IntSequence).Select(r=>r.ToAccessPathRelationStep()).ToArray();

		/// <summary>
		/// Derived from TupleType on each read, so it follows any change to that column.
		/// </summary>
		public string TupleTypeCode => TupleType.ToCsCodeWithFallback();
	}
}
