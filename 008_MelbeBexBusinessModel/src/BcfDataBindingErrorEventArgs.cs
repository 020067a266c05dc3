/*
 * Carries the exception from a data binding error; a null exception throws ArgumentNullException.
 */
using System;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
	public class BcfDataBindingErrorEventArgs : EventArgs
	{
		public BcfDataBindingErrorEventArgs([NotNull]Exception exception)
		{
			Exception = exception ?? throw new ArgumentNullException(nameof(exception));
		}

		public Exception Exception { get; }
	}
}
