/*
 * Exposes one entity row to data binding as typed properties, each reading or writing a column of
 * the entity table through the base Get and SetValue helpers. Only Load and EntityNameAsMan can be
 * written here; the other columns are read-only. Child props and the parent root row are reached
 * through relations held by the view manager's data set.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;
using System;
using System.ComponentModel;

namespace BcfEditor.ViewModels
{

	/// <summary>
	/// Entity行ビューモデル
	/// EntityRowViewModel
	/// :BcfCommonRowView
	/// :BcfRowView
	/// concrete class
	/// </summary>
	public class EntityRowViewModel : BcfCommonRowView
	{
		internal EntityRowViewModel(BcfRowViewBuilder rowViewBuilder) : base(rowViewBuilder) { }

		/// <summary>
		/// Hidden from property grids and generated grid columns, like the other plumbing members
		/// below.
		/// </summary>
		[Browsable(false)]
		public EntityRow Row => (EntityRow)base.Row;

		[Browsable(false)]
		public SchemaImportViewManager ViewManager => (SchemaImportViewManager)Repository.ViewManager;

		[Browsable(false)]
		public EntityTable Table => (EntityTable)Repository.Table;

		public Guid EntityId
		{
			get => Get(Table.EntityIdColumn);
		}

		public Guid RootId
		{
			get => Get(Table.RootIdColumn);
		}

		public string EntityName
		{
			get => Get(Table.EntityNameColumn);
		}

		public bool Load
		{
			get => Get(Table.LoadColumn);
			set => SetValue(Table.LoadColumn, value);
		}

		public string FullName
		{
			get => Get(Table.FullNameColumn);
		}

		public string EntityNameAs
		{
			get => Get(Table.EntityNameAsColumn);
		}

		public string EntityNameAsMan
		{
			get => Get(Table.EntityNameAsManColumn);
			set => SetValue(Table.EntityNameAsManColumn, value);
		}

		public PropTableViewModel PropsInEntity => (PropTableViewModel)GetChildView(ViewManager.DataSet.PropsInEntityRelation);

		[Browsable(false)]
		public RootRowViewModel ParentEntitiesInRootRowView
		{
			get => (RootRowViewModel)GetParentRowView(ViewManager.DataSet.EntitiesInRootRelation);
			set => SetParentRowView(ViewManager.DataSet.EntitiesInRootRelation, value);
		}
	}
}
