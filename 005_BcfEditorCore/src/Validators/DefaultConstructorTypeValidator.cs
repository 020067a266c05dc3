/*
 * Requires a parameterless constructor on a registered type. A type that is not valid gets no
 * message here, so only resolved types that lack a default constructor are reported.
 */
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
  sealed class DefaultConstructorTypeValidator : BcfValidatorBase
  {
    [BcfMandatory]
    public CompiledType RegisteredType { get; set; }

    [BcfMandatory]
    public string Tag { get; set; }

    public override BcfValidatorMessage Validate()
    {
      if (!RegisteredType.IsValid() || RegisteredType.HasDefaultConstructor()) return null;
      return new ProjectValidatorMessage(true, false, false, "Default constructor required.");
    }
  }
}
