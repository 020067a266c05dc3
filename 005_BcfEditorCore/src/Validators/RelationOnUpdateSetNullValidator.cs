/*
 * Checks a relation's update rule against the child column. When the child disallows null, SetNull
 * gives a code-generation and reliability error, and SetDefault warns if no default value
 * definition exists.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
  internal sealed class RelationOnUpdateSetNullValidator : BcfValidatorBase
  {
    [BcfMandatory]
    public bool ChildColumnAllowNull { get; set; }

    [BcfMandatory]
    public BcfRelationRule RelationUpdateRule { get; set; }

    [BcfMandatory]
    public int ChildColumnDefaultDefinitionCount { get; set; }

    [BcfProperty]
    public object Tag1 { get; set; }

    [BcfProperty]
    public object Tag2 { get; set; }

    public override BcfValidatorMessage Validate()
    {
      // A child column that allows null accepts any update rule.
      if (this.ChildColumnAllowNull)
        return null;

      switch (RelationUpdateRule)
      {
        case BcfRelationRule.SetNull:
          return new ProjectValidatorMessage(true, true, false, "Wrong relation update rule: cannot set null when child column AllowNull is false");

        case BcfRelationRule.SetDefault:
          if (ChildColumnDefaultDefinitionCount == 0)
            return new ProjectValidatorMessage(false, true, false, "Wrong relation update rule: child column has no default value defined");
          // For example, SetDefault with one definition, Cascade or None all end here and return
          // null.
          break;
      }

      return null;
    }
  }
}
