using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;
using System;
using System.Collections.Immutable;
using System.Collections.ObjectModel;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// Represents the current faults of a <see cref="BcfDataSet"/>. Each <see cref="BcfRule" /> on each <see cref="BcfRow"/> can have 0 or 1 <see cref="BcfFault"/>.
    /// </summary>
    public sealed class BcfFaultCollection : ReadOnlyCollection<BcfFault>
    {
        /// <summary>
        /// Points to the same object as the base class Items, so changes made here show through the
        /// read-only view.
        /// </summary>
        [NotNull]
        private readonly InternalFaultCollection _innerList;

        internal BcfFaultCollection()
            : base(new InternalFaultCollection())
        {
            // The cast holds because the base constructor was just handed an
            // InternalFaultCollection.
            _innerList = (InternalFaultCollection)Items;
        }

        internal void RemoveInfo([NotNull] BcfFault fault) => _innerList.Remove(fault);

        internal void InsertInfo([NotNull] BcfFault fault) => _innerList.Add(fault);

        /// <summary>
        /// Replaces the stored fault at the same position so the collection order stays stable. A
        /// fault with this id must already exist, because the lookup by id comes first.
        /// </summary>
        internal void UpdateInfo([NotNull] BcfFault fault)
        {
            var index = _innerList.IndexOf(_innerList[fault.FaultId]);
            _innerList.RemoveAt(index);
            _innerList.Insert(index, fault);
        }

        /// <summary>
        /// Returns the fault with the specified <paramref name="faultId"/>. If no fault exists, a <see cref="KeyNotFoundException"/> is thrown. 
        /// </summary>
        /// <param name="faultId">
        /// The ID of the to be retrieved fault.
        /// </param>
        [NotNull]
        public BcfFault this[BcfFaultId faultId] => _innerList[faultId];

        /// <summary>
        /// Determines whether the fault with the specified <paramref name="faultId"/> exists.
        /// </summary>
        /// <param name="faultId">
        /// The ID of the to be returned fault.
        /// </param>
        public bool Contains(BcfFaultId faultId) => _innerList.Contains(faultId);

        internal bool TryGetValue(BcfFaultId faultId, out BcfFault value) => _innerList.TryGetValue(faultId, out value);

        /// <summary>
        /// Determines whether the fault for the specified <paramref name="row"/> and <paramref name="rule"/> exists.
        /// </summary>
        /// <param name="row">
        /// The row to check. Can be null.
        /// </param>
        /// <param name="rule">
        /// The rule to check. Can be null.
        /// </param>
        [ContractAnnotation("row:null=>false;rule:null=>false")]
        public bool Contains([CanBeNull] BcfRow row, [CanBeNull] BcfRule rule)
        {
            // A null row or rule can have no fault, so the answer is false and no fault id is
            // built.
            if (row == null || rule == null)
            {
                return false;
            }

            return Contains(rule.GetFaultId(row));
        }

        /// <summary>
        /// Returns the fault with the specified <paramref name="faultId"/> if it exists otherwise null. 
        /// </summary>
        /// <param name="faultId">
        /// The ID of the to be retrieved fault.
        /// </param>
        [CanBeNull]
        public BcfFault TryGetFault(BcfFaultId faultId)
        {
            return TryGetValue(faultId, out var value) ? value : null;
        }

        /// <summary>
        /// Returns the fault for the specified <paramref name="row"/> and <paramref name="rule"/> if it exists otherwise null.
        /// </summary>
        /// <param name="row">
        /// The row for which to return the fault. Can be null.
        /// </param>
        /// <param name="rule">
        /// The rule for which to return the fault. Can be null.
        /// </param>
        [ContractAnnotation("row:null=>null;rule:null=>null; row:notnull,rule:notnull=>canbenull")]
        public BcfFault TryGetFault(BcfRow row, BcfRule rule)
        {
            // Mirrors Contains: a null row or rule gives null rather than an exception.
            if (row == null || rule == null)
            {
                return null;
            }

            return TryGetFault(rule.GetFaultId(row));
        }

        /// <summary>
        /// Discarding is the same as clearing the faults.
        /// </summary>
        internal void Discard()
        {
            Clear();
        }

        internal void Clear() => _innerList.Clear();
    }
}
