using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using MelbeBex.BusinessModel.Internals;
using Contracts = System.Diagnostics.Contracts.Contract;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
	/// <summary>Represents a "cell" of a <see cref="BcfRow"/> for a given <see cref="BcfChildRelation{TRow}"/>.
	/// Has a list of child <see cref="BcfRow"/>s for the given <see cref="BcfChildRelation{TRow}"/>.
	/// Because the number of children may be variable, the cell may be "empty".</summary>
	[DebuggerDisplay("{" + nameof(ChildRelation) + "." + nameof(ChildRelation.Name) + "} " + nameof(Count) + " = {" + nameof(Count) + "}")]
	public sealed class BcfChildRelationCell<TRow> : BcfChildRelationCell, IReadOnlyList<TRow> where TRow : BcfRow
	{
		internal BcfChildRelationCell([NotNull] BcfRelation relation, [NotNull] BcfRow owningRow) : base(relation, owningRow) {}

		[NotNull]
		public new TRow this[int index] => Immutable[index];

		[NotNull]
		public new BcfReadOnlyArrayList<TRow> Immutable => ((RowArrayBox<TRow>) base.Immutable).Typed;

		[ExcludeFromCodeCoverage]
		IEnumerator IEnumerable.GetEnumerator() => GetEnumeratorObject();
		IEnumerator<TRow> IEnumerable<TRow>.GetEnumerator() => GetEnumeratorObject();

		/// <summary>
		/// foreach on the cell binds to this typed enumerator; the interface forms above go
		/// through GetEnumeratorObject instead.
		/// </summary>
		public new BcfListEnumerator<TRow> GetEnumerator() => Immutable.GetEnumerator(this);
		private IEnumerator<TRow> GetEnumeratorObject() => Immutable.GetEnumeratorObject(this);

		#region ArrayEquals implements

		/// <summary>
		/// Overrides let the base build typed storage, keeping the cast in Immutable valid.
		/// </summary>
		internal override ArrayBox<BcfRow> EmptyArray => RowArrayBox<TRow>.Empty;

		internal override ArrayBox<BcfRow> ArrayFromList(ImmutableList<BcfRow>.Builder list) => RowArrayBox<TRow>.Create(list);
		#endregion
	}
}
