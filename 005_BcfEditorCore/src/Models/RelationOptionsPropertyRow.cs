/*
 * Exposes one row of the relation-options property table as typed properties, each reading or
 * writing a cell through the base GetValue and SetValue using a column from the owning
 * RelationOptionsPropertyTable. The relation properties reach the parent DataSetRow and the child
 * RelationOptionRows through relation objects held by the data set. UpdateRow copies six fields
 * from a POCO into the row, and UpdatePoco and ToPoco copy the same six fields back out. A round
 * trip through a POCO therefore carries those six fields and nothing else.
 */
using System;

using MelbeBex.BusinessModel;
using BcfEditor.Core.Pocos;
using BcfEditor.Core.Types;

namespace BcfEditor.Core.Models
{
    public class RelationOptionsPropertyRow : EditorRowBase
    {
        /// <summary>
        /// Builds the label shown for this row in the UI. A null Name concatenates as an empty
        /// string, so the label then ends in two quote marks.
        /// </summary>
        public override String ToUiName()
        {
            return "Relation Option Property Definition \"" + this.Name + "\"";
        }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the RelationOptionsPropertyRow class.
        /// </summary>
        /// <param name="builder">The builder that is creating this.</param>
        protected internal RelationOptionsPropertyRow(BcfRowBuilder builder)
            : base(builder)
        {
        }

        #endregion

        #region Table

        /// <summary>Table that contains this row.</summary>
        public RelationOptionsPropertyTable Table
        {
            // Narrows the base table to its concrete type so that the typed Column properties can
            // be reached. Every accessor below goes through this property, and the cast throws if
            // the row sits in a table of another type.
            get { return (RelationOptionsPropertyTable)base.Table; }
        }

        #endregion

        #region Properties

        /// <summary>Gets or sets the RelationOptionsPropertyId.</summary>
        public System.Guid RelationOptionsPropertyId
        {
            get { return this.GetValue<System.Guid>(this.Table.ColumnRelationOptionsPropertyId); }
            set { this.SetValue<System.Guid>(this.Table.ColumnRelationOptionsPropertyId, value); }
        }

        /// <summary>Gets or sets the DataSetId.</summary>
        public System.Guid DataSetId
        {
            get { return this.GetValue<System.Guid>(this.Table.ColumnDataSetId); }
            set { this.SetValue<System.Guid>(this.Table.ColumnDataSetId, value); }
        }

        /// <summary>Gets or sets the Name.</summary>
        public String Name
        {
            get { return this.GetValue<String>(this.Table.ColumnName); }
            set { this.SetValue<String>(this.Table.ColumnName, value); }
        }

        /// <summary>Gets or sets the IncompleteTypeCode.</summary>
        public String IncompleteTypeCode
        {
            get { return this.GetValue<String>(this.Table.ColumnIncompleteTypeCode); }
            set { this.SetValue<String>(this.Table.ColumnIncompleteTypeCode, value); }
        }

        /// <summary>Gets the IncompleteType.</summary>
        public BcfType IncompleteType
        {
            // Read-only: there is no setter, and neither UpdateRow nor UpdatePoco includes this
            // column, so nothing in this class writes it.
            get { return this.GetValue<BcfType>(this.Table.ColumnIncompleteType); }
        }

        /// <summary>Gets or sets the DefaultValueCode.</summary>
        public String DefaultValueCode
        {
            get { return this.GetValue<String>(this.Table.ColumnDefaultValueCode); }
            set { this.SetValue<String>(this.Table.ColumnDefaultValueCode, value); }
        }

        /// <summary>Gets the DefaultValueExpression.</summary>
        public BcfDefaultValueExpression DefaultValueExpression
        {
            // Read-only like IncompleteType. This class never assigns it.
            get { return this.GetValue<BcfDefaultValueExpression>(this.Table.ColumnDefaultValueExpression); }
        }

        /// <summary>Gets or sets the Position.</summary>
        public int Position
        {
            // Has a setter, but Position is not among the fields that UpdateRow or UpdatePoco
            // copy. Loading from a POCO leaves the position unchanged, and writing to a POCO does
            // not carry it.
            get { return this.GetValue<int>(this.Table.ColumnPosition); }
            set { this.SetValue<int>(this.Table.ColumnPosition, value); }
        }

        /// <summary>Gets the NameFirstLowerCase.</summary>
        public String NameFirstLowerCase
        {
            // Read-only, and not set anywhere in this class.
            get { return this.GetValue<String>(this.Table.ColumnNameFirstLowerCase); }
        }

        /// <summary>Gets the NameFirstUpperCase.</summary>
        public String NameFirstUpperCase
        {
            get { return this.GetValue<String>(this.Table.ColumnNameFirstUpperCase); }
        }

        /// <summary>Gets or sets the Summary.</summary>
        public String Summary
        {
            get { return this.GetValue<String>(this.Table.ColumnSummary); }
            set { this.SetValue<String>(this.Table.ColumnSummary, value); }
        }

        #endregion

        #region Relations

        /// <summary>Gets the child RelationOptionRows.</summary>
        public BcfChildRelationCell<RelationOptionRow> RelationOptionRows
        {
            // Child rows come from the data set's relation object. The result is cast to the typed
            // cell, and that cast throws if the relation yields another cell type.
            get { return (BcfChildRelationCell<RelationOptionRow>)this.GetChildRows(this.Table.DataSet.RelationOptionInRelationOptionsPropertyRelation); }
        }

        /// <summary>Gets or sets the parent DataSetRow.</summary>
        public DataSetRow DataSetRow
        {
            // The parent is resolved through the relation instead of by reading DataSetId
            // directly. The setter passes the new parent to SetParentRow.
            get { return (DataSetRow)this.GetParentRow(this.Table.DataSet.RelationOptionsPropertyInDataSetRelation); }
            set { this.SetParentRow(this.Table.DataSet.RelationOptionsPropertyInDataSetRelation, value); }
        }

        #endregion

        #region Methods

        /// <summary>Update with values from given source object.</summary>
        public RelationOptionsPropertyRow UpdateRow(IRelationOptionsPropertyPoco source)
        {
            // Rejects a null source before any cell is touched, so a failed call leaves the row
            // unchanged.
            if (source == null) throw new ArgumentNullException("source");

            // Reads the table once, then copies exactly six fields: the two ids, Name,
            // IncompleteTypeCode, DefaultValueCode and Summary. It returns this so that calls can
            // be chained.
            RelationOptionsPropertyTable table = this.Table;
            this.SetValue(table.ColumnRelationOptionsPropertyId, source.RelationOptionsPropertyId);
            this.SetValue(table.ColumnDataSetId, source.DataSetId);
            this.SetValue(table.ColumnName, source.Name);
            this.SetValue(table.ColumnIncompleteTypeCode, source.IncompleteTypeCode);
            this.SetValue(table.ColumnDefaultValueCode, source.DefaultValueCode);
            this.SetValue(table.ColumnSummary, source.Summary);
            return this;
        }

        /// <summary>Create POCO object from this.</summary>
        public TPoco ToPoco<TPoco>()
            where TPoco : IRelationOptionsPropertyPoco, new()
        {
            // The new() constraint lets this method build an empty POCO. UpdatePoco then fills the
            // same six fields, and any other members of the POCO keep their defaults.
            TPoco target = new TPoco();
            this.UpdatePoco(target);
            return target;
        }

        /// <summary>Update given target object from matching fields.</summary>
        public RelationOptionsPropertyRow UpdatePoco(IRelationOptionsPropertyPoco target)
        {
            // The null check runs first, so no field of the target is set when it fails.
            if (target == null) throw new ArgumentNullException("target");

            RelationOptionsPropertyTable table = this.Table;
            // Mirrors UpdateRow, with the same six columns copied in the other direction. The
            // generic argument of GetValue is inferred from each column's value type.
            target.RelationOptionsPropertyId = this.GetValue(table.ColumnRelationOptionsPropertyId);
            target.DataSetId = this.GetValue(table.ColumnDataSetId);
            target.Name = this.GetValue(table.ColumnName);
            target.IncompleteTypeCode = this.GetValue(table.ColumnIncompleteTypeCode);
            target.DefaultValueCode = this.GetValue(table.ColumnDefaultValueCode);
            target.Summary = this.GetValue(table.ColumnSummary);

            return this;
        }
        #endregion

    }
}
