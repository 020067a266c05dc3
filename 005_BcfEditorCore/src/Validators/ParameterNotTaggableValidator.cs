/*
 * Warns when a named parameter asks to tag cells but has no access path, while default value
 * definitions exist.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
  internal sealed class ParameterNotTaggableValidator : BcfValidatorBase
  {
    [BcfProperty]
    public string ParameterName { get; set; }

    [BcfProperty]
    public string AccessPath { get; set; }

    [BcfProperty]
    public bool TagCells { get; set; }

    [BcfMandatory]
    public int DefaultValueDefinitionCount { get; set; }

    public override BcfValidatorMessage Validate()
    {
      // Only a null ParameterName skips the check; an empty name still goes through it.
      if (ParameterName == null)
        return null;

      if (string.IsNullOrEmpty(AccessPath) && TagCells && DefaultValueDefinitionCount != 0)
        return new ProjectValidatorMessage(false, true, false, "Only data bound cells can be tagged");

      return null;
    }
  }
}
