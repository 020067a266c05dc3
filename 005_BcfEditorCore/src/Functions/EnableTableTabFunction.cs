/*
 * Always returns true, whatever TypeSystem2 holds.
 */
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
  sealed class EnableTableTabFunction : BcfFunctionBase<bool>
  {
    [BcfMandatory]
    public TypeSystem2 TypeSystem2 { get; set; }
    public override bool Compute()
    {
      return true;
    }
  }
}
