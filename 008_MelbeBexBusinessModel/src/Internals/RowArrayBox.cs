/*
 * Wraps a row array as an ArrayBox<BcfRow> while also exposing it as ArrayBox<TRow>. Both Create
 * and Empty pass a real TRow[], which array covariance lets the base hold as BcfRow[], so Typed
 * can cast InnerArray back.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace MelbeBex.BusinessModel.Internals
{
    // The implementation is a bit more complicated, since RowArrayBox<MyRow>.ToArray() should return MyRow[]
    [SuppressMessage("ReSharper", "UnassignedReadonlyField")]
    internal class RowArrayBox<TRow> : ArrayBox<BcfRow>
        where TRow : BcfRow
    {
        public static RowArrayBox<TRow> Create(ImmutableList<BcfRow>.Builder list)
        {
            // Cast throws InvalidCastException if any row in the list is not a TRow.
            return new RowArrayBox<TRow>(list.Cast<TRow>().ToArray());
        }

        public static readonly RowArrayBox<TRow> Empty = new RowArrayBox<TRow>(EmptyArray<TRow>.Value);

        private RowArrayBox(BcfRow[] array)
            : base(array, true, null) { }
        private ArrayBox<TRow> _typed;
        /// <summary>
        /// Created on first access and cached; it wraps the same array.
        /// </summary>
        public ArrayBox<TRow> Typed => _typed ?? (_typed = new ArrayBox<TRow>((TRow[])InnerArray, true, null));
    }
}
