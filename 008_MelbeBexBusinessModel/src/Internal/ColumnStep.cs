/*
 * Describes the last step of an access path, reading one column, reached through an optional chain
 * of RelationStep objects. Constructing a step with a parameter also stores this step in that
 * parameter's ColumnStep, linking the two both ways. ReturnsArray is true only when the parent
 * relation chain yields many rows, so a step with no parent relation reads a single value.
 */
using System.Diagnostics;

namespace MelbeBex.BusinessModel.Internal
{
    internal sealed class ColumnStep : IAccessStep
    {
        private readonly BcfColumn columnField;

        private readonly BcfParameter parameterField;

        private readonly RelationStep parentRelationStepField;

        private readonly bool tagWithMessageField;

        internal ColumnStep(BcfColumn column, RelationStep parentRelationStep, BcfParameter parameter, bool tagWithMessage)
        {
            columnField = column;
            parentRelationStepField = parentRelationStep;
            parameterField = parameter;
            tagWithMessageField = tagWithMessage;

            // A null parameter leaves no back-link.
            if (parameter != null)
            {
                parameter.ColumnStep = this;
            }
        }


        internal BcfColumn Column
        {
            [DebuggerStepThrough]
            get { return columnField; }
        }

        public RelationStep ParentRelationStep
        {
            [DebuggerStepThrough]
            get { return parentRelationStepField; }
        }

        internal BcfParameter Parameter
        {
            [DebuggerStepThrough]
            get { return parameterField; }
        }

        public bool ReturnsArray
        {
            [DebuggerStepThrough]
            get { return ParentRelationStep != null && ParentRelationStep.ReturnsArray; }
        }

        internal bool TagWithMessage
        {
            [DebuggerStepThrough]
            get { return tagWithMessageField; }
        }
    }
}
