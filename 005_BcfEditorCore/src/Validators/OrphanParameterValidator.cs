/*
 * Reports parameters that exist while no function type name is set. A non-empty FunctionTypeName,
 * or a null or empty ParameterIds array, means no problem.
 */
using MelbeBex.BusinessModel;
using System;

namespace BcfEditor.Core.Validators
{
  internal sealed class OrphanParameterValidator : BcfValidatorBase
  {
    [BcfMandatory] public string FunctionTypeName { get; set; }

    [BcfMandatory] public Guid[] ParameterIds { get; set; }

    [BcfProperty]
    public object Tag1 { get; set; }

    [BcfProperty]
    public object Tag2 { get; set; }

    public override BcfValidatorMessage Validate()
    {
      if (!string.IsNullOrEmpty(FunctionTypeName))
        return null;

      if (ParameterIds == null || ParameterIds.Length == 0)
        return null;

      // Reached only when the name is null or empty and at least one id exists.
      return new ProjectValidatorMessage(true, false, false, "parameters without function");
    }
  }
}
