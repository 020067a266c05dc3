/*
 * Closes a generic function type over the column type when possible. Null is returned when either
 * input is not a type. A non-generic function passes through, and when closing fails the open
 * definition is returned unchanged.
 */
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
  sealed class InferFunctionTypeFunction : BcfFunctionBase<CompiledType>
  {
    [BcfMandatory]
    public CompiledType GenericFunctionType { get; set; }

    [BcfMandatory]
    public CompiledType ColumnType { get; set; }

    public override CompiledType Compute()
    {
      if (!GenericFunctionType.IsType()) return null;
      if (!GenericFunctionType.IsGenericDefinition) return GenericFunctionType; // Not a generic function - can not infer the type

      if (!ColumnType.IsType()) return null;

      var functionType = GenericFunctionType.MakeGenericFunction(ColumnType);
      // A result that is not a type or carries errors is discarded in favour of the open
      // definition.
      if (functionType.IsType() && !functionType.HasError()) return functionType; // if a type can be generated, then return that type.

      return GenericFunctionType;
    }
  }
}
