/*
 * Adds one to the base count, with Value set to true, when DefaultValue is non-empty. For example,
 * a base count of 1 and text "0" give 2.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
  sealed class DefaultValueDefinitionCountFunction : CountValue<bool>
  {
    public DefaultValueDefinitionCountFunction()
    {
      Value = true;
    }

    [BcfMandatory]
    public string DefaultValue { get; set; }

    public override int Compute()
    {
      return base.Compute() + (string.IsNullOrEmpty(DefaultValue) ? 0 : 1);
    }
  }
}
