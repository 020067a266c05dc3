/*
 * Cell-changed event raised with the row as sender, carrying the changed-cell arguments, and
 * skipped while that row is not Valid.
 */
using System;

namespace MelbeBex.BusinessModel.Internal
{
	/// <summary> External event of a row. </summary>
	internal sealed class ExternalRowEvent : ExternalEventBase<BcfRow, BcfCellChangedEventArgs>
	{
		public ExternalRowEvent(EventHandler<BcfCellChangedEventArgs> handler, BcfRow sender, BcfCellChangedEventArgs eventArgs)
			: base(handler, sender, eventArgs)
		{
		}

		internal override bool Suppress()
		{
			return Sender.RowState != BcfRowState.Valid;
		}
	}
}
