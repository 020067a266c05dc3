/*
 * Pairs a row with an integer index; both are fixed at construction.
 */
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Internals
{
	internal struct RowToken
	{
		[NotNull]
		public readonly BcfRow Row;

		public readonly int Index;

		public RowToken([NotNull] BcfRow row, int index)
		{
			Row = row;
			Index = index;
		}
	}
}
