/*
 * Abstract state and operations behind a BcfRowView: the host row view, its default table view and
 * its lazily held child views, plus the value, validation, parent-row and delete operations that
 * derived classes implement. Discard disposes every child view and clears all three references.
 */
using System.Collections.Generic;
using System.Diagnostics;
using MelbeBex.BusinessModel;

namespace MelbeBex.ViewModel.Forms.Internal
{
	[DebuggerDisplay("{DebuggerDisplay()}")]
	internal abstract class RowViewBase
	{
		protected BcfRowView Host;
		/// <summary>
		/// Child table views of this row; null until set, and each one is disposed by Discard.
		/// </summary>
		internal BcfModelObjectCollection<BcfTableViewBase> ChildViews;
		internal BcfTableViewBase DefaultView;

		internal abstract string DebuggerDisplay();
		public abstract bool IsFakeRowView();
		public abstract BcfTableViewBase GetChildView(string relationName);
		public abstract BcfRowView GetParentRowView(BcfRelation relation);
		public abstract BcfRow Row { get; }
		public abstract bool IsVirtual { get; }

		public abstract IEnumerable<BcfValidatorCellContent> GetValidationTags(BcfColumn column);
		public abstract bool GetHasErrors();
		public abstract bool Delete();
		public abstract object GetValue(BcfColumnPropertyDescriptor pd);
		public abstract object GetValue(BcfCodedPropertyDescriptor pd);
		public abstract void SetValue(BcfColumnPropertyDescriptor pd, object value);
		public abstract void SetValue(BcfCodedPropertyDescriptor pd, object value);
		public abstract void SetParentRow(string childRelationName, BcfRow parentRow);
		public abstract IEnumerable<string> GetColumnsInError();

		protected RowViewBase(BcfRowViewBuilder builder, BcfRowView host)
		{
			Host = host;
			DefaultView = builder.DefaultTableView;
		}


		/// <summary>
		/// Derived classes that override this should call the base so that child views are
		/// disposed.
		/// </summary>
		internal virtual void Discard()
		{
			if (ChildViews != null)
			{
				foreach (BcfTableViewBase childTableView in ChildViews)
				{
					childTableView.Dispose();
				}
			}
			ChildViews = null;
			DefaultView = null;
			Host = null;
		}

	}
}
