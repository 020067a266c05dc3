/*
 * Holds a typed handler, sender and event arguments captured at construction, and raises them
 * later unless the subclass's Suppress check says to skip.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Internal
{
#pragma warning disable 1573, 1591

	internal abstract class ExternalEventBase<TSender, TEventArgs> : ExternalEvent 
		where TEventArgs : EventArgs
	{
		readonly TEventArgs eventArgsField;
		readonly EventHandler<TEventArgs> handlerField;
		protected readonly TSender Sender;

		internal ExternalEventBase(EventHandler<TEventArgs> handler, TSender sender, TEventArgs eventArgs)
		{
			handlerField = handler;
			Sender = sender;
			eventArgsField = eventArgs;
		}

		internal override void Raise()
		{
			if (Suppress())
				return;
		
			// A throwing subscriber here stops the remaining ones and propagates.
			handlerField(Sender, eventArgsField);
		}

		/// <summary>
		/// Each subscriber is called on its own, so a throwing handler is recorded in exceptions
		/// and the remaining handlers still run.
		/// </summary>
		internal override void RaiseSave([NotNull] List<Exception> exceptions)
		{
			if (Suppress())
				return;

			foreach (EventHandler<TEventArgs> item in handlerField.GetInvocationList().Cast<EventHandler<TEventArgs>>())
			{
				try
				{
					item(Sender, eventArgsField);
				}
				catch (Exception e) // Save new exceptions.
				{
					exceptions.Add(e);
				}
			}
		}
 
	}
}
