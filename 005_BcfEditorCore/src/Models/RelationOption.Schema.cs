/*
 * Maps one row of the relation option table to typed properties. Each row links a relation to an
 * options property and holds the option's value code. Values move between the row and
 * IRelationOptionPoco objects through UpdateRow and UpdatePoco, which copy the same three fields:
 * relation id, options-property id and value code.
 */
using System;

using BcfEditor.Core.Pocos;
using BcfEditor.Core.Types;

using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.UndoSerialization;

namespace BcfEditor.Core.Models {
	public class RelationOptionRow : EditorRowBase {
		/// <summary>
		/// Builds the label from both parent rows, for example Property "Color" of followed by the
		/// relation's own UI name.
		/// </summary>
		public override string ToUiName() => $"Property \"{this.RelationOptionsPropertyRow.Name}\" of {this.RelationRow.ToUiName()}";

		protected internal RelationOptionRow(BcfRowBuilder builder) : base(builder) { }

		public new RelationOptionTable Table => (RelationOptionTable)base.Table;
		public new Guid RelationId { get => this.GetValue(this.Table.ColumnRelationId); set => this.SetValue(this.Table.ColumnRelationId, value); }

		public new Guid RelationOptionsPropertyId { get => this.GetValue(this.Table.ColumnRelationOptionsPropertyId); set => this.SetValue(this.Table.ColumnRelationOptionsPropertyId, value); }

		public new string ValueCode { get => this.GetValue(this.Table.ColumnValueCode); set => this.SetValue(this.Table.ColumnValueCode, value); }

		/// <summary>
		/// ValueExpression and ValueTypeCode have getters only here, and neither UpdateRow nor
		/// UpdatePoco touches them.
		/// </summary>
		public new BcfDefaultValueExpression ValueExpression { get => this.GetValue(this.Table.ColumnValueExpression); }

		public new string ValueTypeCode { get => this.GetValue(this.Table.ColumnValueTypeCode); }

		public new RelationOptionsPropertyRow RelationOptionsPropertyRow { get => (RelationOptionsPropertyRow)this.GetParentRow(this.Table.DataSet.RelationOptionInRelationOptionsPropertyRelation); set => this.SetParentRow(this.Table.DataSet.RelationOptionInRelationOptionsPropertyRelation, value); }

		public new RelationRow RelationRow { get => (RelationRow)this.GetParentRow(this.Table.DataSet.RelationOptionInRelationRelation); set => this.SetParentRow(this.Table.DataSet.RelationOptionInRelationRelation, value); }

		/// <summary>
		/// Returns the same row so calls can be chained.
		/// </summary>
		public RelationOptionRow UpdateRow(IRelationOptionPoco source) {
			if(source == null) throw new ArgumentNullException("source");
			var @this = this.Table;
			this.SetValue(@this.ColumnRelationId, source.RelationId);
			this.SetValue(@this.ColumnRelationOptionsPropertyId, source.RelationOptionsPropertyId);
			this.SetValue(@this.ColumnValueCode, source.ValueCode);

			return this;
		}

		/// <summary>
		/// Creates an empty TPoco with its parameterless constructor and fills it through
		/// UpdatePoco.
		/// </summary>
		public new TPoco ToPoco<TPoco>() where TPoco : IRelationOptionPoco, new() {
			var result = new TPoco();
			this.UpdatePoco(result);
			return result;
		}

		public RelationOptionRow UpdatePoco(IRelationOptionPoco target) {
			if(target == null) throw new ArgumentNullException("target");
			var @this = this.Table;
			target.RelationId = this.GetValue(@this.ColumnRelationId);
			target.RelationOptionsPropertyId = this.GetValue(@this.ColumnRelationOptionsPropertyId);
			target.ValueCode = this.GetValue(@this.ColumnValueCode);

			return this;
		}
	}
}
