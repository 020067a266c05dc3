/*
 * Related-row cell event, skipped by the base class whenever the owning row's state is anything
 * other than Valid.
 */
using System;

namespace MelbeBex.BusinessModel.Internal
{
	internal sealed class ExternalRelatedRowEvent : ExternalEventBase<BcfRelatedRowCell>
	{
		public ExternalRelatedRowEvent(EventHandler handler, BcfRelatedRowCell sender)
			: base(handler, sender)
		{
		}

		internal override bool Suppress()
		{
			return Sender.Row.RowState != BcfRowState.Valid;
		}
	}
}
