/*
 * Base for the row view variants. It holds the state they share: cached cell values, child table
 * views and parent row ids. Each array is indexed by the element's position in the repository's
 * reflected column, child relation or parent relation collection. The constructor fills these from
 * the builder and hands itself back through the out parameter. Subclasses then adjust the values,
 * as VirtualRowView does with the cell values.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Windows;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Internals
{
    internal abstract class RowViewBase
    {
        [NotNull]
        internal readonly BcfRowView Host;

        [NotNull]
        protected readonly object[] CellValues;

        [CanBeNull]
        internal readonly BcfTableViewBase[] ChildViews;

        [CanBeNull]
        internal readonly int?[] ParentRows;

        [NotNull]
        internal readonly BcfRowViewRepository Repository;

        public abstract bool IsFakeRowView { get; }

        [CanBeNull]
        public abstract BcfRowView GetParentRowView([NotNull]BcfRelation relation);

        public abstract void SetParentRowView([NotNull]BcfRelation relation, [CanBeNull]BcfRowView newParentRowView);

        [CanBeNull]
        public abstract BcfRow Row { get; }

        public abstract bool IsVirtual { get; }

        [NotNull]
        public abstract IEnumerable<BcfFault> GetFaults([NotNull]BcfColumn column);

        public abstract bool HasErrors { get; }

        public abstract bool Delete();

        public abstract void SetValue(BcfColumn column, object value);

        [NotNull]
        public abstract IEnumerable<string> GetColumnsInError();

        public abstract int GetId();

        protected RowViewBase([NotNull]BcfRowViewBuilder builder, [NotNull]BcfRowView host, out RowViewBase imp)
        {
            this.Host = host;
            // The out parameter receives this object before any subclass constructor body runs.
            imp = this;
            this.Repository = builder.Repository;
            // builder.Row may be null, in which case every slot starts null. The array always has
            // one slot per reflected column.
            this.CellValues = this.Repository.ReflectedColumns.Count != 0
                ? this.Repository.ReflectedColumns.Select(c => builder.Row?.GetValueObject(c)).ToArray()
                : BcfArrayHelper.Empty<object>();
            // Ordering by repository index makes ChildViews[i] the view for the relation at
            // position i. With no child relations the array stays null.
            if (this.Repository.ReflectedChildRelations.Count != 0)
                this.ChildViews = this.Repository.ReflectedChildRelations
                    .OrderBy(r => this.Repository.ReflectedChildRelations.TryGetValueRepositoryIndex(r))
                    .Select(r => this.Repository.ViewManager.CreateChildView(host, r)).ToArray();
            // Null when there are no parent relations. Otherwise every slot starts null, meaning
            // no parent.
            if (this.Repository.ReflectedParentRelations.Count != 0)
                this.ParentRows = new int?[this.Repository.ReflectedParentRelations.Count];
        }

        /// <summary>
        /// Disposes each child view. Subclasses override to clear their own state and then call
        /// this.
        /// </summary>
        internal virtual void Discard()
        {
            if (this.ChildViews != null)
            {
                foreach (var childView in this.ChildViews)
                {
                    childView.Dispose();
                }
            }
        }

        [NotNull]
        public BcfTableViewBase GetChildView([NotNull]BcfRelation relation)
        {
            return this.ChildViews[this.Repository.ReflectedChildRelations.TryGetValueRepositoryIndex(relation)];
        }

        public object GetValue(BcfColumn column)
        {
            return this.CellValues[this.Repository.ReflectedColumns.TryGetValueRepositoryIndex(column)];
        }
    }
}
