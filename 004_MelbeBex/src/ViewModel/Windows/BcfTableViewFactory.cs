/*
 * Maps table names to the constructors and reflected-member settings used to build table views and
 * row views. RegisterViewType validates its arguments and stores an Item, and once LockInstance
 * has run, every further registration throws. ValidateFactory checks a data set against the
 * registrations: each child or parent relation named by a registered table must exist on that
 * table, and the table at its other end must also be registered. Item copies the caller's
 * collections when it is created.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using MelbeBex.BusinessModel;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Windows
{
	public class BcfTableViewFactory
	{
		internal readonly Dictionary<string, Item> ViewTypes;

		public BcfTableViewFactory() { ViewTypes = new Dictionary<string, Item>(); }

		private bool _isLocked;

		internal void LockInstance() { _isLocked = true; }

		internal static void ValidateFactory(BcfDataSet dataSet, BcfTableViewFactory viewFactory)
		{
			// If a registration exists under the key string.Empty, the method returns without
			// checking any table.
			if (viewFactory.ViewTypes.ContainsKey(string.Empty))
			{
				return;
			}
			foreach (var curTable in dataSet.Tables)
			{
				// Tables with no registration are not checked.
				if (!viewFactory.IsRegistered(curTable.Name))
				{
					continue;
				}
				var te = viewFactory.GetTypeEntry(curTable.Name);
				foreach (var relName in te.ReflectedChildViews.Keys)
				{
					BcfRelation relation;
					// Each reflected child-view key must name a to-child relation of this table.
					// That relation's child table must itself be registered, otherwise building
					// its views would fail.
					if (!curTable.ToChildRelations.TryGetRelation(relName, out relation))
					{
						throw new ArgumentException(string.Format("Table '{0}' has no relation '{1}' to manage child views", curTable.Name, relName), nameof(viewFactory));
					}
					if (!viewFactory.ViewTypes.ContainsKey(relation.ChildTable.Name))
					{
						throw new ArgumentException(string.Format("Table '{0}' relation '{1}' child view '{2}' not registered", curTable.Name, relName, relation.ChildTable.Name), nameof(viewFactory));
					}
				}
				foreach (var relName in te.ReflectedParentRowViews.Keys)
				{
					BcfRelation relation;
					// The same rule as above, applied to parent relations and their parent tables.
					if (!curTable.ToParentRelations.TryGetRelation(relName, out relation))
					{
						throw new ArgumentException(string.Format("Table '{0}' has no relation '{1}' to manage parent rowviews", curTable.Name, relName), nameof(viewFactory));
					}
					if (!viewFactory.ViewTypes.ContainsKey(relation.ParentTable.Name))
					{
						throw new ArgumentException(string.Format("Table '{0}' relation '{1}' parent view '{2}' not registered", curTable.Name, relName, relation.ParentTable.Name), nameof(viewFactory));
					}
				}
			}
		}

		/// <summary>
		/// The keys of reflectedChildViews and reflectedParentRowViews are relation names, which
		/// ValidateFactory checks. For parent row views, the values become the property names
		/// returned by BcfReflectedParentRelationCollection.GetPropertyName.
		/// </summary>
		public void RegisterViewType<TTableView, TRowView>([NotNull] string tableName,
		                                                   [NotNull] Func<BcfTableViewBuilder, TTableView> tableViewConstructor,
		                                                   [NotNull] Func<BcfRowViewBuilder, TRowView> rowViewConstructor,
		                                                   [NotNull] IEnumerable<string> reflectedColumns,
		                                                   [NotNull] IDictionary<string, string> reflectedChildViews,
		                                                   [NotNull] IDictionary<string, string> reflectedParentRowViews)
			where TTableView : BcfTableViewBase<TRowView>
			where TRowView : BcfRowView
		{
			ValidateRegisterViewType(tableName, tableViewConstructor, rowViewConstructor,
			                         reflectedColumns, reflectedChildViews, reflectedParentRowViews);
			// Validation runs first, so a failed call stores nothing. A duplicate tableName makes
			// Dictionary.Add throw ArgumentException.
			ViewTypes.Add(tableName, new Item(typeof(TTableView), tableViewConstructor, typeof(TRowView), rowViewConstructor, reflectedColumns,
			                                  reflectedChildViews, reflectedParentRowViews));
		}

		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		private void ValidateRegisterViewType<TTableView, TRowView>(string tableName, Func<BcfTableViewBuilder, TTableView> tableViewConstructor,
		                                                            Func<BcfRowViewBuilder, TRowView> rowViewConstructor, IEnumerable<string> reflectedColumns,
		                                                            IDictionary<string, string> reflectedChildViews,
		                                                            IDictionary<string, string> reflectedParentRowViews)
			where TTableView : BcfTableViewBase<TRowView>
			where TRowView : BcfRowView
		{
			if (tableName == null)
			{
				throw new ArgumentNullException(nameof(tableName));
			}
			if (tableViewConstructor == null)
			{
				throw new ArgumentNullException(nameof(tableViewConstructor));
			}
			if (rowViewConstructor == null)
			{
				throw new ArgumentNullException(nameof(rowViewConstructor));
			}
			if (reflectedColumns == null)
			{
				throw new ArgumentNullException(nameof(reflectedColumns));
			}
			if (reflectedChildViews == null)
			{
				throw new ArgumentNullException(nameof(reflectedChildViews));
			}
			if (reflectedParentRowViews == null)
			{
				throw new ArgumentNullException(nameof(reflectedParentRowViews));
			}
			// The lock is checked after the null checks, so a null argument reports
			// ArgumentNullException even on a locked factory.
			if (_isLocked)
			{
				throw new InvalidOperationException("TableFactory instance is locked");
			}
		}

		[NotNull]
		internal Item GetTypeEntry([NotNull] string tableName)
		{
			Item result;
			if (ViewTypes.TryGetValue(tableName, out result))
			{
				return result;
			}
			// Unregistered names throw instead of returning null.
			throw new InvalidOperationException(string.Format("Table '{0}' not registered.", tableName));
		}

		internal bool IsRegistered(string tableName) { return ViewTypes.ContainsKey(tableName); }

		[NotNull]
		internal BcfTableViewBase CreateView(string tableName, BcfTableViewBuilder tableViewBuilder)
		{
			var te = GetTypeEntry(tableName);
			if (te == null) throw new ArgumentException("view not registered - excluded?");
			// Runs the table view constructor registered for the table, passing it the builder.
			return te.RowViewCollectionConstructor(tableViewBuilder);
		}

		/// <summary>
		/// One registration. The reflected settings are copied into an array and immutable
		/// dictionaries, so later changes to the caller's collections do not affect it.
		/// </summary>
		internal class Item
		{
			[NotNull]
			internal readonly Type RowViewCollectionType;
			[CanBeNull]
			internal readonly Type RowViewType;
			[NotNull]
			internal readonly Func<BcfTableViewBuilder, BcfTableViewBase> RowViewCollectionConstructor;
			[NotNull]
			internal readonly Func<BcfRowViewBuilder, BcfRowView> RowViewConstructor;
			[NotNull]
			internal readonly string[] ReflectedColumns;
			[NotNull]
			internal readonly ImmutableDictionary<string, string> ReflectedChildViews;
			[NotNull]
			internal readonly ImmutableDictionary<string, string> ReflectedParentRowViews;

			public Item(Type viewCollectionType, Func<BcfTableViewBuilder, BcfTableViewBase> viewCollectionConstructor,
			            Type rowViewType, Func<BcfRowViewBuilder, BcfRowView> rowViewConstructor, IEnumerable<string> reflectedColumns,
			            IDictionary<string, string> reflectedChildViews, IDictionary<string, string> reflectedParentRowViews)
			{
				RowViewCollectionType = viewCollectionType;
				RowViewCollectionConstructor = viewCollectionConstructor;
				RowViewType = rowViewType;
				RowViewConstructor = rowViewConstructor;
				ReflectedColumns = reflectedColumns.ToArray();
				ReflectedChildViews = reflectedChildViews.ToImmutableDictionary();
				ReflectedParentRowViews = reflectedParentRowViews.ToImmutableDictionary();
			}
		}
	}
}
