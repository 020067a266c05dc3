/*
 * Warns when a property marked AllowNull has a type that is a non-nullable value type. An
 * unresolved type yields null.
 */
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
  internal sealed class PropertyTypeAllowNullMismatchValidator : BcfValidatorBase
  {
    [BcfMandatory]
    public CompiledType PropertyType { get; set; }

    [BcfMandatory]
    public bool AllowNull { get; set; }

    [BcfProperty]
    public object Tag1 { get; set; }

    [BcfProperty]
    public object Tag2 { get; set; }

    public override BcfValidatorMessage Validate()
    {
      if (!PropertyType.IsValid())
        return null;

      // Both conditions must hold, so AllowNull false or a nullable-capable type passes.
      if (AllowNull && PropertyType.IsNotNullableValueType())
        return new ProjectValidatorMessage(false, true, false, "value type does not allow null");

      return null;
    }
  }
}
