/*
 * Checks whether a compiled type matches a named type. The answer is false when the type is
 * missing or not resolved, or when no name is given. The name check comes second, so Is is called
 * only with a resolved type and a non-empty name.
 */
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
    public class IsTypeOfFunction
        : BcfFunctionBase<bool>
    {
        [BcfMandatory]
        public string TypeName
        {
            get;
            set;
        }

        [BcfMandatory]
        public CompiledType CompiledType
        {
            get;
            set;
        }

        public override bool Compute()
        {
            if (CompiledType == null || CompiledType.IsType() == false)
            {
                return false;
            }
            
            if (string.IsNullOrEmpty(TypeName))
            {
                return false;
            }
            
            return CompiledType.Is(TypeName);
        }   
    }
}
