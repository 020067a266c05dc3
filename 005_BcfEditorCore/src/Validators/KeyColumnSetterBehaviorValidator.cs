/*
 * Rejects a column-value-setter behavior on a key column by returning a code-generation message. A
 * non-key column, or a behavior type that cannot be resolved, yields null.
 */
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
  internal sealed class KeyColumnSetterBehaviorValidator : BcfValidatorBase
  {
    [BcfMandatory]
    public CompiledType ColumnBehaviorType { get; set; }

    [BcfMandatory]
    public bool IsKeyColumn { get; set; }

    [BcfProperty]
    public object Tag1 { get; set; }

    [BcfProperty]
    public object Tag2 { get; set; }

    public override BcfValidatorMessage Validate()
    {
      if (!IsKeyColumn)
        return null;

      // IsValid runs first, so an unresolved behavior type never reaches the Is comparison and
      // never raises the message.
      if (ColumnBehaviorType.IsValid() && ColumnBehaviorType.Is("MelbeBex.BusinessModel.Behaviors.BcfColumnValueSetter"))
        return new ProjectValidatorMessage(true, false, false, "key columns do not support setters");

      return null;
    }
  }
}
