/*
 * Logical or of three flags. C is optional, so when it is not set it stays false and only A and B
 * count.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
  sealed class OrFunction : BcfFunctionBase<bool>
  {
    [BcfMandatory]
    public bool A { get; set; }
    [BcfMandatory]
    public bool B { get; set; }
    [BcfProperty]
    public bool C { get; set; }

    public override bool Compute()
    {
      return A || B || C;
    }
  }
}
