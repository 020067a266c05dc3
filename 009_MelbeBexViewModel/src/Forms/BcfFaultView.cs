/*
 * Wraps one fault for display and exposes its id and text, keeping the same fault for the
 * wrapper's whole lifetime. Subclasses can override the message text and the discard hook.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using MelbeBex.BusinessModel;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Forms
{
	[DebuggerDisplay("{Fault}")]
	public class BcfFaultView
	{
		protected internal BcfFaultView([NotNull] BcfFault fault)
		{
			if (fault == null)
			{
				throw new ArgumentNullException(nameof(fault));
			}
			Fault = fault;
		}

		[Browsable(false), NotNull]
		public BcfFault Fault { get; }

		[Browsable(false)]
		public BcfFaultId FaultId { get { return Fault.FaultId; } }

		/// <summary>
		/// Discard only forwards to the overridable hook, and the base hook does nothing.
		/// </summary>
		internal void Discard() { OnDiscard(); }
		protected virtual void OnDiscard() {}

		public override string ToString() { return Fault.ToString(); }
		public string ToString([NotNull] IFormatProvider formatProvider) { return Fault.ToString(formatProvider); }

		[NotNull]
		public virtual string MessageText { get { return ToString(); } }
	}
}
