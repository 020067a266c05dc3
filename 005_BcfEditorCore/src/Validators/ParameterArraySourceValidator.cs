/*
 * Checks that a compiled type chosen as a parameter array source is usable. Compile errors are
 * reported first; then the type must implement IBcfParameterArraySource, inherit
 * ParameterBehaviorItemBase and pass the signature check, in that order. Each step returns at the
 * first problem, so only one message is shown at a time.
 */
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
  public class ParameterArraySourceValidator : BcfValidatorBase
  {
    [BcfMandatory(Tagging = BcfParameterTagging.Mandatory)]
    public string   TypeName     { get; set; }

    [BcfMandatory(Tagging = BcfParameterTagging.Optional)]
    public CompiledType CompiledType { get; set; }

    public override BcfValidatorMessage Validate()
    {
      // No type means nothing to check, so there is no message.
      if (CompiledType == null) return null;
      var message = TypeCompilerErrorValidator.Validate(CompiledType);
      if (message != null) return message;

      var context = CompiledType.Context;
      // When the framework interface itself is not loaded, the check cannot be made, so validation
      // stops without a message.
      if (!context.IBcfParameterArraySource.IsValid()) return null;
      if (!CompiledType.Implements(context.IBcfParameterArraySource.FullName)) return NotIBcfParameterArraySource();

      if (!context.ParameterBehaviorItemBase.IsValid()) return null;
      if (!CompiledType.Is(context.ParameterBehaviorItemBase.FullName)) return NotParameterBehaviorItemBase();

      // The signature check supplies its own error text through the out parameter.
      if (!CompiledType.IsLegalParameterArraySourceSignature(out string errorMessage))
        return new ProjectValidatorMessage(true, false, false, errorMessage);

      return null;
    }

    private BcfValidatorMessage NotParameterBehaviorItemBase()
    {
      return new ProjectValidatorMessage(true, false, false, "Type must inherit 'ParameterBehaviorItemBase'");
    }

    private BcfValidatorMessage NotIBcfParameterArraySource()
    {
      return new ProjectValidatorMessage(true, false, false, "Type must implement 'IBcfParameterArraySource'");
    }
  }
}
