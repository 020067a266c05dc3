/*
 * Wraps one row of the relation table in the editor's data model. Each column is exposed as a
 * typed property that reads and writes through the base row's GetValue and SetValue, using the
 * column objects held by the owning RelationTable. Navigation properties reach the two linked
 * table rows, the owning data set row, and the child collections of relation columns, options and
 * parameter relation steps, all through relations defined on the table's DataSet. UpdateRow and
 * UpdatePoco copy a fixed set of 24 columns between the row and an IRelationPoco, one in each
 * direction. ToPoco builds a fresh poco by running UpdatePoco on it.
 */
using System.Linq;
using MelbeBex.BusinessModel;
using BcfEditor.Core.Pocos;

namespace BcfEditor.Core.Models
{
	public class RelationRow : EditorRowBase
	{
		/// <summary>
		/// Builds the label shown for this row, for example Name "Orders" gives Relation "Orders"
		/// with the quotes kept; a null Name is formatted as an empty string, giving Relation "".
		/// </summary>
		public override string ToUiName()
		{
			return string.Format("Relation \"{0}\"", this.Name);
		}

		/// <summary>
		/// Yields this row first, then every RelationOptionRow, then every RelationColumnRow; a
		/// relation with 2 options and 3 columns gives 6 rows in that order. Parameter relation
		/// step rows and validator step rows are not part of the sequence. The two child cells are
		/// fetched when the method is called, while their items are read only as the result is
		/// enumerated.
		/// </summary>
		public System.Collections.Generic.IEnumerable<BcfRow> WithClonableChildRows()
		{
			return new BcfRow[] { this }.AsEnumerable().Concat(this.RelationOptionRows).Concat(this.RelationColumnRows);
		}

		/// <summary>
		/// Rows are built from a BcfRowBuilder, and protected internal limits direct construction
		/// to this assembly and derived types.
		/// </summary>
		protected internal RelationRow(BcfRowBuilder builder) : base(builder) {}

		/// <summary>
		/// Hides the base Table with the typed RelationTable so the column objects below can be
		/// reached; the cast throws InvalidCastException if the row belongs to a table of another
		/// type.
		/// </summary>
		public new RelationTable Table
		{
			get { return (RelationTable)base.Table; }
		}

		/// <summary>
		/// Read-only on the row; the only write to this column in this class is in UpdateRow, which
		/// takes the id from a poco.
		/// </summary>
		public System.Guid RelationId
		{
			get { return this.GetValue<System.Guid>(Table.ColumnRelationId); }
		}

		public System.Guid DataSetId
		{
			get { return this.GetValue<System.Guid>(Table.ColumnDataSetId); }
			set { this.SetValue(Table.ColumnDataSetId, value); }
		}

		public System.String Name
		{
			get { return this.GetValue<System.String>(Table.ColumnName); }
			set { this.SetValue(Table.ColumnName, value); }
		}

		/// <summary>
		/// Nullable, so a relation row can hold no parent table id; ChildTableId below follows the
		/// same rule.
		/// </summary>
		public System.Guid? ParentTableId
		{
			get { return this.GetValue<System.Guid?>(Table.ColumnParentTableId); }
			set { this.SetValue(Table.ColumnParentTableId, value); }
		}

		public System.Guid? ChildTableId
		{
			get { return this.GetValue<System.Guid?>(Table.ColumnChildTableId); }
			set { this.SetValue(Table.ColumnChildTableId, value); }
		}

		/// <summary>
		/// IntSequence and Position are not copied by UpdateRow or UpdatePoco, so they never reach
		/// a poco and are never overwritten from one.
		/// </summary>
		public System.Int32 IntSequence
		{
			get { return this.GetValue<System.Int32>(Table.ColumnIntSequence); }
			set { this.SetValue(Table.ColumnIntSequence, value); }
		}

		public System.Int32 Position
		{
			get { return this.GetValue<System.Int32>(Table.ColumnPosition); }
			set { this.SetValue(Table.ColumnPosition, value); }
		}

		public BcfRelationRule DeleteRule
		{
			get { return this.GetValue<BcfRelationRule>(Table.ColumnDeleteRule); }
			set { this.SetValue(Table.ColumnDeleteRule, value); }
		}

		public BcfRelationRule UpdateRule
		{
			get { return this.GetValue<BcfRelationRule>(Table.ColumnUpdateRule); }
			set { this.SetValue(Table.ColumnUpdateRule, value); }
		}

		public System.String Summary
		{
			get { return this.GetValue<System.String>(Table.ColumnSummary); }
			set { this.SetValue(Table.ColumnSummary, value); }
		}

		/// <summary>
		/// ParentTableName and ChildTableName are likewise left out of the poco copy in both
		/// directions.
		/// </summary>
		public System.String ParentTableName
		{
			get { return this.GetValue<System.String>(Table.ColumnParentTableName); }
			set { this.SetValue(Table.ColumnParentTableName, value); }
		}

		public System.String ChildTableName
		{
			get { return this.GetValue<System.String>(Table.ColumnChildTableName); }
			set { this.SetValue(Table.ColumnChildTableName, value); }
		}

		/// <summary>
		/// Each generated member name is spread over three columns: the plain name, a Man variant
		/// and an IsDefault flag. UpdateRow and UpdatePoco copy only the Man variant and leave the
		/// plain name and the flag untouched. The same pattern repeats below for the AddChildRows,
		/// ParentRow, Relation, ParentRowView and ChildView names.
		/// </summary>
		public System.String GetChildRowsMethodName
		{
			get { return this.GetValue<System.String>(Table.ColumnGetChildRowsMethodName); }
			set { this.SetValue(Table.ColumnGetChildRowsMethodName, value); }
		}

		public System.String GetChildRowsMethodNameMan
		{
			get { return this.GetValue<System.String>(Table.ColumnGetChildRowsMethodNameMan); }
			set { this.SetValue(Table.ColumnGetChildRowsMethodNameMan, value); }
		}

		public System.Boolean GetChildRowsMethodNameIsDefault
		{
			get { return this.GetValue<System.Boolean>(Table.ColumnGetChildRowsMethodNameIsDefault); }
			set { this.SetValue(Table.ColumnGetChildRowsMethodNameIsDefault, value); }
		}

		public Modifier ChildRowsPropertyModifier
		{
			get { return this.GetValue<Modifier>(Table.ColumnChildRowsPropertyModifier); }
			set { this.SetValue(Table.ColumnChildRowsPropertyModifier, value); }
		}

		public System.String AddChildRowsMethodName
		{
			get { return this.GetValue<System.String>(Table.ColumnAddChildRowsMethodName); }
			set { this.SetValue(Table.ColumnAddChildRowsMethodName, value); }
		}

		public System.String AddChildRowsMethodNameMan
		{
			get { return this.GetValue<System.String>(Table.ColumnAddChildRowsMethodNameMan); }
			set { this.SetValue(Table.ColumnAddChildRowsMethodNameMan, value); }
		}

		public System.Boolean AddChildRowsMethodNameIsDefault
		{
			get { return this.GetValue<System.Boolean>(Table.ColumnAddChildRowsMethodNameIsDefault); }
			set { this.SetValue(Table.ColumnAddChildRowsMethodNameIsDefault, value); }
		}

		public Modifier AddChildRowsMethodModifier
		{
			get { return this.GetValue<Modifier>(Table.ColumnAddChildRowsMethodModifier); }
			set { this.SetValue(Table.ColumnAddChildRowsMethodModifier, value); }
		}

		public System.String ParentRowPropertyName
		{
			get { return this.GetValue<System.String>(Table.ColumnParentRowPropertyName); }
			set { this.SetValue(Table.ColumnParentRowPropertyName, value); }
		}

		public System.String ParentRowPropertyNameMan
		{
			get { return this.GetValue<System.String>(Table.ColumnParentRowPropertyNameMan); }
			set { this.SetValue(Table.ColumnParentRowPropertyNameMan, value); }
		}

		public System.Boolean ParentRowPropertyNameIsDefault
		{
			get { return this.GetValue<System.Boolean>(Table.ColumnParentRowPropertyNameIsDefault); }
			set { this.SetValue(Table.ColumnParentRowPropertyNameIsDefault, value); }
		}

		public Modifier ParentRowPropertyModifier
		{
			get { return this.GetValue<Modifier>(Table.ColumnParentRowPropertyModifier); }
			set { this.SetValue(Table.ColumnParentRowPropertyModifier, value); }
		}

		public System.String RelationPropertyName
		{
			get { return this.GetValue<System.String>(Table.ColumnRelationPropertyName); }
			set { this.SetValue(Table.ColumnRelationPropertyName, value); }
		}

		public System.String RelationPropertyNameMan
		{
			get { return this.GetValue<System.String>(Table.ColumnRelationPropertyNameMan); }
			set { this.SetValue(Table.ColumnRelationPropertyNameMan, value); }
		}

		public System.Boolean RelationPropertyNameIsDefault
		{
			get { return this.GetValue<System.Boolean>(Table.ColumnRelationPropertyNameIsDefault); }
			set { this.SetValue(Table.ColumnRelationPropertyNameIsDefault, value); }
		}

		public System.String ParentRowViewPropertyName
		{
			get { return this.GetValue<System.String>(Table.ColumnParentRowViewPropertyName); }
			set { this.SetValue(Table.ColumnParentRowViewPropertyName, value); }
		}

		public System.String ParentRowViewPropertyNameMan
		{
			get { return this.GetValue<System.String>(Table.ColumnParentRowViewPropertyNameMan); }
			set { this.SetValue(Table.ColumnParentRowViewPropertyNameMan, value); }
		}

		public System.Boolean ParentRowViewPropertyNameIsDefault
		{
			get { return this.GetValue<System.Boolean>(Table.ColumnParentRowViewPropertyNameIsDefault); }
			set { this.SetValue(Table.ColumnParentRowViewPropertyNameIsDefault, value); }
		}

		/// <summary>
		/// AddParentRowViewProperty and ManageParentRowViewProperty read and write their own
		/// columns, which are different column objects from ColumnAddParentRowViewPropertyMan and
		/// ColumnManageParentRowViewPropertyMan, the ones UpdateRow and UpdatePoco copy.
		/// </summary>
		public System.Boolean AddParentRowViewProperty
		{
			get { return this.GetValue<System.Boolean>(Table.ColumnAddParentRowViewProperty); }
			set { this.SetValue(Table.ColumnAddParentRowViewProperty, value); }
		}

		public System.Boolean AddParentRowViewPropertyMan
		{
			get { return this.GetValue<System.Boolean>(Table.ColumnAddParentRowViewPropertyMan); }
			set { this.SetValue(Table.ColumnAddParentRowViewPropertyMan, value); }
		}

		public System.Boolean ManageParentRowViewProperty
		{
			get { return this.GetValue<System.Boolean>(Table.ColumnManageParentRowViewProperty); }
			set { this.SetValue(Table.ColumnManageParentRowViewProperty, value); }
		}

		public System.String ChildViewPropertyName
		{
			get { return this.GetValue<System.String>(Table.ColumnChildViewPropertyName); }
			set { this.SetValue(Table.ColumnChildViewPropertyName, value); }
		}

		public System.String ChildViewPropertyNameMan
		{
			get { return this.GetValue<System.String>(Table.ColumnChildViewPropertyNameMan); }
			set { this.SetValue(Table.ColumnChildViewPropertyNameMan, value); }
		}

		public System.Boolean ChildViewPropertyNameIsDefault
		{
			get { return this.GetValue<System.Boolean>(Table.ColumnChildViewPropertyNameIsDefault); }
			set { this.SetValue(Table.ColumnChildViewPropertyNameIsDefault, value); }
		}

		/// <summary>
		/// As with the parent row view, these two properties use columns other than the Man columns
		/// that UpdateRow and UpdatePoco copy.
		/// </summary>
		public System.Boolean AddChildViewProperty
		{
			get { return this.GetValue<System.Boolean>(Table.ColumnAddChildViewProperty); }
			set { this.SetValue(Table.ColumnAddChildViewProperty, value); }
		}

		public System.Boolean AddChildViewPropertyMan
		{
			get { return this.GetValue<System.Boolean>(Table.ColumnAddChildViewPropertyMan); }
			set { this.SetValue(Table.ColumnAddChildViewPropertyMan, value); }
		}

		public System.Boolean ManageChildViewProperty
		{
			get { return this.GetValue<System.Boolean>(Table.ColumnManageChildViewProperty); }
			set { this.SetValue(Table.ColumnManageChildViewProperty, value); }
		}

		/// <summary>
		/// Read-only: neither typing flag has a setter here, and neither is copied to or from a
		/// poco.
		/// </summary>
		public System.Boolean ParentTableTyping
		{
			get { return this.GetValue<System.Boolean>(Table.ColumnParentTableTyping); }
		}

		public System.Boolean ChildTableTyping
		{
			get { return this.GetValue<System.Boolean>(Table.ColumnChildTableTyping); }
		}

		/// <summary>
		/// This flag and the two child end bounds below are all part of the poco copy in both
		/// directions.
		/// </summary>
		public System.Boolean HasParentEndNotNullConstraint
		{
			get { return this.GetValue<System.Boolean>(Table.ColumnHasParentEndNotNullConstraint); }
			set { this.SetValue(Table.ColumnHasParentEndNotNullConstraint, value); }
		}

		/// <summary>
		/// Null means no maximum is stored for the child end; ChildEndMinConstraint below follows
		/// the same rule.
		/// </summary>
		public System.Int32? ChildEndMaxConstraint
		{
			get { return this.GetValue<System.Int32?>(Table.ColumnChildEndMaxConstraint); }
			set { this.SetValue(Table.ColumnChildEndMaxConstraint, value); }
		}

		public System.Int32? ChildEndMinConstraint
		{
			get { return this.GetValue<System.Int32?>(Table.ColumnChildEndMinConstraint); }
			set { this.SetValue(Table.ColumnChildEndMinConstraint, value); }
		}

		/// <summary>
		/// Each child collection is fetched through a relation on the table's DataSet and cast to
		/// the typed cell; the cast throws InvalidCastException if GetChildRows returns a cell of
		/// another element type.
		/// </summary>
		public BcfChildRelationCell<RelationColumnRow> RelationColumnRows
		{
			get { return (BcfChildRelationCell<RelationColumnRow>)this.GetChildRows(Table.DataSet.RelationColumnsInRelationRelation); }
		}

		public BcfChildRelationCell<ParameterRelationStepRow> ParameterRelationStepRows
		{
			get { return (BcfChildRelationCell<ParameterRelationStepRow>)this.GetChildRows(Table.DataSet.ParameterRelationStepsInRelationRelation); }
		}

		public BcfChildRelationCell<ValidatorParameterRelationStepRow> RuleParameterRelationStepRows
		{
			get { return (BcfChildRelationCell<ValidatorParameterRelationStepRow>)this.GetChildRows(Table.DataSet.ValidatorParameterRelationStepsInRelationRelation); }
		}

		public BcfChildRelationCell<RelationOptionRow> RelationOptionRows
		{
			get { return (BcfChildRelationCell<RelationOptionRow>)this.GetChildRows(Table.DataSet.RelationOptionInRelationRelation); }
		}

		/// <summary>
		/// The relation row hangs under its parent table through that table's ChildRelations
		/// relation, which is why ParentTableRow uses ChildRelationsInTableRelation and
		/// ChildTableRow below uses ParentRelationsInTableRelation.
		/// </summary>
		public TableRow ParentTableRow
		{
			get { return (TableRow)this.GetParentRow(Table.DataSet.ChildRelationsInTableRelation); }
			set { this.SetParentRow(Table.DataSet.ChildRelationsInTableRelation, value); }
		}

		public TableRow ChildTableRow
		{
			get { return (TableRow)this.GetParentRow(Table.DataSet.ParentRelationsInTableRelation); }
			set { this.SetParentRow(Table.DataSet.ParentRelationsInTableRelation, value); }
		}

		/// <summary>
		/// DataSetId has its own setter above, and this class does not tie that column to the
		/// parent row set here.
		/// </summary>
		public DataSetRow DataSetRow
		{
			get { return (DataSetRow)this.GetParentRow(Table.DataSet.RelationsInDataSetRelation); }
			set { this.SetParentRow(Table.DataSet.RelationsInDataSetRelation, value); }
		}

		/// <summary>
		/// Copies 24 values from the poco into this row, column by column, and returns the row so
		/// calls can be chained. A null source throws ArgumentNullException before any column
		/// changes. An exception from a later SetValue leaves the earlier columns already written,
		/// as nothing here rolls them back.
		/// </summary>
		public RelationRow UpdateRow(IRelationPoco source)
		{
			if (source == null) throw new System.ArgumentNullException("source");

			// Reads Table once, so the cast in the Table getter is not repeated for every SetValue
			// below.
			var table = this.Table;

			// RelationId has no setter on the row, so this is how a poco's id reaches it.
			this.SetValue(table.ColumnRelationId, source.RelationId);
			this.SetValue(table.ColumnDataSetId, source.DataSetId);
			this.SetValue(table.ColumnName, source.Name);
			this.SetValue(table.ColumnParentTableId, source.ParentTableId);
			this.SetValue(table.ColumnChildTableId, source.ChildTableId);
			this.SetValue(table.ColumnDeleteRule, source.DeleteRule);
			this.SetValue(table.ColumnUpdateRule, source.UpdateRule);
			this.SetValue(table.ColumnSummary, source.Summary);
			this.SetValue(table.ColumnGetChildRowsMethodNameMan, source.GetChildRowsMethodNameMan);
			this.SetValue(table.ColumnChildRowsPropertyModifier, source.ChildRowsPropertyModifier);
			this.SetValue(table.ColumnAddChildRowsMethodNameMan, source.AddChildRowsMethodNameMan);
			this.SetValue(table.ColumnAddChildRowsMethodModifier, source.AddChildRowsMethodModifier);
			this.SetValue(table.ColumnParentRowPropertyNameMan, source.ParentRowPropertyNameMan);
			this.SetValue(table.ColumnParentRowPropertyModifier, source.ParentRowPropertyModifier);
			this.SetValue(table.ColumnRelationPropertyNameMan, source.RelationPropertyNameMan);
			this.SetValue(table.ColumnParentRowViewPropertyNameMan, source.ParentRowViewPropertyNameMan);
			this.SetValue(table.ColumnAddParentRowViewPropertyMan, source.AddParentRowViewPropertyMan);
			this.SetValue(table.ColumnManageParentRowViewPropertyMan, source.ManageParentRowViewPropertyMan);
			this.SetValue(table.ColumnChildViewPropertyNameMan, source.ChildViewPropertyNameMan);
			this.SetValue(table.ColumnAddChildViewPropertyMan, source.AddChildViewPropertyMan);
			this.SetValue(table.ColumnManageChildViewPropertyMan, source.ManageChildViewPropertyMan);
			this.SetValue(table.ColumnHasParentEndNotNullConstraint, source.HasParentEndNotNullConstraint);
			this.SetValue(table.ColumnChildEndMaxConstraint, source.ChildEndMaxConstraint);
			this.SetValue(table.ColumnChildEndMinConstraint, source.ChildEndMinConstraint);
			return this;
		}

		/// <summary>
		/// The new() constraint lets a fresh poco be created here. The result carries the 24 values
		/// that UpdatePoco writes, and any other member of the poco keeps the value its constructor
		/// gave it.
		/// </summary>
		public TPoco ToPoco<TPoco>()
			where TPoco : IRelationPoco, new ()
		{
			var target = new TPoco();
			this.UpdatePoco(target);
			return target;
		}

		/// <summary>
		/// Mirror of UpdateRow: writes the same 24 columns into target. It returns this row rather
		/// than target, which is why ToPoco keeps its own reference to the poco it created.
		/// </summary>
		public RelationRow UpdatePoco(IRelationPoco target)
		{
			// A null target throws before any member is assigned; a later failing GetValue leaves
			// the members assigned up to that point.
			if (target == null) throw new System.ArgumentNullException("target");

			var table = this.Table;

			target.RelationId = this.GetValue<System.Guid>(table.ColumnRelationId);
			target.DataSetId = this.GetValue<System.Guid>(table.ColumnDataSetId);
			target.Name = this.GetValue<System.String>(table.ColumnName);
			target.ParentTableId = this.GetValue<System.Guid?>(table.ColumnParentTableId);
			target.ChildTableId = this.GetValue<System.Guid?>(table.ColumnChildTableId);
			target.DeleteRule = this.GetValue<BcfRelationRule>(table.ColumnDeleteRule);
			target.UpdateRule = this.GetValue<BcfRelationRule>(table.ColumnUpdateRule);
			target.Summary = this.GetValue<System.String>(table.ColumnSummary);
			target.GetChildRowsMethodNameMan = this.GetValue<System.String>(table.ColumnGetChildRowsMethodNameMan);
			target.ChildRowsPropertyModifier = this.GetValue<Modifier>(table.ColumnChildRowsPropertyModifier);
			target.AddChildRowsMethodNameMan = this.GetValue<System.String>(table.ColumnAddChildRowsMethodNameMan);
			target.AddChildRowsMethodModifier = this.GetValue<Modifier>(table.ColumnAddChildRowsMethodModifier);
			target.ParentRowPropertyNameMan = this.GetValue<System.String>(table.ColumnParentRowPropertyNameMan);
			target.ParentRowPropertyModifier = this.GetValue<Modifier>(table.ColumnParentRowPropertyModifier);
			target.RelationPropertyNameMan = this.GetValue<System.String>(table.ColumnRelationPropertyNameMan);
			target.ParentRowViewPropertyNameMan = this.GetValue<System.String>(table.ColumnParentRowViewPropertyNameMan);
			target.AddParentRowViewPropertyMan = this.GetValue<System.Boolean>(table.ColumnAddParentRowViewPropertyMan);
			target.ManageParentRowViewPropertyMan = this.GetValue<System.Boolean>(table.ColumnManageParentRowViewPropertyMan);
			target.ChildViewPropertyNameMan = this.GetValue<System.String>(table.ColumnChildViewPropertyNameMan);
			target.AddChildViewPropertyMan = this.GetValue<System.Boolean>(table.ColumnAddChildViewPropertyMan);
			target.ManageChildViewPropertyMan = this.GetValue<System.Boolean>(table.ColumnManageChildViewPropertyMan);
			target.HasParentEndNotNullConstraint = this.GetValue<System.Boolean>(table.ColumnHasParentEndNotNullConstraint);
			target.ChildEndMaxConstraint = this.GetValue<System.Int32?>(table.ColumnChildEndMaxConstraint);
			target.ChildEndMinConstraint = this.GetValue<System.Int32?>(table.ColumnChildEndMinConstraint);
			return this;
		}
	}
}
