using MelbeBex.BusinessModel.Design;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{


  public enum BcfGetParameterSourceOption
  {
    /// <summary>
    /// Which part of the parameter's source is returned: the row, the cell, or its value.
    /// </summary>
    Row,
    Cell,
    Value
  }


  /// <summary>
  /// Auto leaves the shape to the parameter's link kind; FirstOrNull returns one or null;
  /// Enumerable returns a sequence.
  /// </summary>
  public enum BcfGetParameterResultOption
  {
    Auto,
    FirstOrNull,
    Enumerable,
  }


  /// <summary>
  /// Specifies whether BcfParameter has no linked Parameter, a single linked Parameter, or multiple linked parameters
  /// </summary>
  public enum BcfParameterLinkKind
  {
    /// <summary>
    /// No linked parameter.
    /// </summary>
    None,

    /// <summary>
    /// Each BcfRow to calculate this parameter has exactly one source BcfRow on the LinkedParameter. Contract: [1, 1].
    /// </summary>
    SingleCell,

    /// <summary>
    /// Each BcfRow to calculate this parameter has 0 or 1 source BcfRow on the LinkedParameter. Contract: [0, 1].
    /// </summary>
    NoOrSingleCell,

    /// <summary>
    /// Each BcfRow to calculate this parameter has 0 to n source BcfRow on the LinkedParameter. Contract: [0, n].
    /// </summary>
    ManyCells,
  }
}
