/*
 * Immutable record pairing a parameter with its bound value, a multiplicity flag and the cells to
 * tag; all four fields are set once in the constructor.
 */
namespace MelbeBex.BusinessModel.Internal
{
    internal sealed class ParameterValue
    {
        internal readonly BcfCell[] CellsToTag;
        internal readonly bool Multiplicity;
        internal readonly BcfParameter Parameter;
        internal readonly object Value;

        public ParameterValue(BcfParameter parameter, object value, bool multiplicity, BcfCell[] cellsToTag)
        {
            Parameter = parameter;
            Value = value;
            Multiplicity = multiplicity;
            CellsToTag = cellsToTag;
        }
    }
}
