/*
 * Reports when a source column's type cannot be assigned to a parameter's type, and formats both
 * type names into the message. A mismatch is excused when any behavior type Is the
 * parameter-setter interface.
 */
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;
using System.Linq;

namespace BcfEditor.Core.Validators
{
  public sealed class ParameterTypeMismatchValidator : BcfValidatorBase
  {
    [BcfMandatory]
    public CompiledType ParameterType { get; set; }

    [BcfMandatory]
    public bool AccessToMany { get; set; }

    [BcfMandatory]
    public CompiledType SourceColumnType { get; set; }

    [BcfMandatory]
    public CompiledType[] BehaviorTypes { get; set; }

    [BcfMandatory]
    public object Tag1 { get; set; }

    public override BcfValidatorMessage Validate()
    {
      if (!SourceColumnType.IsValid() || !ParameterType.IsValid())
        return null;

      if (SourceColumnType.CanAssignTo(ParameterType, AccessToMany, true))
        return null;

      // One parameter-setter behavior among the types suppresses the message whatever the two
      // types are. Null entries and a null array are skipped.
      if (BehaviorTypes != null)
      {
        if (BehaviorTypes.Any(t => t != null && t.Is("MelbeBex.BusinessModel.Behaviors.IBcfParameterSetter")))
          return null;
      }

      return new ProjectValidatorMessage(false, true, false, "parameter type mismatch: '{0}' is not assignable to '{1}'", SourceColumnType.ToString(), ParameterType.ToString());
    }
  }
}
