/*
 * Stores a parameter's access path. The text is parsed against the table that owns the parameter's
 * column. When it resolves to a column, the parameter is linked to that column and its relation
 * steps are rebuilt as rows; otherwise the raw text is kept as a manual path. Existing step rows
 * are deleted before either branch runs.
 */
using System.Linq;
using BcfEditor.Core.Models;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Behaviors;

#pragma warning disable 1591

namespace BcfEditor.Core.Setter
{
    /// <summary>
    ///     Setter for AccessPathString of Parameters
    ///     created for the parser and also shared with ViewParameters
    /// </summary>
    internal sealed class ParameterAccessPathStringSetter : BcfColumnValueSetter
    {
        public override void SetValue(BcfCell cell, object value)
        {
            var accessPath = (string)value;
            var parameterRow = (ParameterRow)cell.Row;
            var table = parameterRow.ParametersInColumnRow.ColumnsInTableRow;

            var result = AccessPathParser.Parse(accessPath, table);

            // remove all relation steps for refreshing these
            parameterRow.GetParameterRelationStepsInParameterRows().ToList().ForEach(row => row.Delete());

            // A resolved path clears the manual text and records the source column id and whether
            // the path reaches many rows.
            if(result != null && result.Column != null)
            {
                parameterRow.AccessPathMan = null;
                parameterRow.SourceColumnId = result.GetColumnId();
                parameterRow.AccessToMany = result.ToMany;

                // The step table is reached through the parent relation named
                // ParameterRelationStepsInParameter on this row's table, so that name must exist
                // in the model.
                var relationSteps = (ParameterRelationStepTable)((BcfTable)parameterRow.GetTable()).ParentRelations["ParameterRelationStepsInParameter"].ChildTable;

                foreach(var relationStep in result.RelationSteps)
                {
                    var relationStepRow = relationSteps.CreateNewRow();
                    relationStepRow.ParameterId = parameterRow.ParameterId;
                    relationStepRow.RelationId = relationStep.Relation.RelationId;
                    relationStepRow.ToMany = relationStep.ToMany;
                    relationStepRow.DistinctRow = relationStep.DistinctRow;
                    // Each new step row copies the step's Position from the parse result into
                    // IntSequence, together with its relation, ToMany and DistinctRow values.
                    relationStepRow.IntSequence = relationStep.Position;
                    relationStepRow.AddRowToTable();
                }
            }
            else
            {
                // An unresolved or null parse result keeps the text as typed, with no source
                // column and AccessToMany false.
                parameterRow.AccessPathMan = accessPath;
                parameterRow.SourceColumnId = null;
                parameterRow.AccessToMany = false;
            }
        }
    }
}
#pragma warning restore 1591
