using System;
using System.Linq;
using BcfEditor.Core.Pocos;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;
using Microsoft.CodeAnalysis.Host;
using Microsoft.CodeAnalysis.Text;

namespace BcfEditor.Core.Models
{
    /// <summary>
    /// Represents a row in the ParameterRelationStep table
    /// </summary>
    public class ParameterRelationStepRow : EditorRowBase
    {
        /// <summary>
        /// Creates the string to display in user interface controls
        /// </summary>
        public override string ToUiName() { return string.Empty; }

        /// <summary>
        /// For internal use only
        /// </summary>
        protected internal ParameterRelationStepRow(BcfRowBuilder builder) : base(builder) { }


        /// <summary>
        /// Table object this row belongs to
        /// </summary>
        public new ParameterRelationStepTable Table => (ParameterRelationStepTable)base.Table;
        

        /// <summary>
        /// Gets the ParameterRelationStepId column value
        /// </summary>
		public Guid ParameterRelationStepId => GetValue(Table.ColumnParameterRelationStepId);
            

        /// <summary>
        /// Gets or sets the ParameterId column value
        /// </summary>
		public Guid ParameterId
        {
            get => GetValue(Table.ColumnParameterId);
            set => SetValue(Table.ColumnParameterId, value);
        }

        /// <summary>
        /// Gets or sets the RelationId column value
        /// </summary>
		public Guid? RelationId
        {
            get => GetValue(Table.ColumnRelationId);
            set => SetValue(Table.ColumnRelationId, value);
        }

        /// <summary>
        /// Gets or sets the ToMany column value
        /// </summary>
		public bool ToMany
        {
            get => GetValue(Table.ColumnToMany);
            set => SetValue(Table.ColumnToMany, value);
        }

        /// <summary>
        /// Gets or sets the IntSequence column value
        /// </summary>
		public int IntSequence
        {
            get => GetValue(Table.ColumnIntSequence);
            set => SetValue(Table.ColumnIntSequence, value);
        }

        /// <summary>
        /// Gets or sets the DistinctRow column value
        /// </summary>
		public bool DistinctRow
        {
            get => GetValue(Table.ColumnDistinctRow);
            set => SetValue(Table.ColumnDistinctRow, value);
        }

        /// <summary>
        /// Gets or sets the parent ParameterRelationStepsInParameterRelation relation data
        /// </summary>
        public ParameterRow ParameterRow
        {
            // The parent ParameterRow is found through a relation and may be null when no matching
            // parameter row exists.
            get => (ParameterRow)GetParentRow(Table.DataSet.ParameterRelationStepsInParameterRelation);
            set => SetParentRow(Table.DataSet.ParameterRelationStepsInParameterRelation, value);
        }

        /// <summary>
        /// Gets or sets the parent ParameterRelationStepsInRelationRelation relation data
        /// </summary>
        public RelationRow RelationRow
        {
            // RelationId is nullable, so this getter can yield null for a step that has no
            // relation.
            get => (RelationRow)GetParentRow(Table.DataSet.ParameterRelationStepsInRelationRelation);
            set => SetParentRow(Table.DataSet.ParameterRelationStepsInRelationRelation, value);
        }
        
        /// <summary>
        /// Copies information from a poco into this row
        /// </summary>
        /// <param name="source">poco to update from</param>
        public ParameterRelationStepRow UpdateRow(IParameterRelationStepPoco source)
        {
            // The null check comes before any column is written, so a null poco leaves the row
            // untouched.
            if (source == null) throw new ArgumentNullException(nameof(source));
            
            var table = Table;
            // The Id property is get-only, but this path still writes the key column. IntSequence
            // is not copied in either direction, so it keeps its current value.
            SetValue(table.ColumnParameterRelationStepId, source.ParameterRelationStepId);
            SetValue(table.ColumnParameterId, source.ParameterId);
            SetValue(table.ColumnRelationId, source.RelationId);
            SetValue(table.ColumnToMany, source.ToMany);
            SetValue(table.ColumnDistinctRow, source.DistinctRow);
			return this;
        }


        /// <summary>
        /// Copies information from this row into a new poco
        /// </summary>
        public TPoco ToPoco<TPoco>() where TPoco : IParameterRelationStepPoco, new()
        {
            // The poco needs a parameterless constructor. IntSequence is not transferred and stays
            // at the poco's default.
            var target = new TPoco();
            UpdatePoco(target);
            return target;
        }

        /// <summary>
        /// Copies information from this row into a supplied poco
        /// </summary>
        /// <param name="target">poco to update</param>
        public ParameterRelationStepRow UpdatePoco(IParameterRelationStepPoco target)
        {
            if (target == null) throw new ArgumentNullException(nameof(target));
            
            var table = Table;
            // This uses the same five columns as UpdateRow; change both together.
            target.ParameterRelationStepId = GetValue(table.ColumnParameterRelationStepId);
            target.ParameterId = GetValue(table.ColumnParameterId);
            // A null RelationId is passed through to the poco unchanged.
            target.RelationId = GetValue(table.ColumnRelationId);
            target.ToMany = GetValue(table.ColumnToMany);
            target.DistinctRow = GetValue(table.ColumnDistinctRow);
			return this;
        }
    }
}
