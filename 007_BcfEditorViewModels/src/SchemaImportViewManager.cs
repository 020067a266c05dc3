/*
 * Builds the view layer for a schema import as a root, entity and prop hierarchy of table views
 * and binding sources over a SchemaImportDataSet. The public constructor first builds a view
 * factory that registers each table view type. For each type it records the row view factory, the
 * bound property names, the child view names and the parent row view names, then hands the factory
 * to the base. InitializeBindingSources chains the three binding sources along the data set's
 * relations and sorts the lower two by name. The remaining members cast base views and the data
 * set to their concrete types.
 */
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;
using System.Collections.Generic;
using System.ComponentModel;

namespace BcfEditor.ViewModels
{
	public class SchemaImportViewManager : BcfHierarchicalViewManager
	{
		/// <summary>
		/// Order matters: each branch source takes the source made just before it as its parent, so
		/// Root must be assigned before Entity and Entity before Prop, and the sorts read both
		/// branch sources afterwards.
		/// </summary>
		public override void InitializeBindingSources()
		{
			RootBindingSource = AddRootBindingSource("Root", DataSet.RootTable, b => new RootBindingSource(b));
			EntityBindingSource = AddBranchBindingSource("Entity", RootBindingSource, DataSet.EntitiesInRootRelation, b => new EntityBindingSource(b));
			PropBindingSource = AddBranchBindingSource("Prop", EntityBindingSource, DataSet.PropsInEntityRelation, b => new PropBindingSource(b));

			// Entities sort ascending by EntityName; the property descriptor is looked up with
			// nameof, so it follows renames of the row view property.
			EntityBindingSource.List.Sort(new ListSortDescriptionCollection(new[] { 
				new ListSortDescription(EntityBindingSource.List.Repository.GetRowViewProperties()[nameof(EntityRowViewModel.EntityName)], ListSortDirection.Ascending) 
			}));

			PropBindingSource.List.Sort(new ListSortDescriptionCollection(new[] { 
				new ListSortDescription(PropBindingSource.List.Repository.GetRowViewProperties()[nameof(PropRowViewModel.PropName)], ListSortDirection.Ascending) 
			}));
		}

		// BindingSource
		public PropBindingSource  PropBindingSource { get; set; }

		public EntityBindingSource EntityBindingSource { get; set; }

		public RootBindingSource RootBindingSource { get; set; }

		// TableViewFactoryをセットアップ
		private static BcfTableViewFactory CreateViewFactory()
		{
			var viewFactory = new BcfTableViewFactory();
			// The string list names the row view's bound properties. The first dictionary maps a
			// relation name to the child table view property, and the second maps a relation name
			// to the parent row view property. Root has no parent and Prop has no children, so
			// those dictionaries are empty.
			viewFactory.RegisterViewType<RootTableViewModel, RootRowViewModel>("Root", builder => new RootTableViewModel(builder), builder => new RootRowViewModel(builder), new List<string> { "RootId", "FileName", "AllEntityNames", "Project" }, new Dictionary<string, string> { { "EntitiesInRoot", "EntitiesInRoot" } }, new Dictionary<string, string>());
			viewFactory.RegisterViewType<EntityTableViewModel, EntityRowViewModel>("Entity", builder => new EntityTableViewModel(builder), builder => new EntityRowViewModel(builder), new List<string> { "EntityId", "RootId", "EntityName", "Load", "FullName", "EntityNameAs", "EntityNameAsMan" }, new Dictionary<string, string> { { "PropsInEntity", "PropsInEntity" } }, new Dictionary<string, string> { { "EntitiesInRoot", "ParentEntitiesInRootRowView" } });
			viewFactory.RegisterViewType<PropTableViewModel, PropRowViewModel>("Prop", builder => new PropTableViewModel(builder), builder => new PropRowViewModel(builder), new List<string> { "PropId", "EntityId", "PropName", "Load", "TypeName", "LoadMan", "EnumerableOf", "EntityName", "PropNameAs", "PropNameAsMan", "LoadAsRelation" }, new Dictionary<string, string>(), new Dictionary<string, string> { { "PropsInEntity", "ParentPropsInEntityRowView" } });
			return viewFactory;
		}

		// コンストラクタ
		public SchemaImportViewManager(SchemaImportDataSet dataSet) : this(dataSet, CreateViewFactory()) { }

		private SchemaImportViewManager(SchemaImportDataSet dataSet, BcfTableViewFactory viewFactory) : base(dataSet, viewFactory) { }

		// 以降アクセスは便宜的なもの

		// DataSetを外から見えないように
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public SchemaImportDataSet DataSet => (SchemaImportDataSet)base.DataSet;

		public RootTableViewModel           RootTableView => (RootTableViewModel)base.DefaultViews[DataSet.RootTable];
		public EntityTableViewModel        EntityTableView => (EntityTableViewModel)base.DefaultViews[DataSet.EntityTable];
		public PropTableViewModel            PropTableView => (PropTableViewModel)base.DefaultViews[DataSet.PropTable];

		public RootTableViewModel CreateRootTableView() => (RootTableViewModel)CreateView(DataSet.RootTable, null);

		public EntityTableViewModel CreateEntityTableView() => (EntityTableViewModel)CreateView(DataSet.EntityTable, null);

		public PropTableViewModel CreatePropTableView() => (PropTableViewModel)CreateView(DataSet.PropTable, null);

	}
}
