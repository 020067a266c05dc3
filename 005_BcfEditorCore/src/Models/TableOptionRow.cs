/*
 * Exposes one table option as typed accessors over the cells of a TableOptionTable, and links it
 * to its two parents, a table row and an option property definition, through relations of the
 * table's data set. Values move between row and POCO in both directions. UpdateRow writes the
 * table id, property id and value code from a source, and UpdatePoco copies those same three back.
 * ToPoco builds a fresh POCO through UpdatePoco. ValueExpression and ValueTypeCode have only
 * getters, so neither direction carries them.
 */
using System;

using BcfEditor.Core.Pocos;
using BcfEditor.Core.Types;

using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.UndoSerialization;

namespace BcfEditor.Core.Models {
	/// <summary>
	/// Row holding one option value of a table, keyed by TableId and TableOptionsPropertyId.
	/// </summary>
	public class TableOptionRow : EditorRowBase {
		/// <summary>
		/// Joins the parent option property's Name with the parent table row's own UI name, giving
		/// text shaped like Property "X" followed by "of" and that table's name.
		/// </summary>
		public override string ToUiName() => $"Property \"{this.TableOptionsPropertyRow.Name}\" of {this.TableRow.ToUiName()}";

		protected internal TableOptionRow(BcfRowBuilder builder) : base(builder) { }

		/// <summary>
		/// The cast assumes the row belongs to a TableOptionTable, and every column accessor below
		/// goes through it.
		/// </summary>
		public new TableOptionTable Table => (TableOptionTable)base.Table;
		public new Guid TableId { get => this.GetValue(this.Table.ColumnTableId); set => this.SetValue(this.Table.ColumnTableId, value); }

		public new Guid TableOptionsPropertyId { get => this.GetValue(this.Table.ColumnTableOptionsPropertyId); set => this.SetValue(this.Table.ColumnTableOptionsPropertyId, value); }

		public new string ValueCode { get => this.GetValue(this.Table.ColumnValueCode); set => this.SetValue(this.Table.ColumnValueCode, value); }

		public new BcfDefaultValueExpression ValueExpression { get => this.GetValue(this.Table.ColumnValueExpression); }

		public new string ValueTypeCode { get => this.GetValue(this.Table.ColumnValueTypeCode); }

		public new TableOptionsPropertyRow TableOptionsPropertyRow { get => (TableOptionsPropertyRow)this.GetParentRow(this.Table.DataSet.TableOptionInTableOptionsPropertyRelation); set => this.SetParentRow(this.Table.DataSet.TableOptionInTableOptionsPropertyRelation, value); }

		public new TableRow TableRow { get => (TableRow)this.GetParentRow(this.Table.DataSet.TableOptionInTableRelation); set => this.SetParentRow(this.Table.DataSet.TableOptionInTableRelation, value); }

		/// <summary>
		/// The null check comes before any SetValue, so a null source throws ArgumentNullException
		/// and leaves the row unchanged.
		/// </summary>
		public TableOptionRow UpdateRow(ITableOptionPoco source) {
			if(source == null) throw new ArgumentNullException("source");
			var @this = this.Table;
			this.SetValue(@this.ColumnTableId, source.TableId);
			this.SetValue(@this.ColumnTableOptionsPropertyId, source.TableOptionsPropertyId);
			this.SetValue(@this.ColumnValueCode, source.ValueCode);

			return this;
		}

		/// <summary>
		/// The new() constraint supplies the empty POCO, and the fields it receives are exactly the
		/// three that UpdatePoco copies.
		/// </summary>
		public new TPoco ToPoco<TPoco>() where TPoco : ITableOptionPoco, new() {
			var result = new TPoco();
			this.UpdatePoco(result);
			return result;
		}

		public TableOptionRow UpdatePoco(ITableOptionPoco target) {
			if(target == null) throw new ArgumentNullException("target");
			var @this = this.Table;
			target.TableId = this.GetValue(@this.ColumnTableId);
			target.TableOptionsPropertyId = this.GetValue(@this.ColumnTableOptionsPropertyId);
			target.ValueCode = this.GetValue(@this.ColumnValueCode);

			return this;
		}
	}
}
