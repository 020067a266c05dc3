/*
 * Wraps an immutable array of rows as base-typed rows, and builds a view typed to the derived row
 * type lazily on first access, from the same array.
 */
using System.Collections.Immutable;
using System.Linq;

namespace MelbeBex.BusinessModel.Internals
{
	internal class ImmutableRowArrayBox<TRow> : BcfArrayBox<BcfRow>
        where TRow : BcfRow
	{
        private BcfArrayBox<TRow>? _typed;

        public static ImmutableRowArrayBox<TRow> Create(ImmutableList<BcfRow> list)
	    {
	        // LINQ Cast throws InvalidCastException here if any list element is not a TRow.
	        return new ImmutableRowArrayBox<TRow>(list.Cast<TRow>().ToImmutableArray().As<BcfRow>());

	    }
        public ImmutableRowArrayBox(ImmutableArray<BcfRow> array) : base(array, true)
	    {
	    }

	    public BcfArrayBox<TRow> Typed => _typed ??= new BcfArrayBox<TRow>(Array.CastArray<TRow>(), true);
	}
}
