/*
 * Checks a relation's delete rule against the child column. When the child column disallows null,
 * SetNull is always an error, and SetDefault gives a reliability warning if the child column has
 * no default value definition.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
  internal sealed class RelationOnDeleteSetNullValidator : BcfValidatorBase
  {
    [BcfMandatory]
    public bool ChildColumnAllowNull { get; set; }

    [BcfMandatory]
    public BcfRelationRule RelationDeleteRule { get; set; }

    [BcfMandatory]
    public int ChildColumnDefaultDefinitionCount { get; set; }

    [BcfProperty]
    public object Tag1 { get; set; }

    [BcfProperty]
    public object Tag2 { get; set; }

    public override BcfValidatorMessage Validate()
    {
      // A child column that allows null accepts any delete rule.
      if (this.ChildColumnAllowNull)
        return null;

      switch (RelationDeleteRule)
      {
        case BcfRelationRule.SetNull:
          return new ProjectValidatorMessage(true, true, false, "Wrong relation delete rule: cannot set null when child column AllowNull is false");

        case BcfRelationRule.SetDefault:
          if (ChildColumnDefaultDefinitionCount == 0)
            return new ProjectValidatorMessage(false, true, false, "Wrong relation delete rule: child column has no default value defined");
          // Other rules, and SetDefault with at least one definition, fall through to null.
          break;
      }

      return null;
    }
  }
}
