/*
 * Counts the items that equal Value using object.Equals, so null matches null, and a null Items
 * array gives zero. For example, items [1, 2, 1] with Value 1 give 2.
 */
using System;
using System.Linq;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
    internal class CountValue<TParam>
        : BcfFunctionBase<int>
    {
        [BcfMandatory]
        public TParam[] Items 
        {
            get;
            set;
        }

        [BcfProperty]
        public TParam Value 
        {
            get;
            set;
        }

        public override int Compute()
        {
            if (this.Items == null)
            {
                return 0;
            }

            return this.Items.Count(b => object.Equals(b, this.Value));
        }
    }
}
