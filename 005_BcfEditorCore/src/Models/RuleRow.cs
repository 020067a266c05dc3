/*
 * Row wrapper for a single rule in a project table. Typed properties read and write cells of
 * RuleTable columns, and relation properties navigate to the owning TableRow and to the child
 * parameter and option rows. UpdateRow copies seven values from a validator POCO into the row, and
 * UpdatePoco copies the same seven back, so the two directions match. TaggedColumnNames,
 * TablePosition, TableName and AltFunctionCompiled have no setter and take no part in that
 * exchange. ToString and ToUiName build labels from IndexName.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MelbeBex.BusinessModel;

using BcfEditor.Core.Pocos;
using BcfEditor.Core.Types;

namespace BcfEditor.Core.Models
{
	public class RuleRow : EditorRowBase
	{
		public override string ToString()
		{
			// For example, Key "Max", AltFunction "x > 0" and empty TaggedColumnNames give "[Max]:
			// x > 0 {no tags}". A null tag string counts as empty here.
			return $"[{this.IndexName}]: {AltFunction} {(String.IsNullOrEmpty(TaggedColumnNames) ? "{no tags}" : $"({TaggedColumnNames})")}";
		}

		/// <summary>
		/// Nests the parent table's own UI name, so it needs a parent TableRow to be set.
		/// </summary>
		public override string ToUiName()
		{
			return $"Rule [{this.IndexName}] (Tagging: {TaggedColumnNames}) of {this.TableRow.ToUiName()}";
		}

		/// <summary>
		/// Falls back to Position when Key is null or empty. For example, Position 3 with no key
		/// gives "3".
		/// </summary>
		public string IndexName
		{
			get
			{
				if (!String.IsNullOrEmpty(Key))
				{
					return Key;
				}

				return Position.ToString();
			}
		}

		/// <summary>
		/// Yields this rule first, then its option rows, then for each parameter whatever that
		/// parameter's own WithClonableChildRows returns. Each parent therefore comes before its
		/// children.
		/// </summary>
		public IEnumerable<BcfRow> WithClonableChildRows()
		{
			return new BcfRow[] { this }.Concat(RuleOptionRows).Concat(RuleParameterRows.SelectMany(p => p.WithClonableChildRows()));
		}
		
		/// <summary>
		/// Use the new <see cref="RuleTable.NewRuleRow" /> method for creation.
		/// </summary>
		protected internal RuleRow(BcfRowBuilder builder) : base(builder) { }
		
		new public RuleTable Table
		{
			get { return (RuleTable)base.Table; }
		}
		
		/// <summary>
		/// Read-only here; within this class only UpdateRow writes it, taking the value from the
		/// POCO.
		/// </summary>
		public Guid ValidatorId
		{
			get { return this.GetValue(this.Table.ColumnValidatorId); }
		}

		public Guid TableId
		{
			get { return this.GetValue(this.Table.ColumnTableId); }
			set { this.SetValue(this.Table.ColumnTableId, value); }
		}

		public int IntSequence
		{
			get { return this.GetValue(this.Table.ColumnIntSequence); }
			set { this.SetValue(this.Table.ColumnIntSequence, value); }
		}

		public int Position
		{
			get { return this.GetValue(this.Table.ColumnPosition); }
			set { this.SetValue(this.Table.ColumnPosition, value); }
		}

		public string Summary
		{
			get { return this.GetValue(this.Table.ColumnSummary); }
			set { this.SetValue(this.Table.ColumnSummary, value); }
		}

		public string TaggedColumnNames
		{
			get { return this.GetValue(this.Table.ColumnTaggedColumnNames); }
		}

		public int TablePosition
		{
			get { return this.GetValue(this.Table.ColumnTablePosition); }
		}

		public string TableName
		{
			get { return this.GetValue(this.Table.ColumnTableName); }
		}

		public string AltFunction
		{
			get { return this.GetValue(this.Table.ColumnAltFunction); }
			set { this.SetValue(this.Table.ColumnAltFunction, value); }
		}

		public BcfExpression AltFunctionCompiled
		{
			get { return this.GetValue(this.Table.ColumnAltFunctionCompiled); }
		}

		public BcfAsyncOption AsyncOption
		{
			get { return this.GetValue(this.Table.ColumnAsyncOption); }
			set { this.SetValue(this.Table.ColumnAsyncOption, value); }
		}

		public string Key
		{
			get { return this.GetValue(this.Table.ColumnKey); }
			set { this.SetValue(this.Table.ColumnKey, value); }
		}

		public string RulePropertyName
		{
			get { return this.GetValue(this.Table.ColumnRulePropertyName); }
			set { this.SetValue(this.Table.ColumnRulePropertyName, value); }
		}

		public string RulePropertyNameMan
		{
			get { return this.GetValue(this.Table.ColumnRulePropertyNameMan); }
			set { this.SetValue(this.Table.ColumnRulePropertyNameMan, value); }
		}

		public bool RulePropertyNameAuto
		{
			get { return this.GetValue(this.Table.ColumnRulePropertyNameAuto); }
			set { this.SetValue(this.Table.ColumnRulePropertyNameAuto, value); }
		}

	    public BcfChildRelationCell<RuleParameterRow> RuleParameterRows
	    {
	        // Each access re-reads the relation through the data set. The cast requires the
	        // returned child rows to be a BcfChildRelationCell of parameter rows.
	        get { return (BcfChildRelationCell<RuleParameterRow>)this.GetChildRows(this.Table.DataSet.ValidatorParametersInValidatorRelation); }
	    }

	    public BcfChildRelationCell<RuleOptionRow> RuleOptionRows
	    {
	        get { return (BcfChildRelationCell<RuleOptionRow>)this.GetChildRows(this.Table.DataSet.RuleOptionInRuleRelation); }
	    }

	    /// <summary>
	    /// Setting it re-parents the rule through RulesInTableRelation, next to the separate
	    /// TableId setter.
	    /// </summary>
	    public TableRow TableRow
	    {
	        get { return (TableRow) this.GetParentRow(this.Table.DataSet.RulesInTableRelation); }
	        set { this.SetParentRow(this.Table.DataSet.RulesInTableRelation, value); }
	    }
		
		/// <summary>
		/// Returns the row for chaining. RulePropertyName and RulePropertyNameAuto are not copied
		/// from the POCO.
		/// </summary>
		public RuleRow UpdateRow(IValidatorPoco source)
		{
			if (source == null) throw new ArgumentNullException("source");
			
			var table = this.Table;
			this.SetValue(table.ColumnValidatorId, source.ValidatorId);
				this.SetValue(table.ColumnTableId, source.TableId);
				this.SetValue(table.ColumnSummary, source.Summary);
				this.SetValue(table.ColumnAltFunction, source.AltFunction);
				this.SetValue(table.ColumnAsyncOption, source.AsyncOption);
				this.SetValue(table.ColumnKey, source.Key);
				this.SetValue(table.ColumnRulePropertyNameMan, source.RulePropertyNameMan);

			return this;
		}
		
		/// <summary>
		/// Creates a fresh TPoco and fills it through UpdatePoco. It returns the POCO, whereas
		/// UpdatePoco returns the row.
		/// </summary>
		public TPoco ToPoco<TPoco>() where TPoco : IValidatorPoco, new()
		{
			var target = new TPoco();
			this.UpdatePoco(target);
			return target;
		}
		
		/// <summary>
		/// Writes the same seven fields that UpdateRow reads, so a POCO taken from the row and fed
		/// back into UpdateRow restores those cells.
		/// </summary>
		public RuleRow UpdatePoco(IValidatorPoco target)
		{
			if (target == null) throw new ArgumentNullException("target");
			
			var table = this.Table;
			target.ValidatorId = this.GetValue(table.ColumnValidatorId);
			target.TableId = this.GetValue(table.ColumnTableId);
			target.Summary = this.GetValue(table.ColumnSummary);
			target.AltFunction = this.GetValue(table.ColumnAltFunction);
			target.AsyncOption = this.GetValue(table.ColumnAsyncOption);
			target.Key = this.GetValue(table.ColumnKey);
			target.RulePropertyNameMan = this.GetValue(table.ColumnRulePropertyNameMan);

			return this;
		}
	}
}
