using System;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Design {

    public struct BcfRelationStep : IEquatable<BcfRelationStep> {
        public static bool operator ==(BcfRelationStep left, BcfRelationStep right) {
            return left.Equals(right);
        }

        public static bool operator !=(BcfRelationStep left, BcfRelationStep right) {
            return !( left == right );
        }

        #region Basics

        public BcfRelationStep(
            bool toParent, [NotNull] string relationName, bool distinctRows) {
            if ( relationName == null ) {
                throw new ArgumentNullException("relationName");
            }
            RelationName = relationName;
            // Both options pack into one int, so toParent and distinctRows both true gives 3.
            _flags =
                ( toParent ? ToParentMask : 0 ) |
                ( distinctRows ? DistinctMask : 0 );
        }

        /// <summary>
        /// The name of the DataRelation from the table in the previous step or, for the first step, in the start table.
        /// </summary>
        public string RelationName { get; }

        /// <summary>
        /// Indicates whether this relation step is 'up to the parent' (<c>true</c>) or 'down to the child' (<c>false</c>).
        /// </summary>
        public bool ToParent => ( _flags & ToParentMask ) != 0;

        /// <summary>
        /// Indicates whether this relation step's query should return distinct rows.
        /// </summary>
        public bool DistinctRows => ( _flags & DistinctMask ) != 0;

        #region BitMasks

        private const int ToParentMask = 1 << 0;
        private const int DistinctMask = 1 << 1;
        #endregion BitMasks

        private readonly int _flags;

        public override string ToString() {
            // A parent step over "Orders" without distinct rows prints "-Orders*"; a child step
            // with distinct rows prints "+Orders%".
            return ( ToParent ? "-" : "+" ) + RelationName + ( DistinctRows ? "%" : "*" );
        }

        public bool Equals(BcfRelationStep other) {
            // Names compare ordinal and case-sensitive, so "Orders" and "orders" count as
            // different steps.
            return _flags == other._flags && String.Equals(RelationName, other.RelationName);
        }

        public override bool Equals(object obj) {
            if ( obj == null ) {
                return false;
            }
            return obj is BcfRelationStep && Equals((BcfRelationStep)obj);
        }

        public override int GetHashCode() {
            unchecked {
                // default(BcfRelationStep) skips the constructor, so RelationName can be null here
                // and then hashes as 0. unchecked lets the multiply wrap instead of throwing.
                return ( _flags * 397 ) ^ (RelationName != null ? RelationName.GetHashCode() : 0);
            }
        }
        #endregion Basics
    }
}
