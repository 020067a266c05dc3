/*
 * Reports a code-generation message when the current parameter row is a key in the model
 * structure's RedParameters map.
 */
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
  public class UnAvoidableCircularReferenceValidator : BcfValidatorBase
  {
    [BcfMandatory]
    public ModelStructure ModelStructure { get; set; }

    [BcfMandatory]
    public string AccessPathString { get; set; }

    public override BcfValidatorMessage Validate()
    {
      // CurrentRow is cast to ParameterRow, so this validator applies only to parameter rows.
      if (!ModelStructure.RedParameters.ContainsKey((ParameterRow)CurrentRow))
        return null;

      return new ProjectValidatorMessage(true, false, false, "Parameter Column Association with unavoidable circular reference");
    }
  }
}
