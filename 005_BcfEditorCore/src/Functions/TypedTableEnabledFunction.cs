/*
 * True only when Enabled is set and Omitted is not, so an omitted table is disabled whatever
 * Enabled says.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
  sealed class TypedTableEnabledFunction : BcfFunctionBase<bool>
  {
    public override bool CanExecuteParallel
    {
      get {
        return false;
      }
    }
    [BcfMandatory]
    public bool Omitted { get; set; }

    [BcfMandatory]
    public bool Enabled { get; set; }

    public override bool Compute()
    {
      return Enabled && !Omitted;
    }
  }
}
