/*
 * Wraps one BcfRow for a default table view. It caches the row's column values and per-column
 * validation tags, tracks the parent rows of the relations that the view reflects, and turns the
 * row's change events into property, error and item notifications on the host BcfRowView. The
 * constructor subscribes to row and related-cell events, and Discard detaches them and removes the
 * host from its default view. Child views are created lazily under locks; while the view manager
 * is processing data set changes, their initialization is queued as a sync job. Writes are skipped
 * while the data set is locked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeBex.BusinessModel;
using MelbeBex.Utilities;

namespace MelbeBex.ViewModel.Forms.Internal
{
	internal sealed class RowView : RowViewBase
	{
		private readonly BcfRow rowField;
		/// <summary>
		/// Column values cached in the constructor and kept current by RowCellChanged.
		/// GetValue(BcfColumnPropertyDescriptor) reads from here, not from the row.
		/// </summary>
		private Dictionary<string, object> cellValuesField;
		/// <summary>
		/// Validation tags per column name. This is null after Discard, and RowCellChanged
		/// recreates it when needed. RowCellChanged removes the entry of a column whose cell has no
		/// tags.
		/// </summary>
		private Dictionary<string, BcfValidatorCellContent[]> validationTagsField;
		/// <summary>
		/// Both parent-row collections are created only when at least one relation is reflected by
		/// the default view. Otherwise they stay null and GetParentRowView returns null.
		/// </summary>
		private List<BcfRelatedRowCell> parentRowCellsField;
		private Dictionary<BcfRelation, BcfRow> parentRowsField;

		public RowView(BcfRowViewBuilder builder, BcfRowView host)
			: base(builder, host)
		{
			if(builder == null)
			{
				throw new ArgumentNullException("builder");
			}
			this.rowField = builder.Row;
			this.rowField.CellChanged += this.RowCellChanged;
			// Only column-backed properties are cached. Coded properties are read live through
			// their inner descriptor.
			this.cellValuesField = builder.ViewManager.GetRowViewProperties(builder.Row.GetTable()).OfType<BcfColumnPropertyDescriptor>().ToDictionary(pd => pd.Name, pd => this.Row.GetValue(pd.Column));
			this.validationTagsField = this.rowField.GetValidationTagsGrouped();

			var parentRelations = this.rowField.GetTable().ChildRelations;
			// Only relations whose names appear in the default view's ReflectedParentRowViews are
			// tracked. Each tracked relation's related-row cell supplies a ParentRow.
			var interestingParentRelations = parentRelations.Where(r => builder.DefaultTableView.Imp.ReflectedParentRowViews.ContainsKey(r.Name)).ToArray();
			if(interestingParentRelations.Length > 0)
			{
				this.parentRowsField = new Dictionary<BcfRelation, BcfRow>();
				this.parentRowCellsField = new List<BcfRelatedRowCell>();
				foreach(var relation in interestingParentRelations)
				{
					var cell = this.rowField.GetRelatedRowCell(relation);
					this.parentRowCellsField.Add(cell);
					this.parentRowsField.Add(relation, cell.ParentRow);
					// The subscription keeps parentRowsField current, and Discard unsubscribes
					// through parentRowCellsField.
					cell.RelatedRowChanged += ParentRowChanged;
				}
			}
		}

		/// <summary>
		/// Removes the host from the default view first, then detaches every handler and drops the
		/// caches. Afterwards GetValidationTags returns an empty sequence and GetHasErrors returns
		/// false.
		/// </summary>
		internal override void Discard()
		{
			((DefaultView)this.DefaultView.Imp).RemoveItem(this.Host);

			this.rowField.CellChanged -= this.RowCellChanged;
			this.validationTagsField = null;
			this.cellValuesField = null;
			if(this.parentRowCellsField != null)
			{
				foreach(var cc in this.parentRowCellsField)
				{
					cc.RelatedRowChanged -= this.ParentRowChanged;
				}
			}
			this.parentRowsField = null;
			this.parentRowCellsField = null;
			base.Discard();
		}

		/// <summary>
		/// Example: a host at index 2 in a view of 10 rows produces " 2/10 Row={HashCode=… Alive=…
		/// State=…}".
		/// </summary>
		internal override string DebuggerDisplay()
		{
			var sb = new System.Text.StringBuilder();

			sb.Append(" " + this.DefaultView.IndexOf(this.Host) + "/" + this.DefaultView.Count);
			sb.Append(" Row={HashCode=" + ((object)this.rowField).GetHashCode() + " Alive=" + this.rowField.IsAlive() + " State=" + this.rowField.GetRowState() + "}");
			return sb.ToString();
		}

		/// <summary>
		/// The sender is the related-row cell raising the event. The new parent row replaces the
		/// cached one under its relation, and the property change is named after the relation.
		/// </summary>
		private void ParentRowChanged(object sender, EventArgs e)
		{
			var relatedRow = (BcfRelatedRowCell)sender;
			this.parentRowsField[relatedRow.Relation] = relatedRow.ParentRow;
			this.Host.NotifyPropertyChanged(relatedRow.Relation.Name);
			this.Host.NotifyItemChanged();
		}

		/// <summary>
		/// Uses double-checked locking twice. The collection is created under lock(this), and a
		/// relation is looked up first without a lock, then again under lock(childViews), so
		/// concurrent callers create one child view per relation. During data set change
		/// processing, the view is created uninitialized and queued in SyncJobs for later
		/// initialization; otherwise it is initialized at once.
		/// </summary>
		public override BcfTableViewBase GetChildView(string relationName)
		{
			var childViews = this.ChildViews;
			if(childViews == null)
			{
				lock(this)
				{
					if(this.ChildViews == null)
					{
						this.ChildViews = new BcfModelObjectCollection<BcfTableViewBase>();
					}
				}
				childViews = this.ChildViews;
			}
			if(childViews.Contains(relationName))
			{
				return childViews[relationName];
			}
			lock(childViews)
			{
				if(childViews.Contains(relationName))
				{
					return childViews[relationName];
				}
				var viewManager = this.DefaultView.ViewManager;
				if(viewManager.ProcessingDataSetChanges)
				{
					var childView = this.InitializeChildView(relationName, false);
					viewManager.SyncJobs.AddChildViewInitialize((ChildView)childView.Imp);
					return childView;
				}
				else
				{
					return this.InitializeChildView(relationName, true);
				}
			}
		}
		/// <summary>
		/// Resolves relationName in the table's ParentRelations, asks the view manager to create
		/// the view with the host as its row view, and adds it to ChildViews. Callers hold the lock
		/// on that collection.
		/// </summary>
		private BcfTableViewBase InitializeChildView(string relationName, bool initialize)
		{
			BcfTableViewBase childView = this.DefaultView.ViewManager.CreateChildView(this.Host, this.DefaultView.Table.ParentRelations[relationName], initialize);
			this.ChildViews.Add(childView);
			return childView;
		}

		/// <summary>
		/// Returns null when no relations are tracked, when the cached parent row is null, or when
		/// the parent table has no default view. Once relations are tracked, the indexer throws
		/// KeyNotFoundException for a relation that is not among them.
		/// </summary>
		public override BcfRowView GetParentRowView(BcfRelation relation)
		{
			var viewManager = this.DefaultView.ViewManager;
			var parentRow = this.parentRowsField == null ? null : this.parentRowsField[relation];
			if(parentRow == null)
			{
				return null;
			}
			else
			{
				BcfTableViewBase parentView;
				if(viewManager.DefaultViews.TryGetValue(relation.ParentTable.Name, out parentView))
				{
					return parentView.GetRowView(parentRow);
				}
				else
				{
					return null;
				}
			}
		}

		public override IEnumerable<BcfValidatorCellContent> GetValidationTags(BcfColumn column)
		{
			if(this.validationTagsField == null)
			{
				return Enumerable.Empty<BcfValidatorCellContent>();
			}
			BcfValidatorCellContent[] result;
			if(this.validationTagsField.TryGetValue(column.Name, out result))
			{
				return result;
			}
			else
			{
				return Enumerable.Empty<BcfValidatorCellContent>();
			}
		}

		public override bool GetHasErrors()
		{
			// True when at least one column has an entry in the tag cache.
			return this.validationTagsField != null && this.validationTagsField.Any();
		}

		public override BcfRow Row
		{
			get { return this.rowField; }
		}

		public override bool IsVirtual
		{
			get { return false; }
		}

		public override bool IsFakeRowView()
		{
			return false;
		}

		/// <summary>
		/// Changes to columns that the default view does not reflect are ignored. A Value change
		/// refreshes the cached value. Any other change type re-reads the cell's tags, drops the
		/// column's entry when there are none and raises an errors notification. An item-changed
		/// notification follows in both cases.
		/// </summary>
		private void RowCellChanged(object sender, BcfCellChangedEventArgs e)
		{
			var columnName = e.Cell.Column.Name;
			if(!((DefaultView)this.DefaultView.Imp).ReflectedColumns.Contains(columnName))
			{
				return; // ignore not reflected column changes
			}
			if(e.ChangeType == BcfCellChangeType.Value)
			{
				this.cellValuesField[columnName] = e.Cell.Value;
				this.Host.NotifyPropertyChanged(columnName);
			}
			else
			{
				if(this.validationTagsField == null)
				{
					this.validationTagsField = new Dictionary<string, BcfValidatorCellContent[]>();
				}
				var validationTagsForCell = this.Row.GetValidationTags(e.Cell).ToArray();
				if(validationTagsForCell.Length == 0)
				{
					this.validationTagsField.Remove(columnName);
				}
				else
				{
					this.validationTagsField[columnName] = validationTagsForCell;
				}
				this.Host.NotifyErrorsChanged(columnName);
			}
			this.Host.NotifyItemChanged();
		}

		/// <summary>
		/// Returns true only when the row ends in the Discarded state after Delete; any other
		/// resulting state gives false.
		/// </summary>
		public override bool Delete()
		{
			this.Row.Delete();
			return this.Row.GetRowState() == BcfRowState.Discarded;
		}

		public override object GetValue(BcfColumnPropertyDescriptor pd)
		{
			return this.cellValuesField[pd.Column.Name];
		}

		public override object GetValue(BcfCodedPropertyDescriptor pd)
		{
			return pd.InnerPropertyDescriptor.GetValue(this.Host);
		}

		/// <summary>
		/// While the data set is locked, the write is dropped and the manager is told through
		/// OnIgnoreRecurrentDataChange. Otherwise a non-null value of another type is converted to
		/// the column's data type with the current culture; for example, the string "12" becomes
		/// the Int32 12. Null is passed through unchanged. Convert.ChangeType throws on text it
		/// cannot parse.
		/// </summary>
		public override void SetValue(BcfColumnPropertyDescriptor pd, object value)
		{
			var viewManager = this.DefaultView.ViewManager;
			if(viewManager.DataSet.Locked)
			{
				viewManager.OnIgnoreRecurrentDataChange();
			}
			else
			{
				if(value != null && value.GetType() != pd.Column.Behavior.DataType)
				{
					value = Convert.ChangeType(value, pd.Column.Behavior.DataType, System.Globalization.CultureInfo.CurrentCulture);
				}
				this.Row.SetValue(pd.Column.Index, value);
			}
		}
		/// <summary>
		/// The value is converted to the property type, then written only when Object.Equals finds
		/// it different from the current value, so equal values cause no setter call.
		/// </summary>
		public override void SetValue(BcfCodedPropertyDescriptor pd, object value)
		{
			if(value != null && value.GetType() != pd.PropertyType)
			{
				value = Convert.ChangeType(value, pd.PropertyType, System.Globalization.CultureInfo.CurrentCulture);
			}
			if(!Object.Equals(value, pd.InnerPropertyDescriptor.GetValue(this.Host)))
			{
				pd.InnerPropertyDescriptor.SetValue(this.Host, value);
			}
		}

		/// <summary>
		/// Follows the same locked-data-set rule as SetValue.
		/// </summary>
		public override void SetParentRow(string childRelationName, BcfRow parentRow)
		{
			var viewManager = this.DefaultView.ViewManager;
			if(viewManager.DataSet.Locked)
			{
				viewManager.OnIgnoreRecurrentDataChange();
			}
			else
			{
				this.Row.SetParentRow(childRelationName, parentRow);
			}
		}

		public override IEnumerable<string> GetColumnsInError()
		{
			// The names come from the tag cache keys, so they are the columns that currently hold
			// tags.
			return this.validationTagsField == null ? Enumerable.Empty<string>() : this.validationTagsField.Keys;
		}
	}
}
