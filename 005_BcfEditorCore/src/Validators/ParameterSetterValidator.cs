/*
 * Checks that a compiled type chosen as a parameter setter is usable. Compile errors come first;
 * then the type must implement IBcfParameterSetter, inherit ParameterBehaviorItemBase and pass the
 * setter signature check, in that order. Only the first problem found is returned.
 */
using MelbeBex.BusinessModel;
using BcfEditor.Core.Types;

namespace BcfEditor.Core.Validators
{
  public class ParameterSetterValidator : BcfValidatorBase
  {
    [BcfMandatory(Tagging = BcfParameterTagging.Mandatory)]
    public string TypeName { get; set; }

    [BcfMandatory(Tagging = BcfParameterTagging.Optional)]
    public CompiledType CompiledType { get; set; }

    public override BcfValidatorMessage Validate()
    {
      if (CompiledType == null) return null;

      var message = TypeCompilerErrorValidator.Validate(CompiledType);
      if (message != null) return message;

      var context = CompiledType.Context;
      // If the framework interface is not loaded, nothing can be compared, so no message is
      // raised.
      if (!context.IBcfParameterSetter.IsValid()) return null;
      if (!CompiledType.Implements(context.IBcfParameterSetter.FullName)) return NotIBcfParameterSetter();

      if (!context.ParameterBehaviorItemBase.IsValid()) return null;
      if (!CompiledType.Is(context.ParameterBehaviorItemBase.FullName)) return NotParameterBehaviorItemBase();

      // The signature check only runs when BcfFunctionBaseInternal is loaded too; otherwise
      // validation ends without a message.
      if (!context.BcfFunctionBaseInternal.IsValid()) return null;

      if (!CompiledType.IsLegalParameterSetterSignature(out string errorMessage))
        return new ProjectValidatorMessage(true, false, false, errorMessage);

      return null;
    }

    private BcfValidatorMessage NotParameterBehaviorItemBase()
    {
      return new ProjectValidatorMessage(true, false, false, "Type must inherit 'ParameterBehaviorItemBase'");
    }

    private BcfValidatorMessage NotIBcfParameterSetter()
    {
      return new ProjectValidatorMessage(true, false, false, "Type must implement 'IBcfParameterSetter'");
    }
  }
}
