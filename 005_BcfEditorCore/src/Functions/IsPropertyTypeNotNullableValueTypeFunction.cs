/*
 * Tells whether a property's compiled type is a value type that cannot hold null, returning false
 * for an invalid type instead of asking it.
 */
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
    internal sealed class IsPropertyTypeNotNullableValueTypeFunction
        : BcfFunctionBase<bool>
    {
        [BcfMandatory]
        public CompiledType PropertyType
        {
            get;
            set;
        }

        public override bool Compute()
        {
            if (this.PropertyType.IsValid() == false)
            {
                return false;
            }
            return this.PropertyType.IsNotNullableValueType();
        }
    }
}
