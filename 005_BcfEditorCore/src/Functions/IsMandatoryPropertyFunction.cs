/*
 * Tells whether the named property is mandatory on the function type. A blank name, a non-type, or
 * any exception from the lookup gives false.
 */
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
  sealed class IsMandatoryPropertyFunction : BcfFunctionBase<bool>
  {
    [BcfMandatory]
    public string PropertyName { get; set; }
    [BcfMandatory]
    public CompiledType FunctionType{get;set;}

    public override bool Compute()
    {
      if (string.IsNullOrWhiteSpace(PropertyName)) return false;
      if (!FunctionType.IsType()) return false;
      try{
        return FunctionType.IsPropertyMandatory(PropertyName);
      } catch{}
      return false;
    }
  }
}
