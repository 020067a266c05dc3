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
    /// Represents a row in the ValidatorParameterRelationStep table
    /// </summary>
    public class ValidatorParameterRelationStepRow : EditorRowBase
    {
        /// <summary>
        /// Creates the string to display in user interface controls
        /// </summary>
        public override string ToUiName() { return string.Empty; }

        /// <summary>
        /// For internal use only
        /// </summary>
        protected internal ValidatorParameterRelationStepRow(BcfRowBuilder builder) : base(builder) { }


        /// <summary>
        /// Table object this row belongs to
        /// </summary>
        public new ValidatorParameterRelationStepTable Table => (ValidatorParameterRelationStepTable)base.Table;
        

        /// <summary>
        /// Gets the ValidatorParameterRelationStepId column value
        /// </summary>
		public Guid ValidatorParameterRelationStepId => GetValue(Table.ColumnValidatorParameterRelationStepId);
            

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
        /// Gets or sets the parent ValidatorParameterRelationStepsInParameterRelation relation data
        /// </summary>
        public RuleParameterRow ParameterRow
        {
            // The property is named ParameterRow but its parent is a RuleParameterRow, reached
            // through ValidatorParameterRelationStepsInParameterRelation.
            get => (RuleParameterRow)GetParentRow(Table.DataSet.ValidatorParameterRelationStepsInParameterRelation);
            set => SetParentRow(Table.DataSet.ValidatorParameterRelationStepsInParameterRelation, value);
        }

        /// <summary>
        /// Gets or sets the parent ValidatorParameterRelationStepsInRelationRelation relation data
        /// </summary>
        public RelationRow RelationRow
        {
            // RelationId is nullable, so this getter can return null for a step that has no
            // relation.
            get => (RelationRow)GetParentRow(Table.DataSet.ValidatorParameterRelationStepsInRelationRelation);
            set => SetParentRow(Table.DataSet.ValidatorParameterRelationStepsInRelationRelation, value);
        }
        
        /// <summary>
        /// Copies information from a poco into this row
        /// </summary>
        /// <param name="source">poco to update from</param>
        public ValidatorParameterRelationStepRow UpdateRow(IValidatorParameterRelationStepPoco source)
        {
            // The null check comes before any column is written, so a null poco leaves the row
            // untouched.
            if (source == null) throw new ArgumentNullException(nameof(source));
            
            var table = Table;
            // The key column is written here even though its property is get-only. IntSequence is
            // not among the copied columns and keeps its current value.
            SetValue(table.ColumnValidatorParameterRelationStepId, source.ValidatorParameterRelationStepId);
            SetValue(table.ColumnParameterId, source.ParameterId);
            SetValue(table.ColumnRelationId, source.RelationId);
            SetValue(table.ColumnToMany, source.ToMany);
            SetValue(table.ColumnDistinctRow, source.DistinctRow);
			return this;
        }


        /// <summary>
        /// Copies information from this row into a new poco
        /// </summary>
        public TPoco ToPoco<TPoco>() where TPoco : IValidatorParameterRelationStepPoco, new()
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
        public ValidatorParameterRelationStepRow UpdatePoco(IValidatorParameterRelationStepPoco target)
        {
            if (target == null) throw new ArgumentNullException(nameof(target));
            
            var table = Table;
            // This uses the same five columns as UpdateRow; change both together so that round
            // trips stay lossless.
            target.ValidatorParameterRelationStepId = GetValue(table.ColumnValidatorParameterRelationStepId);
            target.ParameterId = GetValue(table.ColumnParameterId);
            target.RelationId = GetValue(table.ColumnRelationId);
            target.ToMany = GetValue(table.ColumnToMany);
            target.DistinctRow = GetValue(table.ColumnDistinctRow);
			return this;
        }
    }
}
