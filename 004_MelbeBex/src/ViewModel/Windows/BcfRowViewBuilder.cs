/*
 * Collects what is needed to construct one row view (source row, repository, virtual properties,
 * view id, primary collection and a fake flag) and passes itself to the row view constructor
 * registered for the repository's table.
 */
using System.Collections.Generic;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Windows
{
	public sealed class BcfRowViewBuilder
	{
		[NotNull]
		internal readonly BcfRowViewRepository Repository;
		
		[CanBeNull]
		private readonly Dictionary<string, object> _virtualProperties;
		private readonly bool _isFakeRowView;
		[CanBeNull]
		private readonly BcfRow _row;

		public int RowViewId { get; private set; }
		internal readonly CollectionViewModelBase PrimaryCollection;

		/// <summary>
		/// The row's RowId becomes the view id, which lets the repository find a view again from
		/// its row. This form has no virtual properties and is never fake.
		/// </summary>
		internal BcfRowViewBuilder([NotNull] BcfRow row, BcfRowViewRepository repository)
			 : this(row, repository, null, row.RowId) { }

		/// <summary>
		/// The row may be null here, and in that case rowViewId is the only identity the view gets.
		/// </summary>
		internal BcfRowViewBuilder([CanBeNull] BcfRow row, [NotNull] BcfRowViewRepository repository,
		                           [CanBeNull] Dictionary<string, object> virtualProperties, int rowViewId,
		                           CollectionViewModelBase primaryCollection = null,
		                           bool isFakeRowView = false)
		{
			RowViewId = rowViewId;

			_row = row;

			Repository = repository;
			_virtualProperties = virtualProperties;
			_isFakeRowView = isFakeRowView;
			PrimaryCollection = primaryCollection;
		}

		[CanBeNull]
		public BcfRow Row
		{
			get { return _row; }
		}

		[CanBeNull]
		public Dictionary<string, object> VirtualProperties
		{
			get { return _virtualProperties; }
		}

		public bool IsFakeRowView
		{
			get { return _isFakeRowView; }
		}

		internal BcfRowView Built()
		{
			// Only constructs the view; adding it to the repository is left to the caller.
			return Repository.FactoryItem.RowViewConstructor(this);
		}
	}
}
