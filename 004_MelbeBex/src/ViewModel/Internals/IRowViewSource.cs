/*
 * Contracts for row-view sources: item enumeration, change events, custom-view and disposability
 * flags, and an update plan index, with an optional Disposed event.
 */
using System;
using System.Collections.Generic;
using MelbeBex.ViewModel.Windows;

namespace MelbeBex.ViewModel.Internals
{
	internal interface IDisposableRowViewSource : IRowViewSource
	{
		event EventHandler Disposed;
	}

	internal interface IRowViewSource
	{
		event EventHandler<RowViewCollectionChangedEventArgs> RowViewCollectionChanged;
		IEnumerable<BcfRowView> InnerListItems();
		bool IsCustomView { get; }
		bool CanDispose { get; }
		int GetUpdatePlanIndex();
	}
}
