/*
 * Warns, as a reliability message, when a parent key column is set to allow null. An unset value
 * or false produces no message.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
  internal sealed class ParentKeyColumnCannotAllowNullValidator : BcfValidatorBase
  {
    [BcfMandatory]
    public bool? ParentKeyColumnAllowNull { get; set; }

    [BcfProperty]
    public object Tag1 { get; set; }

    [BcfProperty]
    public object Tag2 { get; set; }

    public override BcfValidatorMessage Validate()
    {
      if (!ParentKeyColumnAllowNull.HasValue)
        return null;

      // Only an explicit true triggers the message.
      if (ParentKeyColumnAllowNull == true)
        return new ProjectValidatorMessage(false, true, false, "parent key columns should not allow null");

      return null;
    }
  }
}
