namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// Flag checks on BcfRowMergeOption that decide how a row merge treats existing and new rows.
    /// </summary>
    internal static class BcfRowMergeOptionExtensions
    {
        /// <summary>
        /// <see langword="true" /> if the <paramref name="option"/> says when to update existing rows.
        /// </summary>
        /// <param name="option">The options.</param>
        /// <returns>Value indicating whether to alter existing rows.</returns>
        /// <remarks>
        /// It makes sure not to break the option combinations, that the <see cref="BcfRowMergeOption"/> says.
        /// </remarks>
        public static bool ShouldUpdate(this BcfRowMergeOption option)
        {
            // PreferAdd overrides Update, so Update | PreferAdd gives false here.
            return ((option & BcfRowMergeOption.Update) != 0) && ((option & BcfRowMergeOption.PreferAdd) == 0);
        }

        /// <summary>
        /// Predicate whether to allow merge rows as new rows to the target list.
        /// </summary>
        /// <param name="option">The options.</param>
        /// <returns><see langword="true"/> if the <paramref name="option"/> says '<see cref="BcfRowMergeOption.AllowAdd"/> or <see cref="BcfRowMergeOption.PreferAdd"/>'</returns>
        /// <remarks>
        /// It makes sure not to break the option combinations, that the <see cref="BcfRowMergeOption"/> says.
        /// </remarks>
        public static bool AllowOrPreferAdd(this BcfRowMergeOption option)
        {
            // Either flag on its own is enough to allow adding.
            return (option & (BcfRowMergeOption.AllowAdd | BcfRowMergeOption.PreferAdd)) != 0;
        }

        /// <summary>
        /// Predicate whether to find existing projectional.
        /// </summary>
        /// <param name="option">The options.</param>
        /// <returns><b>true</b> if the <paramref name="option"/> says '<see cref="BcfRowMergeOption.Update"/> or <see cref="BcfRowMergeOption.AllowAdd"/>'</returns>
        /// <remarks>
        /// It makes sure not to break the option combinations, that the <see cref="BcfRowMergeOption"/> says.
        /// </remarks>
        internal static bool RequiresRowComparision(this BcfRowMergeOption option)
        {
            // A matching existing row has to be looked up whenever rows may be updated or AllowAdd
            // is set.
            return option.ShouldUpdate() || ((option & BcfRowMergeOption.AllowAdd) != 0);
        }
    }
}
