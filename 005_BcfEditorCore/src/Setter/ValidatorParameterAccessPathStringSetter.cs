/*
 * Stores a validator parameter's access path. The text is parsed against the table that owns the
 * validator. A path that resolves to a column links the parameter to that column and rebuilds its
 * relation step rows; otherwise the raw text is kept as a manual path. Old step rows are deleted
 * whatever the outcome.
 */
using System.Linq;
using BcfEditor.Core.Models;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Behaviors;


namespace BcfEditor.Core.Setter
{
    /// <summary>
    ///     Setter for AccessPathString of Validator Parameters
    ///     created for the parser and also shared with ViewParameters
    /// </summary>
    internal sealed class ValidatorParameterAccessPathStringSetter : BcfColumnValueSetter
    {
        /// <summary />
        public override void SetValue(BcfCell cell, object value)
        {
            var accessPath = (string)value;
            var parameterRow = (ValidatorParameterRow)cell.Row;
            var table = parameterRow.ValidatorParametersInValidatorRow.ValidatorsInTableRow;

            // The value is parsed against the validator's owning table; the result's Column tells
            // whether the path resolved.
            var result = AccessPathParser.Parse((string)value, table);

            // remove all relation steps for refreshing these
            parameterRow.GetValidatorParameterRelationStepsInParameterRows().ToList().ForEach(row => row.Delete());

            // On success the manual text is cleared, and the source column id and to-many flag
            // come from the parse result.
            if(result != null && result.Column != null)
            {
                parameterRow.AccessPathMan = null;
                parameterRow.SourceColumnId = result.GetColumnId();
                parameterRow.AccessToMany = result.ToMany;

                // The step rows live in the child table of the relation named
                // ValidatorParameterRelationStepsInParameter, so that name must exist in the
                // model.
                var relationSteps =
                    (ValidatorParameterRelationStepTable)
                    ((BcfTable)parameterRow.GetTable()).ParentRelations[
                        "ValidatorParameterRelationStepsInParameter"].ChildTable;

                foreach(var relationStep in result.RelationSteps)
                {
                    var relationStepRow = relationSteps.CreateNewRow();
                    // Steps are keyed by ValidatorParameterId and ordered by the Position the
                    // parser assigned.
                    relationStepRow.ParameterId = parameterRow.ValidatorParameterId;
                    relationStepRow.RelationId = relationStep.Relation.RelationId;
                    relationStepRow.ToMany = relationStep.ToMany;
                    relationStepRow.IntSequence = relationStep.Position;
                    relationStepRow.AddRowToTable();
                }
            }
            else
            {
                // Without a resolved column, the typed text is kept and the column link and
                // to-many flag are reset.
                parameterRow.AccessPathMan = accessPath;
                parameterRow.SourceColumnId = null;
                parameterRow.AccessToMany = false;
            }
        }
    }
}
