/*
 * Flags a required value that is null or only whitespace with a code-generation message. It is
 * switched off by Disabled true, Enabled false or Enabled2 false; an unset flag never disables it.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
  public sealed class NotEmptyStringValidator : BcfValidatorBase
  {
    [BcfMandatory]
    public object Value { get; set; }

    [BcfProperty]
    public object Tag1 { get; set; }

    [BcfProperty]
    public bool? Disabled { get; set; }

    [BcfProperty]
    public bool? Enabled { get; set; }

    [BcfProperty]
    public bool? Enabled2 { get; set; }

    public override BcfValidatorMessage Validate()
    {
      if (Disabled.HasValue && Disabled.Value)
        return null;

      if (Enabled.HasValue && !Enabled.Value)
        return null;

      if (Enabled2.HasValue && !Enabled2.Value)
        return null;

      // ToString is trimmed, so a value of three spaces counts as empty.
      if(Value != null && Value.ToString().Trim().Length != 0)
        return null;

      return new ProjectValidatorMessage(true, false, false, "mandatory");
    }
  }
}
