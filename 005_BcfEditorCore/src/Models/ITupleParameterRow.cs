/*
 * Gives a tuple parameter's name, type code, relation steps and its parameter rows, by index or as
 * an array.
 */
using BcfEditor.Core.Types;

namespace BcfEditor.Core.Models {
    public interface ITupleParameterRow {
        int ParameterRowCount { get; }
        IParameterRow GetParameterRow(int index);
        string TupleTypeCode { get; }
        IParameterRow[] ParameterRowArray { get; }
        string Name { get; }
        AccessPathRelationStep[] RelationSteps { get; }

    }
}
