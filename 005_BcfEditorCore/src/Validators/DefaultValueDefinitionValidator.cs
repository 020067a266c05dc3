/*
 * Warns when a property that cannot hold null gets no default value from either code or a behavior
 * item.
 */
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
  sealed class DefaultValueDefinitionValidator : BcfValidatorBase
  {
    [BcfMandatory]
    public string DefaultValueCode { get; set; }

    [BcfMandatory(Tagging = BcfParameterTagging.Optional)]
    public int? DefaultValueCount { get; set; }

    [BcfMandatory(Tagging = BcfParameterTagging.Mandatory)]
    public bool AllowNull { get; set; }

    [BcfProperty]
    public object Tag1 { get; set; }

    [BcfMandatory(Tagging = BcfParameterTagging.Optional)]
    public CompiledType PropertyType { get; set; }

    public override BcfValidatorMessage Validate()
    {
      // Any one of these is enough to pass: null is allowed, at least one definition is counted,
      // or default code is entered. A null count makes the comparison false, so a null count alone
      // does not suppress the warning.
      if (AllowNull || DefaultValueCount > 0 || !string.IsNullOrEmpty(DefaultValueCode)) return null;
      // An unresolved property type gets no warning.
      if (!PropertyType.IsValid()) return null;
      return new ProjectValidatorMessage(false, true, false, "Default value required; enter a default value or add an IBcfColumnValueConverter behavior item");
    }
  }
}
