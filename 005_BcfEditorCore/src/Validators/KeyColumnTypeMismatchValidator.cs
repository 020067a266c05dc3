/*
 * Reports a reliability message when the parent key column's data type cannot be assigned to the
 * child key column's type. If either type is unresolved, it stays silent.
 */
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
  internal sealed class KeyColumnTypeMismatchValidator : BcfValidatorBase
  {
    [BcfMandatory]
    public CompiledType ParentKeyColumnDataType { get; set; }

    [BcfMandatory]
    public CompiledType ChildKeyColumnDataType { get; set; }

    [BcfProperty]
    public object Tag1 { get; set; }

    [BcfProperty]
    public object Tag2 { get; set; }

    public override BcfValidatorMessage Validate()
    {
      if (!ParentKeyColumnDataType.IsValid() || !ChildKeyColumnDataType.IsValid())
        return null;

      // The parent type is the source of the assignability check and the child type is its target,
      // so swapping them changes the result.
      if (ParentKeyColumnDataType.CanAssignTo(ChildKeyColumnDataType, false, false))
        return null;

      return new ProjectValidatorMessage(false, true, false, "key column type mismatch");
    }
  }
}
