/*
 * Raises the given Message as a non-error message when A is true and B is false; the other three
 * combinations pass silently.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
  public class AAndNotBValidator : BcfValidatorBase
  {
    [BcfMandatory]
    public bool A { get; set; }

    [BcfMandatory]
    public bool B { get; set; }

    [BcfMandatory]
    public string Message { get; set; }

    public override BcfValidatorMessage Validate()
    {
      if (A && !B) return new ProjectValidatorMessage(false, true, false, Message);
      return null;
    }
  }
}
