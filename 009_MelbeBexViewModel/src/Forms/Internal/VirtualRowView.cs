/*
 * Acts as a row view with no backing BcfRow: values live in a dictionary keyed by column or
 * property name. It reports no validation tags, no errors and no parent row, and SetParentRow does
 * nothing. The host is disposed when the default view is disposed or when Delete is called. Child
 * views are created uninitialized and without locking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeBex.BusinessModel;

namespace MelbeBex.ViewModel.Forms.Internal
{
	internal sealed class VirtualRowView : RowViewBase
	{
		/// <summary>
		/// Copied from the builder and returned by IsFakeRowView; only DebuggerDisplay reads it
		/// here.
		/// </summary>
		private readonly bool isFakeRowViewField;
		/// <summary>
		/// Values by name. A name that was never set reads as null.
		/// </summary>
		private Dictionary<string, object> virtualPropertiesField;

		public VirtualRowView(BcfRowViewBuilder builder, BcfRowView host)
			:base(builder, host)
		{

			isFakeRowViewField = builder.IsFakeRowView;
			// The builder's dictionary instance is used when present, so Discard's Clear empties
			// that same instance.
			this.virtualPropertiesField = builder.VirtualProperties ?? new Dictionary<string, object>();
			// Ties the host's lifetime to the default view through DefaultViewOnDisposed; Discard
			// removes the handler.
			this.DefaultView.Disposed += this.DefaultViewOnDisposed;
		}

		internal override void Discard()
		{
			this.virtualPropertiesField.Clear();
			this.DefaultView.Disposed -= this.DefaultViewOnDisposed;
			base.Discard();
		}

		/// <summary>
		/// Example: a live fake row gives "[VirtualRowView] Virtual (FakeRowView) HashCode=…".
		/// While the host is disposing, the hash code is left out.
		/// </summary>
		internal override string DebuggerDisplay()
		{
			var typeName = this.GetType().Name;

			var sb = new System.Text.StringBuilder("[" + typeName + "]");
			if(this.Host.IsDisposed)
			{
				sb.Append(" Disposed");
			}
			else
				if(this.Host.IsDisposing)
				{
					sb.Append(" Disposing");
				}
			sb.Append(" Virtual");
			if(this.IsFakeRowView())
			{
				sb.Append(" (FakeRowView)");
			}
			if(this.Host.IsDisposing)
			{
				return sb.ToString();
			}

			sb.Append(" HashCode=" + this.Host.GetHashCode());
			return sb.ToString();
		}

		private void DefaultViewOnDisposed(object sender, EventArgs e)
		{
			this.Host.Dispose();
		}

		/// <summary>
		/// Unlike RowView, this takes no lock and never initializes the child view it creates.
		/// </summary>
		public override BcfTableViewBase GetChildView(string relationName)
		{
			if(this.ChildViews == null)
			{
				this.ChildViews = new BcfModelObjectCollection<BcfTableViewBase>();
			}
			if(this.ChildViews.Contains(relationName))
			{
				return this.ChildViews[relationName];
			}
			BcfTableViewBase childView = this.DefaultView.ViewManager.CreateChildView(this.Host, this.DefaultView.Table.ParentRelations[relationName], false);
			this.ChildViews.Add(childView);
			return childView;
		}

		public override BcfRowView GetParentRowView(BcfRelation relation)
		{
			return null;
		}

		public override BcfRow Row
		{
			get { return null; }
		}

		public override bool IsVirtual
		{
			get { return true; }
		}

		public override IEnumerable<BcfValidatorCellContent> GetValidationTags(BcfColumn column)
		{
			return Enumerable.Empty<BcfValidatorCellContent>();
		}

		public override bool GetHasErrors()
		{
			return false;
		}

		public override bool IsFakeRowView()
		{
			return this.isFakeRowViewField;
		}

		/// <summary>
		/// Disposes the host and always reports success.
		/// </summary>
		public override bool Delete()
		{
			this.Host.Dispose();
			return true;
		}

		public override object GetValue(BcfColumnPropertyDescriptor pd)
		{
			return this.GetValue(pd.Column.Name);
		}

		public override object GetValue(BcfCodedPropertyDescriptor pd)
		{
			return this.GetValue(pd.Name);
		}

		private object GetValue(string name)
		{
			object value;
			if(!this.virtualPropertiesField.TryGetValue(name, out value))
			{
				return null;
			}

			return value;
		}

		/// <summary>
		/// Uses the same current-culture conversion to the column type as RowView, but with no
		/// locked-data-set check. It is stored under the column name.
		/// </summary>
		public override void SetValue(BcfColumnPropertyDescriptor pd, object value)
		{
			if(value != null && value.GetType() != pd.Column.Behavior.DataType)
			{
				value = Convert.ChangeType(value, pd.Column.Behavior.DataType, System.Globalization.CultureInfo.CurrentCulture);
			}
			this.SetValue(pd.Column.Name, value);
		}

		private void SetValue(string name, object value)
		{
			// Notifications fire on every set, even when the value is unchanged.
			this.virtualPropertiesField[name] = value;
			this.Host.NotifyPropertyChanged(name);
			this.Host.NotifyItemChanged();
		}

		public override void SetValue(BcfCodedPropertyDescriptor pd, object value)
		{
			if(value != null && value.GetType() != pd.PropertyType)
			{
				value = Convert.ChangeType(value, pd.PropertyType, System.Globalization.CultureInfo.CurrentCulture);
			}
			this.SetValue(pd.Name, value);
		}

		public override void SetParentRow(string childRelationName, BcfRow parentRow)
		{
			// do nothing
		}

		public override IEnumerable<string> GetColumnsInError()
		{
			return Enumerable.Empty<string>();
		}
	}
}
