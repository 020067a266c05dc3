/*
 * Turns a module loading result into at most one message. A secondary error is checked first, then
 * a load error, then assembly resolution problems.
 */
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
  sealed class ModuleLoaderResultValidator : BcfValidatorBase
  {
    [BcfMandatory]
    public ModuleLoaderResult ModuleLoaderResult { get; set; }

    [BcfMandatory]
    public object Tag { get; set; }

    [BcfProperty]
    public bool Disabled { get; set; }

    public override BcfValidatorMessage Validate()
    {
      // Disabled skips the check, and a missing result is not reported here.
      if (Disabled || ModuleLoaderResult == null) return null;

      if (ModuleLoaderResult.Error2 != null){
        // Error2 already holds text, while Error is turned into text with ToString. Both produce
        // fatal messages.
        return new ProjectValidatorMessage(false, false, false, ModuleLoaderResult.Error2){Fatal = true}; }
      if (ModuleLoaderResult.Error != null) return new ProjectValidatorMessage(false, false, false, ModuleLoaderResult.Error.ToString()){Fatal = true};
      // Resolution failures on their own are not fatal, and the message points to the loaded
      // assemblies view.
      if (ModuleLoaderResult.AssemblyResolveErrors.Count != 0) return new ProjectValidatorMessage(false, true, false, "Assembly resolution issues; see 'View' - 'Loaded Assemblies'"){Fatal = false};
      return null;
    }
  }
}
