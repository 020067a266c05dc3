/*
 * Same deferred-raise pattern as the typed variant, for plain EventHandler subscribers that always
 * receive EventArgs.Empty; Suppress, defined per subclass, decides whether raising is skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Internal
{
#pragma warning disable 1573, 1591

	internal abstract class ExternalEventBase<TSender> : ExternalEvent
	{
		readonly EventHandler handlerField;
		protected readonly TSender Sender;

		internal ExternalEventBase(EventHandler handler, TSender sender)
		{
			handlerField = handler;
			Sender = sender;
		}

		internal override void Raise()
		{
			if (Suppress())
				return;
			handlerField(Sender, EventArgs.Empty);
		}

		internal override void RaiseSave([NotNull] List<Exception> exceptions)
		{
			if (Suppress())
				return;

			// Invoking subscribers one by one lets every handler run even if earlier ones throw;
			// their exceptions are collected for the caller.
			foreach (EventHandler item in handlerField.GetInvocationList().Cast<EventHandler>())
			{
				try
				{
					item(Sender, EventArgs.Empty);
				}
				catch (Exception e) // Save new exceptions.
				{
					exceptions.Add(e);
				}
			}
		}

	}
}
