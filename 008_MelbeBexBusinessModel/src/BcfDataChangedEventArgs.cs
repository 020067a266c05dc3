using JetBrains.Annotations;
using System;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// Contains additional information passed to the <see cref="BcfDataSet.DataChanged"/> event.
    /// </summary>
    public class BcfDataChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Builds the notification that says the change set was reset; it carries no change set,
        /// and Clear is true.
        /// </summary>
        internal static BcfDataChangedEventArgs Cleared() => new BcfDataChangedEventArgs();

        /// <summary>
        /// Only Cleared uses this constructor, which keeps Clear = true tied to a null ChangeSet.
        /// </summary>
        private BcfDataChangedEventArgs()
        {
            ChangeSet = null;
            Clear = true;
        }

        /// <summary>
        /// This form leaves Clear false, so a non-clearing event always carries a change set.
        /// </summary>
        internal BcfDataChangedEventArgs([NotNull] BcfChangeSet changeSet)
        {
            ChangeSet = changeSet;
        }

        /// <summary>
        /// Gets the same instance of <see cref="BcfDataSet.ChangeSet"></see> that was cleared before this event was raised. Can be null,
        /// if no data changed event was yet raised for this data set.
        /// </summary>
        [CanBeNull]
        public BcfChangeSet ChangeSet { get; }

        /// <summary>
        /// Gets a value indicating whether the <see cref= "BcfDataSet.ChangeSet" /> was cleared. If true, no changes are to be expected. If false,
        /// new minor changes were done to the data. The property <see cref="ChangeSet"/> contains a <see cref="BcfChangeSet"/> containing the changes done 
        /// since the last change log reset.
        /// </summary>
        public bool Clear { get; }
    }
}
