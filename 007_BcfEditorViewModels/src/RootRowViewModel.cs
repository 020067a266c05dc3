/*
 * Exposes a root row to data binding: RootId, FileName and Project are writable through SetValue,
 * and AllEntityNames is read-only. EntitiesInRoot gives the entity table view holding this root's
 * children under the EntitiesInRoot relation.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;
using System;
using System.ComponentModel;

namespace BcfEditor.ViewModels
{

	/// <summary>
	/// ルート行ビューモデル
	/// RootRowViewModel
	/// :BcfCommonRowView
	/// :BcfRowView
	/// concrete class
	/// </summary>
	public class RootRowViewModel : BcfCommonRowView
	{
		internal RootRowViewModel(BcfRowViewBuilder rowViewBuilder) : base(rowViewBuilder) { }

		[Browsable(false)]
		public RootRow Row => (RootRow)base.Row;

		[Browsable(false)]
		public SchemaImportViewManager ViewManager => (SchemaImportViewManager)Repository.ViewManager;

		[Browsable(false)]
		public RootTable Table => (RootTable)Repository.Table;

		public Guid RootId
		{
			get => Get(Table.RootIdColumn);
			set => SetValue(Table.RootIdColumn, value);
		}

		public string FileName
		{
			get => Get(Table.FileNameColumn);
			set => SetValue(Table.FileNameColumn, value);
		}

		public string[] AllEntityNames
		{
			get => Get(Table.AllEntityNamesColumn);
		}

		/// <summary>
		/// The column holds a whole ProjectDataSet as its value, not a key.
		/// </summary>
		public ProjectDataSet Project
		{
			get => Get(Table.ProjectColumn);
			set => SetValue(Table.ProjectColumn, value);
		}

		public EntityTableViewModel EntitiesInRoot => (EntityTableViewModel)GetChildView(ViewManager.DataSet.EntitiesInRootRelation);
	}
}
