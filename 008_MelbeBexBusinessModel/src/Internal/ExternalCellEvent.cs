/*
 * Cell event that the base class skips whenever the cell's row is not Valid.
 */
using System;

namespace MelbeBex.BusinessModel.Internal
{
	internal sealed class ExternalCellEvent : ExternalEventBase<BcfCell>
	{
		public ExternalCellEvent(EventHandler handler, BcfCell sender)
			: base(handler, sender)
		{
		}

		internal override bool Suppress()
		{
			return Sender.Row.RowState != BcfRowState.Valid;
		}
	}
}
