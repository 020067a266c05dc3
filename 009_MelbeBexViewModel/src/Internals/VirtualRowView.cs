/*
 * Row view with no backing data row. Its values live only in CellValues, seeded from the builder's
 * virtual properties or from column defaults. It registers itself with the repository on
 * construction. Delete removes it from its primary collection, discards it and unregisters it,
 * except that fake row views refuse deletion and report false.
 */
using System.Collections.Generic;
using System.Linq;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace MelbeBex.ViewModel.Internals
{
	internal sealed class VirtualRowView : RowViewBase
	{
		private readonly int _id;
		#region define Get/Set Value Methods

		public override object GetValue(BcfCodedPropertyDescriptor pd)
		{
			return pd.InnerPropertyDescriptor.GetValue(Host);
		}

		public override void SetValue(BcfCodedPropertyDescriptor pd, object value)
		{
			if(Host.IsDiscarded)
				return;

			pd.InnerPropertyDescriptor.SetValue(Host, value);
		}

		#endregion

		private readonly CollectionViewModelBase _primaryCollection;

		public static VirtualRowView Create(BcfRowViewBuilder builder, BcfRowView host, out RowViewBase imp)
		{
			return new VirtualRowView(builder, host, out imp);
		}

		private VirtualRowView(BcfRowViewBuilder builder, BcfRowView host, out RowViewBase imp)
			: base(builder, host, out imp)
		{
			_id = builder.RowViewId;
			IsFakeRowView = builder.IsFakeRowView;
			_primaryCollection = builder.PrimaryCollection;

			foreach(var column in Repository.ReflectedColumns)
			{
				object value;
				// Falls back to the column default when the builder has no property map or no
				// entry for that column. With only "A" supplied, every other column takes its
				// default.
				if(builder.VirtualProperties == null || !builder.VirtualProperties.TryGetValue(column.Name, out value))
					value = column.GetDefaultValue();
				CellValues[Repository.ReflectedColumns.TryGetValueRepositoryIndex(column)] = value;
			}

			// The host registers itself with the repository as part of construction.
			Repository.AddVirtual(Host);
		}

		public override BcfRowView GetParentRowView(BcfRelation relation)
		{
			return null;
		}

		public override void SetParentRowView(BcfRelation relation, BcfRowView newParentRowView)
		{
		}

		public override BcfRow Row
		{
			get { return null; }
		}

		public override bool IsVirtual
		{
			get { return true; }
		}

		public override IEnumerable<BcfFault> GetFaults(BcfColumn column)
		{
			return Enumerable.Empty<BcfFault>();
		}

		public override bool HasErrors
		{
			get { return false; }
		}

		public override bool IsFakeRowView { get; }

		public override bool Delete()
		{
			if(IsFakeRowView)
				return false;

			// Order matters here: remove from the primary collection, discard the host, then
			// unregister it.
			_primaryCollection.RemoveVirtualRowView(Host);
			Host.Discard();
			Repository.UnregisterRowView(Host);
			return true;
		}

		public override void SetValue(BcfColumn column, object value)
		{
			var columnName = column.Name;
			var columnIndex = Repository.ReflectedColumns.TryGetValueRepositoryIndex(column);
			if(columnIndex == -1)
				return;
			// Values are kept locally and compared with object.Equals. Notifications are raised
			// only when the value changes, and columns that are not reflected are ignored.
			if(!Equals(CellValues[columnIndex], value))
			{
				CellValues[columnIndex] = value;
				Host.NotifyPropertyChanged(columnName);
				Host.NotifyItemChanged();
			}
		}

		public override IEnumerable<string> GetColumnsInError()
		{
			return Enumerable.Empty<string>();
		}

		public override int GetId()
		{
			return _id;
		}
	}
}
