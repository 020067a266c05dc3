/*
 * True when ClassNameOverride is null or empty, meaning the default class name format applies; any
 * entered override makes it false.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
  sealed class UseClassNameOverrideFunction : BcfFunctionBase<bool>
  {
    public override bool CanExecuteParallel
    {
      get {
        return false;
      }
    }

    [BcfMandatory]
    public string ClassNameOverride { get; set; }

    public override bool Compute()
    {
      return string.IsNullOrEmpty(ClassNameOverride);
    }
  }
}
