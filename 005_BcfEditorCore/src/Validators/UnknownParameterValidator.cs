/*
 * Reports a named property or parameter that the function type does not declare, formatting
 * Subject and PropertyName into the message.
 */
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;
using System;
using System.Linq;

namespace BcfEditor.Core.Validators
{
  internal sealed class UnknownParameterValidator : BcfValidatorBase
  {
    [BcfMandatory]
    public CompiledType FunctionType { get; set; }

    [BcfMandatory]
    public string PropertyName { get; set; }

    [BcfMandatory]
    public string Subject { get; set; }

    [BcfProperty]
    public object Tag1 { get; set; }

    [BcfProperty]
    public object Tag2 { get; set; }

    public override BcfValidatorMessage Validate()
    {
      // An unresolved type or an empty name skips the check.
      if (!FunctionType.IsValid() || string.IsNullOrEmpty(PropertyName))
        return null;

      try
      {
        // Any exception while reading the names is swallowed, and the check passes.
        var parameterNames = FunctionType.GetBcfPropertyNames(true, true);
        // Example: with declared {Rate, Amount}, Rate passes and Ratee is reported. The comparison
        // is ordinal and case-sensitive.
        if(parameterNames.All(p => p != PropertyName))
          return new ProjectValidatorMessage(true, false, false, "unknown {0} '{1}'", Subject, PropertyName);
      }
      catch (Exception)
      {
      }

      return null;
    }
  }
}
