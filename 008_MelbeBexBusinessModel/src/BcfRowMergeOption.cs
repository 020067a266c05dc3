/*
 * Bit flags for row merging; Merge is AllowAdd plus Update, value 1 + 4 = 5.
 */
using System;

namespace MelbeBex.BusinessModel
{
    [Flags]
    public enum BcfRowMergeOption
    {
        None = 0,
        AllowAdd = 1,
        PreferAdd = 2,
        Update = 4,
        Merge = AllowAdd + Update
    }
}
