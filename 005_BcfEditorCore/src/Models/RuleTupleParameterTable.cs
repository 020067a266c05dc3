using System;
using System.Collections.Generic;
using System.Linq;
using BcfEditor.Core.Pocos;
using BcfEditor.Core.Types;
using JetBrains.Annotations;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Models
{
	/// <summary>Represents the strongly-typed version of <see cref="BcfTable"/> that contains <see cref="RuleTupleParameterRow"/> rows.</summary>
	/// <remarks>The <see cref="BcfEditor.Core.Models.RuleTupleParameterTable"/> contains the row collection of its base class. The row collection will contain strongly-typed rows of type <see cref="RuleTupleParameterRow"/> only. In addition, the row collection will contain any rows that were added or loaded before the strongly-typed row collection was initialized or any rows added using the <see cref="BcfRowCollection.Add(MelbeBex.BusinessModel.BcfRow)"/> method with any row that was not of type <see cref="RuleTupleParameterRow"/>.</remarks>
	public partial class RuleTupleParameterTable : EditorTableBase<RuleTupleParameterRow, ProjectTableOptions>
	{
		/// <summary>Gets the <see cref="ProjectDataSet"/> object that contains this table.</summary>
		/// <value>The <see cref="ProjectDataSet"/> object that contains this table.</value>
		public new ProjectDataSet DataSet => (ProjectDataSet)base.DataSet;

		/// <summary>Gets the <see cref="BcfColumn"/> object that corresponds to the strongly typed column <c>RuleTupleParameterId</c>.</summary>
		/// <value>The <see cref="BcfColumn"/> object that corresponds to the strongly typed column <c>RuleTupleParameterId</c>.</value>
		public BcfColumn<Guid, ProjectColumnOptions> ColumnRuleTupleParameterId { get; private set; }
		/// <summary>Gets the <see cref="BcfColumn"/> object that corresponds to the strongly typed column <c>RuleId</c>.</summary>
		/// <value>The <see cref="BcfColumn"/> object that corresponds to the strongly typed column <c>RuleId</c>.</value>
		public BcfColumn<Guid, ProjectColumnOptions> ColumnRuleId { get; private set; }
		/// <summary>Gets the <see cref="BcfColumn"/> object that corresponds to the strongly typed column <c>Name</c>.</summary>
		/// <value>The <see cref="BcfColumn"/> object that corresponds to the strongly typed column <c>Name</c>.</value>
		public BcfColumn<string, ProjectColumnOptions> ColumnName { get; private set; }
		/// <summary>Gets the <see cref="BcfColumn"/> object that corresponds to the strongly typed column <c>IntSequence</c>.</summary>
		/// <value>The <see cref="BcfColumn"/> object that corresponds to the strongly typed column <c>IntSequence</c>.</value>
		public BcfColumn<int, ProjectColumnOptions> ColumnIntSequence { get; private set; }
		/// <summary>Gets the <see cref="BcfColumn"/> object that corresponds to the strongly typed column <c>Position</c>.</summary>
		/// <value>The <see cref="BcfColumn"/> object that corresponds to the strongly typed column <c>Position</c>.</value>
		public BcfColumn<int, ProjectColumnOptions> ColumnPosition { get; private set; }
		/// <summary>Gets the <see cref="BcfColumn"/> object that corresponds to the strongly typed column <c>AccessPathString</c>.</summary>
		/// <value>The <see cref="BcfColumn"/> object that corresponds to the strongly typed column <c>AccessPathString</c>.</value>
		public BcfColumn<string, ProjectColumnOptions> ColumnAccessPathString { get; private set; }
		/// <summary>Gets the <see cref="BcfColumn"/> object that corresponds to the strongly typed column <c>AccessPathStringMan</c>.</summary>
		/// <value>The <see cref="BcfColumn"/> object that corresponds to the strongly typed column <c>AccessPathStringMan</c>.</value>
		public BcfColumn<string, ProjectColumnOptions> ColumnAccessPathStringMan { get; private set; }
		/// <summary>Gets the <see cref="BcfColumn"/> object that corresponds to the strongly typed column <c>TupleType</c>.</summary>
		/// <value>The <see cref="BcfColumn"/> object that corresponds to the strongly typed column <c>TupleType</c>.</value>
		public BcfColumn<BcfType, ProjectColumnOptions> ColumnTupleType { get; private set; }
		/// <summary>Gets the <see cref="BcfColumn"/> object that corresponds to the strongly typed column <c>ParameterType</c>.</summary>
		/// <value>The <see cref="BcfColumn"/> object that corresponds to the strongly typed column <c>ParameterType</c>.</value>
		public BcfColumn<BcfType, ProjectColumnOptions> ColumnParameterType { get; private set; }
		/// <summary>Gets the <see cref="BcfColumn"/> object that corresponds to the strongly typed column <c>TablePosition</c>.</summary>
		/// <value>The <see cref="BcfColumn"/> object that corresponds to the strongly typed column <c>TablePosition</c>.</value>
		public BcfColumn<int, ProjectColumnOptions> ColumnTablePosition { get; private set; }
		/// <summary>Gets the <see cref="BcfColumn"/> object that corresponds to the strongly typed column <c>TableName</c>.</summary>
		/// <value>The <see cref="BcfColumn"/> object that corresponds to the strongly typed column <c>TableName</c>.</value>
		public BcfColumn<string, ProjectColumnOptions> ColumnTableName { get; private set; }
		/// <summary>Gets the <see cref="BcfColumn"/> object that corresponds to the strongly typed column <c>ValidatorPosition</c>.</summary>
		/// <value>The <see cref="BcfColumn"/> object that corresponds to the strongly typed column <c>ValidatorPosition</c>.</value>
		public BcfColumn<int, ProjectColumnOptions> ColumnValidatorPosition { get; private set; }
		/// <summary>Gets the <see cref="BcfColumn"/> object that corresponds to the strongly typed column <c>ValidatorName</c>.</summary>
		/// <value>The <see cref="BcfColumn"/> object that corresponds to the strongly typed column <c>ValidatorName</c>.</value>
		public BcfColumn<string, ProjectColumnOptions> ColumnValidatorName { get; private set; }

		/// <summary>
		/// Binds each typed column property to the schema column of the same name. The cast throws
		/// if a schema column's type differs from the property's, so these names and types must
		/// stay in step with the table definition.
		/// </summary>
		internal void InitializeSchemaProperties()
		{
			ColumnRuleTupleParameterId	= (BcfColumn<Guid, ProjectColumnOptions>)Columns["RuleTupleParameterId"];
			ColumnRuleId				= (BcfColumn<Guid, ProjectColumnOptions>)Columns["RuleId"];
			ColumnName					= (BcfColumn<string, ProjectColumnOptions>)Columns["Name"];
			ColumnIntSequence			= (BcfColumn<int, ProjectColumnOptions>)Columns["IntSequence"];
			ColumnPosition				= (BcfColumn<int, ProjectColumnOptions>)Columns["Position"];
			ColumnAccessPathString		= (BcfColumn<string, ProjectColumnOptions>)Columns["AccessPathString"];
			ColumnAccessPathStringMan	= (BcfColumn<string, ProjectColumnOptions>)Columns["AccessPathStringMan"];
			ColumnTupleType				= (BcfColumn<BcfType, ProjectColumnOptions>)Columns["TupleType"];
			ColumnParameterType			= (BcfColumn<BcfType, ProjectColumnOptions>)Columns["ParameterType"];
			ColumnTablePosition			= (BcfColumn<int, ProjectColumnOptions>)Columns["TablePosition"];
			ColumnTableName				= (BcfColumn<string, ProjectColumnOptions>)Columns["TableName"];
			ColumnValidatorPosition		= (BcfColumn<int, ProjectColumnOptions>)Columns["ValidatorPosition"];
			ColumnValidatorName			= (BcfColumn<string, ProjectColumnOptions>)Columns["ValidatorName"];
		}

		/// <exclude />
		[UsedImplicitly]
		protected internal RuleTupleParameterTable(BcfTableBuilder builder) : base(builder) {}

		/// <inheritdoc/>
		protected override RuleTupleParameterRow CreateRow(BcfRowBuilder builder) { return new RuleTupleParameterRow(builder); }

		/// <summary>Finds a row by its primary key value.</summary>
		/// <param name="ruleTupleParameterId">The value of the <c>RuleTupleParameterId</c> column in the row being sought.</param>
		/// <returns>The row with the specified primary key value. If no row with the specified primary key value is currently in the table, the method returns <see langword="null"/>.</returns>
		public RuleTupleParameterRow FindByPrimaryKey(Guid ruleTupleParameterId)
		{
			// Returns null when no row has this key; Load relies on that to decide between update
			// and insert.
			return (RuleTupleParameterRow)PrimaryKey.Find(ruleTupleParameterId);
		}

		/// <summary>
		/// Upsert by primary key. An existing row is updated in place from the poco's four fields
		/// and keeps its other values. A missing row is created through AddNewRow, which also fills
		/// the columns the poco does not carry.
		/// </summary>
		internal RuleTupleParameterRow Load([NotNull] IRuleTupleParameterPoco source)
		{
			if (source == null) throw new ArgumentNullException(nameof(source));

			var row = FindByPrimaryKey(source.RuleTupleParameterId);
			if (row == null)
			{
				return AddNewRow(source);
			}

			row.UpdateRow(source);
			return row;
		}
		internal RuleTupleParameterRow AddNewRow([NotNull] IRuleTupleParameterPoco source)
		{
			if (source == null) throw new ArgumentNullException(nameof(source));

			// The row is created detached. All cells are filled before AddToTable, so the table
			// never holds a half-initialised row.
			var row = CreateNewRow(false);
			// Only the columns that UpdateRow does not write get sequence or default values. The
			// id, RuleId, Name and AccessPathStringMan are left for the poco.
			row.Cells[ColumnIntSequence].SetNextFromSequenceOrDefaultValue();
			row.Cells[ColumnPosition].SetNextFromSequenceOrDefaultValue();
			row.Cells[ColumnAccessPathString].SetNextFromSequenceOrDefaultValue();
			row.Cells[ColumnTupleType].SetNextFromSequenceOrDefaultValue();
			row.Cells[ColumnParameterType].SetNextFromSequenceOrDefaultValue();
			row.Cells[ColumnTablePosition].SetNextFromSequenceOrDefaultValue();
			row.Cells[ColumnTableName].SetNextFromSequenceOrDefaultValue();
			row.Cells[ColumnValidatorPosition].SetNextFromSequenceOrDefaultValue();
			row.Cells[ColumnValidatorName].SetNextFromSequenceOrDefaultValue();
			// Runs after the defaults, so any poco value takes precedence over them.
			row.UpdateRow(source);
			// Added last, once every cell has a value.
			row.AddToTable();
			return row;
		}
		/// <inheritdoc />
		public override IEnumerable<RuleTupleParameterRow> GetRowsOrdered() => 
			this
				.OrderBy(row => row.RuleRow.TableRow.Position)
				.ThenBy(row => row.RuleRow.Position)
				.ThenBy(row => row.Position);

		/// <inheritdoc />
		public IEnumerable<RuleTupleParameterRow> CloneRows(IEnumerable<RuleTupleParameterRow> rows)
		{
			// The source list is materialised before cloning starts, so rows added by the clone
			// are not picked up while iterating. Per tuple parameter the list holds the row, its
			// relation steps, and then each parameter row with its own clonable children.
			return Util.CloneRows<RuleTupleParameterRow>(new List<BcfRow>(rows.SelectMany(t => t.WithClonableChildRows().Concat(t.ParameterRows.SelectMany(p=>p.WithClonableChildRows())))), DataSet, (e) =>
			{
				// For each cloned row the Name value is replaced by one generated from the current
				// name against the rule's existing tuple parameters, so the copy gets a fresh name
				// under the same rule.
				e.Value["Name"] = Util.GenerateNewName(e.Key.RuleRow.RuleTupleParameterRows, e.Key.Name, "Name");
			});
		}
	}
}
