/*
 * Exposes one prop row to data binding as typed properties over the prop table's columns, read
 * through Get and written through SetValue. Only LoadMan, EnumerableOf and PropNameAsMan can be
 * written; Load, PropNameAs and the rest are read-only here.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;
using System;
using System.ComponentModel;

namespace BcfEditor.ViewModels
{

	/// <summary>
	/// Prop行ビューモデル
	/// PropRowViewModel
	/// :BcfCommonRowView
	/// :BcfRowView
	/// concrete class
	/// </summary>
	public class PropRowViewModel : BcfCommonRowView
	{
		internal PropRowViewModel(BcfRowViewBuilder rowViewBuilder) : base(rowViewBuilder) { }

		[Browsable(false)]
		public PropRow Row => (PropRow)base.Row;

		[Browsable(false)]
		public SchemaImportViewManager ViewManager => (SchemaImportViewManager)Repository.ViewManager;

		[Browsable(false)]
		public PropTable Table => (PropTable)Repository.Table;

		public Guid PropId
		{
			get => Get(Table.PropIdColumn);
		}

		public Guid EntityId
		{
			get => Get(Table.EntityIdColumn);
		}

		public string PropName
		{
			get => Get(Table.PropNameColumn);
		}

		public bool Load
		{
			get => Get(Table.LoadColumn);
		}

		public string TypeName
		{
			get => Get(Table.TypeNameColumn);
		}

		public bool LoadMan
		{
			get => Get(Table.LoadManColumn);
			set => SetValue(Table.LoadManColumn, value);
		}

		public string EnumerableOf
		{
			get => Get(Table.EnumerableOfColumn);
			set => SetValue(Table.EnumerableOfColumn, value);
		}

		/// <summary>
		/// EntityName is a column of the prop table itself and is read without going through
		/// ParentPropsInEntityRowView.
		/// </summary>
		public string EntityName
		{
			get => Get(Table.EntityNameColumn);
		}

		public string PropNameAs
		{
			get => Get(Table.PropNameAsColumn);
		}

		public string PropNameAsMan
		{
			get => Get(Table.PropNameAsManColumn);
			set => SetValue(Table.PropNameAsManColumn, value);
		}

		public bool LoadAsRelation
		{
			get => Get(Table.LoadAsRelationColumn);
		}

		/// <summary>
		/// Parent entity row under the PropsInEntity relation; assigning it calls SetParentRowView
		/// with that same relation.
		/// </summary>
		[Browsable(false)]
		public EntityRowViewModel ParentPropsInEntityRowView
		{
			get => (EntityRowViewModel)GetParentRowView(ViewManager.DataSet.PropsInEntityRelation);
			set => SetParentRowView(ViewManager.DataSet.PropsInEntityRelation, value);
		}
	}
}
