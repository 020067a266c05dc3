/*
 * Exposes an array of notification forwards that may be null.
 */
using MelbeBex.ViewModel.Windows;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Internals
{
	internal interface IForwardCollection
	{
		[CanBeNull]
		BcfNotificationForward[] Forwards { get; }
	}
}
