/*
 * Tells whether null handling can be chosen for a column. That holds only when the column rejects
 * null, is not a key and has no converter behaviors, which are the same guards the other null
 * handling functions check first.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
    public class NullHandlingEnabledFunction
        : BcfFunctionBase<bool>
    {
        [BcfMandatory]
        public bool AllowNull 
        {
            get;
            set;
        }

        [BcfMandatory]
        public bool IsKeyColumn 
        {
            get;
            set;
        }

        [BcfMandatory]
        public int ConverterBehaviorCount 
        {
            get;
            set;
        }

        public override bool Compute()
        {
            if (this.AllowNull)
            {
                return false;
            }

            if (this.IsKeyColumn)
            {
                return false;
            }

            if (this.ConverterBehaviorCount != 0)
            {
                return false;
            }

            return true;
        }
    }
}
