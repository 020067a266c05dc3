using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// Provides a computerized intermediary between business logic and client data access
    /// through the use of <see cref="BcfTransaction"/>s.
    /// </summary>
    /// <remarks>
    /// <para>
    /// DataSet provides a facility for grouping changes into a logical unit known as a <see cref="BcfTransaction"/>.
    /// Transactions provide the ability to determine which changes were part of the same set of
    /// changes to the data.  The primary scenarios for this mechanism are notifications of the
    /// changing data and grouping changes for the Undo/Redo facility.
    /// </para>
    /// <para>
    /// If <see cref="BcfTransactionBuilder.Name"/> is null, <see
    /// cref="BcfTransactionBuilder.Reason"/> is used to automatically create a name for the
    /// BcfTransaction.
    /// </para>
    /// </remarks>
    /// <seealso cref="BcfTransaction"/>
    public class BcfTransactionBuilder
    {
        /// <summary>
        /// The low two bits hold the micro-transaction mode as a small integer, not as a flag, so
        /// values 0 to 3 fit and anything wider would spill into the EnforceConstraints bit.
        /// </summary>
        internal const int MicroTransactionMask = 0x3;
        internal const int EnforceConstraintsMask = 0x4;
        internal const int TriggersEnabledMask = 0x8;
        internal const int IsValidBuilderMask = 0x10;
        /// <summary>
        /// Defaults are micro-transaction mode 1, constraints enforced and triggers enabled; the
        /// valid-builder bit starts clear. Numerically 0x1 | 0x4 | 0x8 = 0xD.
        /// </summary>
        internal const int DefaultMask = 0x1 | EnforceConstraintsMask | TriggersEnabledMask;

        /// <summary>
        /// All boolean options and the micro-transaction mode share this one integer, so every mask
        /// must stay disjoint from the others.
        /// </summary>
        private int _flags = DefaultMask;

        /// <summary>
        /// If the BcfTransaction is for <see cref="BcfTransactionCreationReason.CellUpdate"/>,
        /// this represents the row/column being updated.
        /// </summary>
        [CanBeNull]
        public BcfCell UpdateCell { get; set; }

        /// <summary>
        /// If the BcfTransaction is for <see
        /// cref="BcfTransactionCreationReason.SetParentRow"/>, this represents the child row that
        /// is being updated.
        /// </summary>
        [CanBeNull]
        public BcfParentRelationCell UpdateRelatedRowCell { get; set; }

        /// <summary>
        /// If the BcfTransaction is for <see
        /// cref="BcfTransactionCreationReason.AddChildRow"/>/<see
        /// cref="BcfTransactionCreationReason.RemoveChildRow"/>, this represents the parent row
        /// that is being updated.
        /// </summary>
        [CanBeNull]
        public BcfChildRelationCell UpdateRelatedRowsCell { get; set; }

        /// <summary>
        /// If the BcfTransaction is for <see cref="BcfTransactionCreationReason.AddRow"/>/<see
        /// cref="BcfTransactionCreationReason.DeleteRow"/>, this represents the row being added/deleted.
        /// </summary>
        [CanBeNull]
        public BcfRow Row { get; set; }

        /// <summary>
        /// Why is the BcfTransaction being created?
        /// </summary>
        public BcfTransactionCreationReason Reason { get; set; }

        /// <summary>
        /// Does the BcfTransaction support isolation of Transactions, where a column value in a
        /// parent row cannot change while a child row is in this transaction.
        /// </summary>
        public bool EnforceConstraints
        {
            get { return GetFlag(EnforceConstraintsMask); }
            set { SetFlag(value, EnforceConstraintsMask); }
        }

        /// <summary>
        /// Micro-transaction mode.
        /// </summary>
        public BcfMicroTransactionMode MicroTransactionMode
        {
            // Only the two mode bits are read, so the other flags never leak into the returned
            // mode.
            get { return (BcfMicroTransactionMode) (_flags & MicroTransactionMask); }
            // The old mode bits are cleared before the new value is ORed in; without the clear,
            // switching from mode 1 to mode 2 would leave 3. A value above 3 would set other flag
            // bits.
            set { _flags = (_flags & ~MicroTransactionMask) | (int) value; }
        }

        /// <summary>
        /// Sets or clears every bit in the mask; the masks used here each hold a single bit.
        /// </summary>
        private void SetFlag(bool value, int mask)
        {
            if (value)
            {
                _flags |= mask;
                return;
            }

            _flags &= ~mask;
        }

        private bool GetFlag(int mask)
        {
            // True if any bit of the mask is set; for the two-bit mode mask this would be true for
            // any nonzero mode.
            return (_flags & mask) != 0;
        }

        /// <summary>
        /// An explicit name for the BcfTransaction.
        /// </summary>
        [CanBeNull]
        public string Name { get; set; }

        /// <summary>
        /// Do triggers need to run for updates inside the transaction?
        /// </summary>
        public bool TriggersEnabled
        {
            get { return GetFlag(TriggersEnabledMask); }
            set { SetFlag(value, TriggersEnabledMask); }
        }

        /// <summary>
        /// Kept in the same flag word as the public options, so assigning MicroTransactionMode with
        /// an out-of-range value could disturb it.
        /// </summary>
        internal bool IsValidBuilder
        {
            get { return GetFlag(IsValidBuilderMask); }
            set { SetFlag(value, IsValidBuilderMask); }
        }
    }
}
