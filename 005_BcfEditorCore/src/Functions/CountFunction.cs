/*
 * Counts the items in one or two arrays, optionally counting only distinct values per array.
 * Example: Values [1, 1, 2] and Values2 [2] give 4, or 3 with Distinct, because duplicates are
 * removed within each array but not across them. A null Values yields 0 even when Values2 is set.
 */
using System.Linq;
using MelbeBex.BusinessModel;
using JetBrains.Annotations;

namespace BcfEditor.Core.Functions {
    public sealed class CountFunction<TParam> : BcfFunctionBase<int?>
    {
        [PublicAPI]
        [BcfMandatory]
        public TParam[] Values { get; set; }
        [PublicAPI]
        [BcfProperty]
        public TParam[] Values2 { get; set; }
        /// <summary>
        /// 'true' if distinct only
        /// </summary>
        [PublicAPI]
        [BcfProperty]
        public bool Distinct { get; set; }

        public override int? Compute()
        {
            if( this.Values == null )
            {
                return 0;
            }
            int residual = this.Distinct ? this.Values.Distinct().Count() : this.Values.Length;
            if( this.Values2 != null )
            {
                residual += this.Distinct ? this.Values2.Distinct().Count() : this.Values2.Length;
            }
            return residual;
        }
    }
}
