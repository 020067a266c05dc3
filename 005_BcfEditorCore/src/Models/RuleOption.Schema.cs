/*
 * Gives typed access to a row of the rule option table: the rule id, the options-property id, the
 * value code and the two parent rows these ids point at. UpdateRow writes an IRuleOptionPoco's
 * three fields into the row, and UpdatePoco reads the same three back out. A round trip therefore
 * keeps those fields and nothing else.
 */
using System;

using BcfEditor.Core.Pocos;
using BcfEditor.Core.Types;

using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.UndoSerialization;

namespace BcfEditor.Core.Models {
	public class RuleOptionRow : EditorRowBase {
		/// <summary>
		/// Needs both the options property and the rule parent; with the name "Limit" the text
		/// reads Property "Limit" of followed by the rule's UI name.
		/// </summary>
		public override string ToUiName() => $"Property \"{this.RuleOptionsPropertyRow.Name}\" of {this.RuleRow.ToUiName()}";

		protected internal RuleOptionRow(BcfRowBuilder builder) : base(builder) { }

		public new RuleOptionTable Table => (RuleOptionTable)base.Table;
		public new Guid RuleId { get => this.GetValue(this.Table.ColumnRuleId); set => this.SetValue(this.Table.ColumnRuleId, value); }

		public new Guid RuleOptionsPropertyId { get => this.GetValue(this.Table.ColumnRuleOptionsPropertyId); set => this.SetValue(this.Table.ColumnRuleOptionsPropertyId, value); }

		public new string ValueCode { get => this.GetValue(this.Table.ColumnValueCode); set => this.SetValue(this.Table.ColumnValueCode, value); }

		/// <summary>
		/// Read-only here: the row's own methods never set values for these two columns.
		/// </summary>
		public new BcfDefaultValueExpression ValueExpression { get => this.GetValue(this.Table.ColumnValueExpression); }

		public new string ValueTypeCode { get => this.GetValue(this.Table.ColumnValueTypeCode); }

		public new RuleOptionsPropertyRow RuleOptionsPropertyRow { get => (RuleOptionsPropertyRow)this.GetParentRow(this.Table.DataSet.RuleOptionInRuleOptionsPropertyRelation); set => this.SetParentRow(this.Table.DataSet.RuleOptionInRuleOptionsPropertyRelation, value); }

		public new RuleRow RuleRow { get => (RuleRow)this.GetParentRow(this.Table.DataSet.RuleOptionInRuleRelation); set => this.SetParentRow(this.Table.DataSet.RuleOptionInRuleRelation, value); }

		public RuleOptionRow UpdateRow(IRuleOptionPoco source) {
			if(source == null) throw new ArgumentNullException("source");
			var @this = this.Table;
			this.SetValue(@this.ColumnRuleId, source.RuleId);
			this.SetValue(@this.ColumnRuleOptionsPropertyId, source.RuleOptionsPropertyId);
			this.SetValue(@this.ColumnValueCode, source.ValueCode);

			return this;
		}

		/// <summary>
		/// TPoco needs a public parameterless constructor, and the new instance is filled by
		/// UpdatePoco before it is returned.
		/// </summary>
		public new TPoco ToPoco<TPoco>() where TPoco : IRuleOptionPoco, new() {
			var result = new TPoco();
			this.UpdatePoco(result);
			return result;
		}

		public RuleOptionRow UpdatePoco(IRuleOptionPoco target) {
			if(target == null) throw new ArgumentNullException("target");
			var @this = this.Table;
			target.RuleId = this.GetValue(@this.ColumnRuleId);
			target.RuleOptionsPropertyId = this.GetValue(@this.ColumnRuleOptionsPropertyId);
			target.ValueCode = this.GetValue(@this.ColumnValueCode);

			return this;
		}
	}
}
