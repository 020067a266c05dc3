/*
 * Decides whether a property is loaded as a relation: true when its type names a known entity.
 * When an enumerable element type is given, that type alone decides, and PropType is ignored even
 * if it would match.
 */
using System;
using System.Linq;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
    public class LoadAsRelationFunction 
        : BcfFunctionBase<bool>
    {
        [BcfMandatory]
        public string[] AllEntityNames
        {
            get;
            set;
        }

        [BcfMandatory]
        public string EnumerablePropType
        {
            get;
            set;
        }

        [BcfMandatory]
        public string PropType
        {
            get;
            set;
        }

        public override bool Compute()
        {
            if (AllEntityNames == null)
            {
                return false;
            }
            if (EnumerablePropType != null)
            {
                return this.AllEntityNames.Contains(EnumerablePropType);
            }
            return PropType != null && this.AllEntityNames.Contains(this.PropType);
        }
    }
}
