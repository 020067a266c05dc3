using JetBrains.Annotations;
using System.Collections.Immutable;
using System.Linq;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// Represents a set of changes to one or more tables in a data set. Each instance in immutable. 
    /// </summary>
    public class BcfChangeSet
    {
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="addedRows">
        /// The rows added to their table. Can be null.
        /// </param>
        /// <param name="removedRows">
        /// The rows removed from their table. Can be null.
        /// </param>
        /// <param name="updatedCells">
        /// The cells whose value was set. Can be null.
        /// </param>
        /// <param name="updatedParentRow">
        /// The parent row cells whose value was set. Can be null.
        /// </param>
        /// <param name="updatedChildRows">
        /// The child row cells whose value was set. Can be null.
        /// </param>
        public BcfChangeSet(
            [CanBeNull] ImmutableHashSet<BcfRow> addedRows,
            [CanBeNull] ImmutableHashSet<BcfRow> removedRows,
            [CanBeNull] ImmutableHashSet<BcfCell> updatedCells,
            [CanBeNull] ImmutableHashSet<BcfParentRelationCell> updatedParentRow,
            [CanBeNull] ImmutableHashSet<BcfChildRelationCell> updatedChildRows)
        {
            // Null inputs become the shared empty sets, so every property is non-null and callers
            // never need null checks.
            AddedRows = addedRows ?? ImmutableHashSet<BcfRow>.Empty;
            RemovedRows = removedRows ?? ImmutableHashSet<BcfRow>.Empty;
            UpdatedCells = updatedCells ?? ImmutableHashSet<BcfCell>.Empty;
            UpdatedParentRow = updatedParentRow ?? ImmutableHashSet<BcfParentRelationCell>.Empty;
            UpdatedChildRows = updatedChildRows ?? ImmutableHashSet<BcfChildRelationCell>.Empty;
        }

        /// <summary>
        /// Gets the rows added to their table. Is never null.
        /// </summary>
        [NotNull]
        public ImmutableHashSet<BcfRow> AddedRows { get; }

        /// <summary>
        /// Gets the rows removed from their table. Is never null.
        /// </summary>
        [NotNull]
        public ImmutableHashSet<BcfRow> RemovedRows { get; }

        /// <summary>
        /// Gets the cells whose value has been set. Is never null.
        /// </summary>
        [NotNull]
        public ImmutableHashSet<BcfCell> UpdatedCells { get; }

        /// <summary>
        /// Gets the parent row cells whose value has been set. Is never null.
        /// </summary>
        [NotNull]
        public ImmutableHashSet<BcfParentRelationCell> UpdatedParentRow { get; }

        /// <summary>
        /// Gets the child row cells whose value has been set. Is never null.
        /// </summary>
        [NotNull]
        public ImmutableHashSet<BcfChildRelationCell> UpdatedChildRows { get; }

        /// <summary>
        /// Returns true if no entries are contained.
        /// </summary>
        public bool IsEmpty =>
               this == Empty 
            || AddedRows.IsEmpty && RemovedRows.IsEmpty && UpdatedCells.IsEmpty && UpdatedParentRow.IsEmpty && UpdatedChildRows.IsEmpty;

        /// <summary>
        /// Returns the union of this and the specified instance.
        /// </summary>
        /// <param name="other">
        /// The other instance to union with this one. Can be null.
        /// </param>
        [NotNull]
        public BcfChangeSet Union([CanBeNull] BcfChangeSet other)
        {
            // A null or empty argument adds nothing, so the existing instance is returned
            // unchanged instead of allocating a copy.
            if (other == null || other.IsEmpty)
            {
                return this;
            }

            // When only this side is empty, the other instance is returned as is; that is possible
            // because change sets are immutable.
            if (IsEmpty)
            {
                return other;
            }

            // Each category is unioned on its own, so an item present in both inputs appears once
            // in the result.
            return new BcfChangeSet(
                AddedRows.Union(other.AddedRows),
                RemovedRows.Union(other.RemovedRows),
                UpdatedCells.Union(other.UpdatedCells),
                UpdatedParentRow.Union(other.UpdatedParentRow),
                UpdatedChildRows.Union(other.UpdatedChildRows));
        }

        /// <summary>
        /// Gets a read-only instance with no entries.
        /// </summary>
        public static readonly BcfChangeSet Empty = new BcfChangeSet(null, null, null, null, null);
    }
}
