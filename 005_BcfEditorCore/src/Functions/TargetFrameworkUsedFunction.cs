/*
 * Reports the full name of the target framework found by the type system's module resolver. Each
 * link in the chain from type system to loader result to resolver to framework is checked in turn.
 * Any missing link yields null instead of an exception.
 */
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
    public class TargetFrameworkUsedFunction
        : BcfFunctionBase<string>
    {
        [BcfMandatory]
        public TypeSystem2 TypeSystem
        {
            get;
            set;
        }

        public override string Compute()
        {
            if (this.TypeSystem == null)
            {
                return null;
            }

            if (this.TypeSystem.ModuleLoaderResult == null)
            {
                return null;
            }

            if (this.TypeSystem.ModuleLoaderResult.Resolver == null)
            {
                return null;
            }

            if (this.TypeSystem.ModuleLoaderResult.Resolver.TargetFramework == null)
            {
                return null;
            }

            return this.TypeSystem.ModuleLoaderResult.Resolver.TargetFramework.FullName;
        }
    }
}
