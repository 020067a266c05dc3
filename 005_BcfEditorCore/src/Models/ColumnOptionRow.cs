using System;

using BcfEditor.Core.Pocos;
using BcfEditor.Core.Types;

using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.UndoSerialization;

namespace BcfEditor.Core.Models {
	/// <summary>
	/// Row holding one option value of a column, keyed by ColumnId and ColumnOptionsPropertyId.
	/// </summary>
	public class ColumnOptionRow : EditorRowBase {
		/// <summary>
		/// Needs both parent rows; throws if either relation has no parent set.
		/// </summary>
		public override string ToUiName() => $"Property \"{this.ColumnOptionsPropertyRow.Name}\" of {this.ColumnRow.ToUiName()}";

		protected internal ColumnOptionRow(BcfRowBuilder builder) : base(builder) { }

		public new ColumnOptionTable Table => (ColumnOptionTable)base.Table;
		public new Guid ColumnId { get => this.GetValue(this.Table.ColumnColumnId); set => this.SetValue(this.Table.ColumnColumnId, value); }

		public new Guid ColumnOptionsPropertyId { get => this.GetValue(this.Table.ColumnColumnOptionsPropertyId); set => this.SetValue(this.Table.ColumnColumnOptionsPropertyId, value); }

		public new string ValueCode { get => this.GetValue(this.Table.ColumnValueCode); set => this.SetValue(this.Table.ColumnValueCode, value); }

		/// <summary>
		/// Read-only here because UpdateRow never copies it from the poco; it keeps the value set
		/// when the row was created.
		/// </summary>
		public new BcfDefaultValueExpression ValueExpression { get => this.GetValue(this.Table.ColumnValueExpression); }

		public new string ValueTypeCode { get => this.GetValue(this.Table.ColumnValueTypeCode); }

		public new ColumnOptionsPropertyRow ColumnOptionsPropertyRow { get => (ColumnOptionsPropertyRow)this.GetParentRow(this.Table.DataSet.ColumnOptionInColumnOptionsPropertyRelation); set => this.SetParentRow(this.Table.DataSet.ColumnOptionInColumnOptionsPropertyRelation, value); }

		public new ColumnRow ColumnRow { get => (ColumnRow)this.GetParentRow(this.Table.DataSet.ColumnOptionInColumnRelation); set => this.SetParentRow(this.Table.DataSet.ColumnOptionInColumnRelation, value); }

		/// <summary>
		/// Copies only the key fields and ValueCode; ValueExpression and ValueTypeCode stay
		/// unchanged. Changing the key fields of a row already in the table moves it to another
		/// key.
		/// </summary>
		public ColumnOptionRow UpdateRow(IColumnOptionPoco source) {
			if(source == null) throw new ArgumentNullException("source");
			var @this = this.Table;
			this.SetValue(@this.ColumnColumnId, source.ColumnId);
			this.SetValue(@this.ColumnColumnOptionsPropertyId, source.ColumnOptionsPropertyId);
			this.SetValue(@this.ColumnValueCode, source.ValueCode);

			return this;
		}

		/// <summary>
		/// Creates a fresh poco and fills it through UpdatePoco, so both copy the same three
		/// fields.
		/// </summary>
		public new TPoco ToPoco<TPoco>() where TPoco : IColumnOptionPoco, new() {
			var result = new TPoco();
			this.UpdatePoco(result);
			return result;
		}

		public ColumnOptionRow UpdatePoco(IColumnOptionPoco target) {
			if(target == null) throw new ArgumentNullException("target");
			var @this = this.Table;
			target.ColumnId = this.GetValue(@this.ColumnColumnId);
			target.ColumnOptionsPropertyId = this.GetValue(@this.ColumnColumnOptionsPropertyId);
			target.ValueCode = this.GetValue(@this.ColumnValueCode);

			return this;
		}
	}
}
