/*
 * Immutable key pairing a tagged cell's column index with a fault mode ID; two keys are equal only
 * when both fields match, and the hash is built from the same two fields.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace MelbeBex.BusinessModel.Internals
{
    /// <summary>
    /// (タグ付きセル, 不具合モードID)
    /// </summary>
    internal struct FaultTagAddress : IEquatable<FaultTagAddress>
    {
        internal readonly short TaggedCellColumnIndex;
        /// <summary>
        /// Private, so outside code can read only the column, yet equality still depends on this
        /// ID.
        /// </summary>
        private readonly BcfFaultId _faultId;

        internal FaultTagAddress(short taggedColumnIndex, BcfFaultId faultId)
        {
            TaggedCellColumnIndex = taggedColumnIndex;
            _faultId = faultId;
        }

        [ExcludeFromCodeCoverage]
        public override bool Equals(object obj)
            => obj is FaultTagAddress && Equals((FaultTagAddress)obj);

        [ExcludeFromCodeCoverage]
        public bool Equals(FaultTagAddress other)
            => TaggedCellColumnIndex == other.TaggedCellColumnIndex && _faultId == other._faultId;

        /// <summary>
        /// Combines the fault ID's hash with the column index.
        /// </summary>
        public override int GetHashCode()
            => Util.GetHashCode(_faultId.GetHashCode(), TaggedCellColumnIndex);
    }
}
