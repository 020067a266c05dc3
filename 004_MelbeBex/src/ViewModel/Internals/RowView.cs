/*
 * A row view backed by a real BcfRow. At construction it takes a snapshot of the row's cell values
 * (in the base class) and of its faults, keyed by name, for reflected columns only. Edits made
 * through the view (SetValue, Delete, SetParentRowView) go to the view manager's internal methods
 * and do not touch the cached arrays. Model changes come back through Merge, UpdateCellValue and
 * UpdateCellFaults. Each of these updates the cache only when something changed, then raises
 * property or error notifications on the host. After Discard, the fault queries report nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Windows;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Internals
{
    internal sealed class RowView : RowViewBase
    {
        [NotNull]
        private readonly BcfRow _row;
        [CanBeNull]
        private Dictionary<string, BcfFault[]> _faults;

        // ----------------------------------------------------
        // construction & destruction
        // ----------------------------------------------------

        [NotNull]
        public static RowView Create(BcfRowViewBuilder builder, BcfRowView host, out RowViewBase imp)
        {
            return new RowView(builder, host, out imp);
        }

        private RowView([NotNull] BcfRowViewBuilder builder, [NotNull] BcfRowView host, out RowViewBase imp)
            : base(builder, host, out imp)
        {
            this._row = builder.Row;

            // Only faults on reflected columns are kept. Each fault sequence is copied into an
            // array, so later reads do not enumerate the model again.
            this._faults = this._row.GetFaultColumnDictionary()
                .Where(g => Repository.ReflectedColumns.Contains(g.Key.Name))
                .ToDictionary(e => e.Key.Name, e => e.Value.ToArray());
        }

        internal override void Discard()
        {
            // With the dictionary gone, GetFaults and GetColumnsInError return empty, HasErrors is
            // false, and UpdateCellFaults does nothing.
            this._faults = null;
            base.Discard();
        }

        // ----------------------------------------------------
        // operations (internal)
        // ----------------------------------------------------

        internal void Merge(BcfParentRelationCell cell, BcfRowView newParentRowView)
        {
            var newParentRowViewId = newParentRowView?.RowViewId;
            var parentRelation = cell.ParentRelation;
            // A relation this view does not reflect gives -1 and is ignored.
            var index = this.Repository.ReflectedParentRelations.TryGetValueRepositoryIndex(parentRelation);
            if (index != -1)
            {
                var oldParentRowViewId = this.ParentRows[index];
                if (oldParentRowViewId != newParentRowViewId)
                {
                    // The repository is told about the change both before and after the slot is
                    // overwritten. The flag is true on the first call only when the new parent is
                    // null, and on the second call only when it is not.
                    this.Repository.ForwardParentChanged(this, parentRelation, !newParentRowViewId.HasValue);
                    this.ParentRows[index] = newParentRowViewId;
                    this.Repository.ForwardParentChanged(this, parentRelation, newParentRowViewId.HasValue);
                    this.Host.NotifyPropertyChanged(this.Repository.ReflectedParentRelations.GetPropertyName(parentRelation));
                    this.Host.NotifyItemChanged();
                }
            }
        }

        // ----------------------------------------------------
        // RowViewBase (implements)
        // ----------------------------------------------------

        public override BcfRowView GetParentRowView(BcfRelation relation)
        {
            var id = this.ParentRows[this.Repository.ReflectedParentRelations.TryGetValueRepositoryIndex(relation)];
            if (!id.HasValue)
                return null;

            // The parent view is looked up in the repository of the relation's parent table. A
            // missing repository or id yields null.
            return this.Repository.ViewManager.Repository.TryGetRowViewRepository(relation.ParentTable)?.TryGetRowView(id);
        }

        public override IEnumerable<BcfFault> GetFaults(BcfColumn column)
        {
            var faults = this._faults;
            if (faults == null)
                return Enumerable.Empty<BcfFault>();

            BcfFault[] f;
            if (!faults.TryGetValue(column.Name, out f))
                return Enumerable.Empty<BcfFault>();

            return f;
        }

        public override bool HasErrors
        {
            // True only while at least one column has an entry. UpdateCellFaults removes entries
            // whose fault list becomes empty.
            get { return this._faults?.Any() == true; }
        }

        [NotNull]
        public override BcfRow Row
        {
            get { return this._row; }
        }

        public override bool IsVirtual
        {
            get { return false; }
        }

        public override bool IsFakeRowView
        {
            get { return false; }
        }

        internal void UpdateCellValue(BcfCell cell)
        {
            var index = Repository.ReflectedColumns.TryGetValueRepositoryIndex(cell.Column);
            if (index == -1)
                return;

            // The cached value is replaced, and notifications raised, only when the cell differs
            // under value comparison.
            if (!cell.ValueObjectEquals(this.CellValues[index], BcfValueComparisonMode.Value, true))
            {
                this.CellValues[index] = cell.GetValueObject();
                this.Host.NotifyPropertyChanged(cell.Column.Name);
                this.Host.NotifyItemChanged();
            }
        }

        internal void UpdateCellFaults(BcfCell cell)
        {
            var columnName = cell.Column.Name;
            if (!this.Repository.ReflectedColumns.Contains(columnName))
                return;

            var faults = this._faults;
            if (faults == null)
                return;
            var newValue = cell.Faults.ToArray();
            // An empty fault list removes the column, so HasErrors and GetColumnsInError list only
            // columns that still have faults.
            if (newValue.Length == 0)
                faults.Remove(columnName);
            else
                faults[columnName] = newValue;
            this.Host.NotifyErrorsChanged(columnName);
            this.Host.NotifyItemChanged();
        }

        public override bool Delete()
        {
            var vm = this.Repository.ViewManager;
            var row = this.Row;
            vm.DeleteRowInternal(row);
            // Success is judged by the row's state after the view manager call, not by any return
            // value.
            return row.RowState == BcfRowState.Deleted;
        }

        public override void SetValue(BcfColumn column, object value)
        {
            // Edits on a discarded host are ignored silently.
            if (this.Host.IsDiscarded)
                return;
            var vm = this.Repository.ViewManager;
            // ToNull, as defined in Util, returns its argument unchanged.
            value = value.ToNull();
            var cell = Row.GetCell(column);
            // A value equal under value comparison is skipped, so the model sees no redundant
            // update.
            if (cell.ValueObjectEquals(value, BcfValueComparisonMode.Value, true))
                return;

            vm.UpdateCellInternal(cell, value);
        }

        public override void SetParentRowView(BcfRelation parentRelation, BcfRowView parentRowView)
        {
            if (this.Host.IsDiscarded)
                return;

            var parentRowCell = this.Row.ParentRowCells[parentRelation];
            // A null parent view passes a null row to the view manager.
            this.Repository.ViewManager.SetParentRowInternal(parentRowCell, parentRowView?.Row);
        }

        public override IEnumerable<string> GetColumnsInError()
        {
            var faults = this._faults;
            if (faults == null)
                return Enumerable.Empty<string>();

            return faults.Keys;
        }

        public override int GetId()
        {
            return this._row.RowId;
        }

    }
}
