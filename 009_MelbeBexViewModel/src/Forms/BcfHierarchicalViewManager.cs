/*
 * Maintains a tree of binding sources over one dataset: root sources sit on tables of that
 * dataset, and branch sources hang off a registered parent through one of its child relations.
 * Subclasses create the tree in InitializeBindingSources, which the constructor calls inside a
 * navigation bracket. Navigation calls nest through a counter, and the Navigated event fires only
 * when the outermost EndNavigate brings that counter back to zero. While the dataset is releasing
 * data changes, the event is held back until update progress returns to None. Windows Forms
 * currency managers are exposed for the whole manager and for each named binding source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using JetBrains.Annotations;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Internals;

namespace MelbeBex.ViewModel.Forms
{
    public abstract class BcfHierarchicalViewManager : BcfViewManager, System.Windows.Forms.ICurrencyManagerProvider
    {
        private System.Windows.Forms.CurrencyManager _currencyManager;
        /// <summary>
        /// Nesting depth of open Begin/EndNavigate pairs, including one extra level held while a
        /// Navigated notification is deferred.
        /// </summary>
        private int _navigatingInternal;
        /// <summary>
        /// Set when OnNavigatedInternal deferred the event and took an extra navigation level that
        /// OnUpdateProgressChanged must release.
        /// </summary>
        private bool _endNavigateOnChangesReleased;

        public abstract void InitializeBindingSources();

        protected BcfHierarchicalViewManager([NotNull] BcfDataSet dataSet, BcfTableViewFactory tableViewFactory) : base(dataSet, tableViewFactory, m => new InternalNavigableViewManager(m))
        {
            BindingSources = new BcfBindingSourceCollection();

            // The abstract call runs before any derived constructor body, and the surrounding
            // bracket means nested navigation pairs during setup never reach zero, so the final
            // EndNavigate gives one notification.
            BeginNavigate();
            InitializeBindingSources();
            EndNavigate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !IsDisposed)
            {
                // A snapshot is iterated so removals from BindingSources during a source's Dispose
                // can't break the enumeration.
                foreach (BcfBindingSource source in BindingSources.ToArray())
                    if (!source.IsDisposed)
                        source.Dispose();
                BindingSources.Clear();
                // Dropping subscribers releases their references once the manager is disposed.
                Navigated = null;
            }
            base.Dispose(disposing);
        }

        [NotNull]
        protected TBindingSource AddRootBindingSource<TBindingSource>([NotNull] string name, [NotNull] BcfTable table, [NotNull] Func<BcfBindingSourceBuilder, TBindingSource> createBindingSource)
            where TBindingSource : BcfBindingSource
        {
            EnforceNotDisposed();

            if (name == null)
                throw new ArgumentNullException(nameof(name));
            if (table == null)
                throw new ArgumentNullException(nameof(table));
            if (createBindingSource == null)
                throw new ArgumentNullException(nameof(createBindingSource));
            // A root table must belong to this manager's dataset and must have a repository,
            // meaning it was not excluded from the manager.
            if (!ReferenceEquals(DataSet, table.DataSet))
                throw new ArgumentException("Specified table does not belong to viewmanagers dataset.", nameof(table));
            if (!Repository.Contains(table))
                throw new ArgumentException("No repository defined for specified table. (Table is excluded from viewmanager.)", nameof(table));

            // Root sources pass the table name and a null parent, while branch sources pass the
            // relation name and their parent.
            var source = createBindingSource(new BcfBindingSourceBuilder(this, table.Name, name, null));
            if (source == null)
                throw ExceptionBuilder.CreateBindingSourceReturnedNull();

            BindingSources.Add(source);
            BindingHelper.AddBindingSourceProperty(source);

            return source;
        }

        [NotNull]
        protected TBindingSource AddBranchBindingSource<TBindingSource>([NotNull] string name, [NotNull] BcfBindingSource parent, [NotNull] BcfRelation relation, [NotNull] Func<BcfBindingSourceBuilder, TBindingSource> createBindingSource)
            where TBindingSource : BcfBindingSource
        {
            EnforceNotDisposed();

            if (name == null)
                throw new ArgumentNullException(nameof(name));
            if (parent == null)
                throw new ArgumentNullException(nameof(parent));
            if (relation == null)
                throw new ArgumentNullException(nameof(relation));
            if (createBindingSource == null)
                throw new ArgumentNullException(nameof(createBindingSource));
            if (!BindingSources.ContainsValue(parent))
                throw ExceptionBuilder.ParentBindingSourceNotFound();
            // The relation must be one of the child relations reflected by the repository behind
            // the parent's list, which ties the branch to its parent's table.
            if (!parent.List.Repository.ReflectedChildRelations.Contains(relation))
                throw new ArgumentException("Specified relation is not reflected in parent-tables repository.", nameof(relation));
            if (BindingSources.ContainsKey(name))
                throw new ArgumentException("unique name required", nameof(name));

            var source = createBindingSource(new BcfBindingSourceBuilder(this, relation.Name, name, parent));
            if (source == null)
                throw ExceptionBuilder.CreateBindingSourceReturnedNull();

            BindingSources.Add(source);
            BindingHelper.AddBindingSourceProperty(source);

            return source;
        }

        internal void UnRegisterBindingSource([NotNull] BcfBindingSource bindingSource)
        {
            EnforceNotDisposed();

            if (bindingSource == null)
                throw new ArgumentNullException(nameof(bindingSource));

            if (!IsDisposed)
            {
                BindingHelper.RemoveBindingSourceProperty(bindingSource);
                BindingSources.Remove(bindingSource);
            }
        }

        #region " Navigation "

        public event EventHandler<EventArgs> Navigated;

        /// <summary>
        /// The only caller is EndNavigate after the counter reached zero. If the dataset is
        /// releasing changes, this takes one navigation level back (0 to 1) and sets the flag, so
        /// the event waits for update progress to settle.
        /// </summary>
        private void OnNavigatedInternal()
        {
            if (IsDisposed)
                return;

            if (DataSet.ReleasingDataChanged)
            {
                if (!Navigating)
                    BeginNavigate();
                _endNavigateOnChangesReleased = true;
                return;
            }

            OnNavigated();
        }

        protected virtual void OnNavigated()
        {
            if (IsDisposed)
                return;

            Navigated?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnUpdateProgressChanged(EventArgs e)
        {
            base.OnUpdateProgressChanged(e);

            // This releases the deferred level only when updates have fully finished. For example,
            // a counter of 1 goes to 0 and raises Navigated, while a counter of 2, held by someone
            // still navigating, goes to 1 and leaves the event to their EndNavigate.
            if (UpdateProgress == BcfViewManagerUpdateProgress.None && _endNavigateOnChangesReleased)
            {
                _endNavigateOnChangesReleased = false;

                _navigatingInternal--;
                if (_navigatingInternal == 0)
                    OnNavigated();
            }
        }

        /// <summary>
        /// Every binding source whose table is the row's table, compared by reference, is asked to
        /// navigate, and the result is true if any of them did. The bracket collapses their
        /// notifications into one Navigated.
        /// </summary>
        public virtual bool NavigateTo([NotNull] BcfRow row)
        {
            if (row == null)
                throw new ArgumentNullException(nameof(row));

            if (IsDisposed)
                return false;

            BeginNavigate();
            try
            {
                bool anyNavigated = false;
                foreach (BcfBindingSource source in BindingSources.Where(t => ReferenceEquals(t.Table, row.Table)))
                    if (source.NavigateTo(row))
                        anyNavigated = true;

                return anyNavigated;
            }
            finally
            {
                EndNavigate();
            }
        }

        public virtual bool NavigateTo([NotNull] BcfRowView rowView)
        {
            if (rowView == null)
                throw new ArgumentNullException(nameof(rowView));

            if (IsDisposed)
                return false;

            BeginNavigate();
            try
            {
                bool anyNavigated = false;
                // The row view's table is taken from its repository because the match is against
                // each source's table.
                foreach (BcfBindingSource source in BindingSources.Where(t => ReferenceEquals(t.Table, rowView.Repository.Table)))
                    if (source.NavigateTo(rowView))
                        anyNavigated = true;

                return anyNavigated;
            }
            finally
            {
                EndNavigate();
            }
        }

        internal protected void BeginNavigate()
        {
            _navigatingInternal++;
        }

        internal protected void EndNavigate()
        {
            // The counter is clamped so an unmatched EndNavigate can't drive it negative. For
            // example, 2 goes to 1 with no event, then 1 goes to 0 and notifies.
            _navigatingInternal--;
            if (_navigatingInternal < 1)
            {
                _navigatingInternal = 0;
                OnNavigatedInternal();
            }
        }

        public bool Navigating => _navigatingInternal != 0;
        #endregion " Navigation "

        #region " BindingSources "

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [NotNull]
        public BcfBindingSourceCollection BindingSources { get; }

        /// <summary>
        /// A null or empty data member means the manager itself. Any other value must be the name
        /// of a registered binding source, and an unknown name throws.
        /// </summary>
        [NotNull]
        public virtual System.Windows.Forms.CurrencyManager GetRelatedCurrencyManager([CanBeNull] string dataMember)
        {
            if (string.IsNullOrEmpty(dataMember))
                return CurrencyManager;

            BcfBindingSource source;
            if (BindingSources.TryGetValue(dataMember, out source))
                return source.CurrencyManager;

            throw ExceptionBuilder.UnknownDataMember(dataMember);
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [NotNull]
        public System.Windows.Forms.CurrencyManager CurrencyManager => _currencyManager ?? (_currencyManager = (System.Windows.Forms.CurrencyManager)new System.Windows.Forms.BindingContext()[BindingHelper]);

        #endregion " BindingSources "

        /// <summary>
        /// Reports the runtime type name so the exception identifies the concrete subclass.
        /// </summary>
        private void EnforceNotDisposed()
        {
            if (IsDisposed)
                throw new ObjectDisposedException(GetType().Name);
        }
    }
}
