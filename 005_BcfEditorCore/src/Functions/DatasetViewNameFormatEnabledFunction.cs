/*
 * True when GenForms or GenWpf is set; false only when both are off.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
  sealed class DatasetViewNameFormatEnabledFunction : BcfFunctionBase<bool>
  {
    public override bool CanExecuteParallel
    {
      get {
        return false;
      }
    }

    [BcfMandatory]
    public bool GenForms { get; set; }

    [BcfMandatory]
    public bool GenWpf { get; set; }

    public override bool Compute()
    {
      return GenForms || GenWpf;
    }
  }
}
