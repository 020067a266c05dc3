/*
 * Builds the type system from loaded modules, or passes on a redirected one when redirection is
 * switched on.
 */
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
  sealed class TypeSystem2Function : BcfFunctionBase<TypeSystem2>
  {
    [BcfMandatory]
    public ModuleLoaderResult ModuleLoaderResult { get; set; }

    [BcfProperty]
    public bool? Redirect { get; set; }

    [BcfProperty]
    public TypeSystem2 Redirected { get; set; }

    [BcfMandatory]
    public string ContextName { get; set; }

    public override TypeSystem2 Compute()
    {
      // A null Redirect counts as off. Redirected is returned as is, even when it is null.
      if (Redirect.HasValue && Redirect.Value) return Redirected;
      // Without a load result, the type's static GetDefault builds one for ContextName, so a type
      // system is still returned.
      if (ModuleLoaderResult == null) return new TypeSystem2(ModuleLoaderResult.GetDefault(ContextName, null));
      var result = new TypeSystem2(ModuleLoaderResult); 
      return result;
    }
  }
}
