using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Internals;
using MelbeBex.ViewModel.Internals;

namespace MelbeBex.ViewModel.Windows
{
    /// <summary>
    /// Represents a row of a view.
    /// </summary>
    [DebuggerTypeProxy (typeof(DebuggerProxy))]
    [DebuggerDisplay("Repository={Repository.Table.Name}; RowViewId={RowViewId}; HashCode={GetHashCode()}")]
    public abstract class BcfRowView
    {
        #region Fields

        /// <summary>
        /// Assigned only by the Create call in the constructor through an out argument. That is
        /// allowed because readonly fields are writable inside a constructor.
        /// </summary>
        [NotNull]
        internal readonly RowViewBase Imp;
        /// <summary>
        /// Created on the first deferred property notification, emptied by PublishChangeEvents, and
        /// set to null on Discard.
        /// </summary>
        private LinkedList<string> _valueChangedPropertyNames;

        /// <summary>
        /// Packs three boolean states into one int, one bit per mask. For example,
        /// WillRaiseItemChanged plus IsDisposed gives 0x5.
        /// </summary>
        private int _flags;

        // Represents the WillRaiseItemChanged property
        private const int WillRaiseItemChangedMask = 0x00000001;

        // Represents the PendingChangeTaskAdded property
        private const int PendingChangeTaskAddedMask = 0x00000002;

        // Represents the IsDisposed property
        private const int IsDisposedMask = 0x00000004;

        #endregion

        #region Events

        /// <summary>
        /// Raised when the value of the row is changed.
        /// </summary>
        public event EventHandler<EventArgs> ItemChanged;

        /// <summary>
        /// Raised when a property of a row is changed.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised when the faults of this row is changed.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="builder">A builder which initializes this view.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown when <paramref name="builder"/> is null.
        /// </exception>
        /// <exception cref="KeyNotFoundException">
        /// Thrown when the parent of the specified parent relation specified is not found in the view manager.
        /// </exception>
        protected BcfRowView([NotNull] BcfRowViewBuilder builder)
        {
            // The builder is checked before it is read to pick the implementation.
            if (builder == null) { throw new ArgumentNullException(nameof(builder)); }

            // A builder without a row produces a virtual row view, and IsVirtual reports that
            // through Imp. Create receives this object before any derived constructor body has
            // run.
            if (builder.Row == null) {
                VirtualRowView.Create(builder, this, out Imp);
            }
            else {
                RowView.Create(builder, this, out Imp);
            }
        }

        internal void Discard()
        {
            // The flag makes Discard run only once per view.
            if (!IsDiscarded) {
                // OnDiscard runs before the flag is set and before Imp is discarded, so an
                // override still sees a live, undiscarded view.
                OnDiscard();
                IsDiscarded = true;

                // Detach all event handlers to this instance.
                ItemChanged = null;
                // Assigning null inside the class drops every subscriber, so the UI objects bound
                // to this view get no further notifications.
                PropertyChanged = null;
                ErrorsChanged = null;

                // Dispose the resource behind this instance.
                Imp.Discard();

                // The view is unregistered only after Imp has released its resources.
                Repository.UnregisterRowView(this);
                // A sync job queued earlier may still call PublishChangeEvents. It then finds no
                // names, and with the handlers cleared it raises nothing.
                _valueChangedPropertyNames = null;
            }
        }

        /// <summary>
        /// A method which is called when this view is discarded.
        /// </summary>
        protected virtual void OnDiscard() { }

        /// <summary>
        /// Obtain the view on which the row specified by a relation depends.
        /// </summary>
        /// <param name="childRelationName">A child relation name representing the child relation to child view. (Case Sensitive)</param>
        /// <returns>A view on which the row specified by a relation depends.</returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="childRelationName"/> is null. 
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// There is no relation with the name given. 
        /// </exception>
        [NotNull]
        public BcfTableViewBase GetChildView ([NotNull]string childRelationName)
        {
            // The name is resolved case-sensitively against the repository's child relations
            // before Imp is asked. An unknown name throws here.
            var relation = Repository.ReflectedChildRelations.ValidateChildRelationNameArgument(childRelationName);
            return Imp.GetChildView(relation);
        }

        /// <summary>
        /// Obtain the view on which the row specified by a relation depends.
        /// </summary>
        /// <param name="childRelation">A child relation holding the relation to the child view.</param>
        /// <returns>A view on which the row specified by a relation depends.</returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="childRelation"/> is null. 
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// Thrown when the relation specified is not a relation of the table being viewed.
        /// </exception>
        [NotNull]
        public BcfTableViewBase GetChildView ([NotNull]BcfRelation childRelation)
        {
            // The relation must belong to the viewed table. Only then is it passed on unchanged.
            Repository.ReflectedChildRelations.ValidateChildRelationArgument(childRelation);
            return Imp.GetChildView(childRelation);
        }

        /// <summary>
        /// Gets the view of the row view via the specified parent relation name.
        /// </summary>
        /// <param name="parentRelationName">A parent relation name to a parent row.</param>
        /// <returns>A view of the parent row if the row has the parent row or null otherwise.</returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown when the parent relation name specified is null.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when the parent relation name specified is not known to the table being viewed.
        /// </exception>
        [CanBeNull]
        public BcfRowView GetParentRowView ([NotNull] string parentRelationName)
        {
            // Resolves the name through the parent relations. A row without a parent returns null,
            // not an exception.
            var relation = Repository.ReflectedParentRelations.ValidateParentRelationNameArgument(parentRelationName);
            return Imp.GetParentRowView(relation);
        }

        /// <summary>
        /// Gets the view of the row view via the specified parent relation.
        /// </summary>
        /// <param name="parentRelation">A parent relation to a parent row.</param>
        /// <returns>A view of the parent row if the row has the parent row or null otherwise.</returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown when the parent relation specified is null.
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// Thrown when the parent relation specified is not known to the table being viewed.
        /// </exception>
        [CanBeNull]
        public BcfRowView GetParentRowView ([NotNull] BcfRelation parentRelation)
        {
            Repository.ReflectedParentRelations.ValidateParentRelationArgument(parentRelation);
            return Imp.GetParentRowView(parentRelation);
        }

        /// <summary>
        /// Gets a DOM row which is represented by this view.
        /// </summary>
        [Browsable (false)]
        [CanBeNull]
        public BcfRow Row => Imp.Row;

        /// <summary>
        /// Gets the repository that contains this row view.
        /// </summary>
        [NotNull]
        [Browsable (false)]
        public BcfRowViewRepository Repository => Imp.Repository;

        /// <summary>
        /// Gets an indicator that informs you that a task stil waits for committing.
        /// </summary>
        private bool PendingChangeTaskAdded
        {
            get { return GetFlag(PendingChangeTaskAddedMask); }
            set { SetFlag(value, PendingChangeTaskAddedMask); }
        }

        /// <summary>
        /// Gets a value that tells you the item changed event will be raised at the end of the event chain.
        /// </summary>
        private bool WillRaiseItemChanged
        {
            get { return GetFlag(WillRaiseItemChangedMask); }
            set { SetFlag(value, WillRaiseItemChangedMask); }
        }

        /// <summary>
        /// Sets or clears a flag indicated by specified mask.
        /// </summary>
        /// <param name="value">A new value.</param>
        /// <param name="mask">A bit position of target indicator.</param>
        private void SetFlag(bool value, int mask)
        {
            if (value) {
                _flags |= mask;
            }
            else {
                _flags &= ~mask;
            }
        }

        /// <summary>
        /// Gets an indicator indicated by specified mask.
        /// </summary>
        /// <param name="mask">A bit position of target indicator.</param>
        /// <returns>True if an indicator is set; otherwise false.</returns>
        private bool GetFlag(int mask) => (_flags & mask) != 0;

        /// <summary>
        /// Flushes pending events.
        /// </summary>
        internal void PublishChangeEvents()
        {
            // The flag is cleared first, so a notification that arrives while publishing queues a
            // new job. If the next check throws, the queued names stay and are published by a
            // later job.
            PendingChangeTaskAdded = false;
            // This may only run once deferral is off. Otherwise it throws and leaves the pending
            // names and the ItemChanged request in place.
            if (Repository.ViewManager.DeferPropertyChanged) {
                throw new InvalidOperationException ("ViewManager.DeferPropertyChanged is true");
            }

            // Publish PropertyChanged event
            if (_valueChangedPropertyNames != null) {
                // Names are raised in the order they were recorded, and duplicates are raised
                // again. For example, two deferred changes to one property give two events.
                foreach (var propertyName in _valueChangedPropertyNames) {
                    OnPropertyChanged (propertyName);
                }

                // Deferral is off here, so a handler's own NotifyPropertyChanged raises its event
                // at once instead of appending to the list being enumerated.
                _valueChangedPropertyNames.Clear();
            }

            // Publish ItemChanged event
            if (WillRaiseItemChanged) {
                OnItemChanged();
                // The flag is cleared only after the event. A NotifyItemChanged call from a
                // handler during OnItemChanged is therefore dropped.
                WillRaiseItemChanged = false;
            }
        }

        [NotifyPropertyChangedInvocator]
        public virtual void NotifyPropertyChanged ([CallerMemberName] string propertyName = null)
        {
            // With no subscriber nothing is queued or raised, but the change is still forwarded to
            // the children below.
            if (PropertyChanged != null) {
                if (Imp.Repository.ViewManager.DeferPropertyChanged) {
                    // The list is allocated only when a deferred notification actually happens.
                    _valueChangedPropertyNames = _valueChangedPropertyNames ?? new LinkedList<string>();
                    _valueChangedPropertyNames.AddLast (propertyName);
                    EnsurePendingChangeTaskAdded();
                }
                else {
                    OnPropertyChanged (propertyName);
                }
            }

            // Update children
            Imp.Repository.ForwardChanged(propertyName, Imp, false);
        }

        /// <summary>
        /// Ensures that there is a pending change task in the sync job queue.
        /// </summary>
        private void EnsurePendingChangeTaskAdded()
        {
            // A view has at most one queued job until PublishChangeEvents clears the flag, however
            // many notifications it collects meanwhile.
            if (!PendingChangeTaskAdded) {
                PendingChangeTaskAdded = true;
                Repository.ViewManager.SyncJobs.AddItemChanged(this);
            }
        }

        /// <summary>
        /// Publishes a property changed notification.
        /// </summary>
        /// <param name="propertyName">A property name.</param>
        private void OnPropertyChanged (string propertyName = null)
        {
            try {
                PropertyChanged?.Invoke (this, new PropertyChangedEventArgs (propertyName));
            }
            catch (Exception e) {
                // A handler exception goes to the view manager instead of the caller. Subscribers
                // after the failing one in the invocation list are not called.
                Repository.ViewManager.OnDataBindingError (this, e);
            }
        }

        [NotifyPropertyChangedInvocator]
        public virtual void NotifyErrorsChanged([CallerMemberName] string propertyName = null)
        {
            // Error changes are never deferred, unlike property changes. They are forwarded to the
            // children with the error flag set.
            OnErrorsChanged(propertyName);
            // Update children
            Imp.Repository.ForwardChanged(propertyName, Imp, true);
        }

        private void OnErrorsChanged(string propertyName)
        {
            try {
                ErrorsChanged?.Invoke (this, new DataErrorsChangedEventArgs (propertyName));
            }
            catch (Exception e) {
                // A handler exception is handed to the view manager, as with PropertyChanged.
                Repository.ViewManager.OnDataBindingError (this, e);
            }
        }

        /// <summary>
        /// Raise an ItemChanged event through a view manager.
        /// </summary>
        public virtual void NotifyItemChanged()
        {
            // A view with no subscriber, or with an event already scheduled, does nothing. For
            // example, three calls during deferral produce one ItemChanged.
            if (ItemChanged != null && !WillRaiseItemChanged) {
                if (Imp.Repository.ViewManager.DeferPropertyChanged) {
                    WillRaiseItemChanged = true;
                    EnsurePendingChangeTaskAdded();
                }
                else {
                    OnItemChanged();
                }
            }
        }

        /// <summary>
        /// Publishes a item changed notification.
        /// </summary>
        private void OnItemChanged()
        {
            try {
                ItemChanged?.Invoke (this, EventArgs.Empty);
            }
            catch (Exception e) {
                // A handler exception is handed to the view manager, as with PropertyChanged.
                Repository.ViewManager.OnDataBindingError (this, e);
            }
        }

        /// <summary>
        /// Gets a collection of the faults represented by the column whose name is passed.
        /// </summary>
        /// <param name="column">The column of interest.</param>
        /// <returns>The collection of the faults represented by the column whose name is passed.</returns>
        /// <exception cref="ArgumentException">
        /// <paramref name="column"/>is not a column column of the table which this view is viewing.
        /// </exception>
        [NotNull, ItemNotNull]
        public virtual IEnumerable<BcfFault> GetFaults ([CanBeNull] BcfColumn column)
        {
            // A null column returns no faults and is not validated.
            if (column == null) { return Enumerable.Empty<BcfFault>(); }

            Repository.ReflectedColumns.ValidateColumnArgument(column);
            return Imp.GetFaults(column);
        }

        /// <summary>
        /// Determin if this is the virtual row.
        /// </summary>
        /// <returns>
        /// True if this instance is the virtual row; otherwise false.
        /// </returns>
        public bool IsVirtual() => Imp.IsVirtual;

        /// <summary>
        /// Sets the value to the specified column in this row.
        /// </summary>
        /// <param name="column">A column to set the value.</param>
        /// <param name="value">A value to be set.</param>
        /// <exception cref="ArgumentException">
        /// The column is not found in the view manager.
        /// </exception>
        /// <exception cref="DataStoreException">
        /// A read-only column is passed.
        /// </exception>
        public virtual void SetValue([NotNull]BcfColumn column, object value)
        {
            // The column is validated before the discard check, so a foreign column throws even on
            // a discarded view. A valid write to a discarded view is silently ignored.
            Repository.ReflectedColumns.ValidateColumnArgument(column);
            if (IsDiscarded) { return; }

            Imp.SetValue(column, value);
        }

        /// <summary>
        /// Gets a value from this row via the specified column.
        /// </summary>
        /// <param name="column">A column to get the value.</param>
        /// <returns>The value specified.</returns>
        /// <exception cref="ArgumentException">
        /// <paramref name="column"/> is not found in the view manager.
        /// </exception>
        [CanBeNull]
        public virtual object GetValue ([NotNull] BcfColumn column)
        {
            // Reads are not blocked after Discard, unlike writes.
            Repository.ReflectedColumns.ValidateColumnArgument(column);
            return Imp.GetValue(column);
        }

        /// <summary>
        /// Gets a typed value from this row via the specified column.
        /// </summary>
        /// <param name="column">A column to get the value.</param>
        /// <returns>The value in <paramref name="column"/>.</returns>
        /// <exception cref="ArgumentException">
        /// Thrown when the column is not found in the view manager.
        /// </exception>
        [CanBeNull]
        public virtual T Get<T>([NotNull]BcfColumn<T> column)
        {
            // The value is unboxed straight to T. A null value with a non-nullable value type T
            // throws NullReferenceException.
            Repository.ReflectedColumns.ValidateColumnArgument(column);

            // This cast must be guaranteed by BusinessModel implementation
            return (T)Imp.GetValue(column);
        }

        /// <summary>
        /// Sets the parent row specified by the foreign key column specified.
        /// </summary>
        /// <param name="parentRelationName">A parent relation that identifies a parent table. (Case Sensitive)</param>
        /// <param name="newParentRowView">A new parent view.</param>
        public void SetParentRowView ([NotNull] string parentRelationName, [CanBeNull] BcfRowView newParentRowView)
        {
            var relation = Repository.ReflectedParentRelations.ValidateParentRelationNameArgument(parentRelationName);
            // Both the relation and the candidate parent are validated before anything is changed.
            EnforceNewParentRowViewIsValid (newParentRowView, relation);
            Imp.SetParentRowView (relation, newParentRowView);
        }

        /// <summary>
        /// Enforces that the newParentRowView being registered is valid for the specified parent relation.
        /// </summary>
        /// <param name="newParentRowView">A new parent row view.</param>
        /// <param name="parentRelation">A parent relation.</param>
        /// <exception cref="ArgumentException">
        /// Thrown when <paramref name="newParentRowView"/> is not correctly registered to the view manager.
        /// </exception>
        private void EnforceNewParentRowViewIsValid([CanBeNull]BcfRowView newParentRowView, BcfRelation parentRelation)
        {
            // A null parent is accepted and passed on to Imp as it is.
            if (newParentRowView != null) {
                // The parent must come from the repository registered for the relation's parent
                // table, compared with !=, and must not be discarded.
                if (newParentRowView.Repository != Repository.ViewManager.Repository[parentRelation.ParentTable] || newParentRowView.IsDiscarded) {
                    throw new ArgumentException ("Specified newParentRowView is not in dedicated repository.");
                }
            }
        }

        /// <summary>
        /// Sets the parent row specified by the foreign key column specified.
        /// </summary>
        /// <param name="parentRelation">A parent relation that is suffered by the table to be overlaid.</param>
        /// <param name="newParentRowView">A new parent view.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown when <paramref name="parentRelation"/> is null.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// Thrown when <paramref name="parentRelation"/> is not suffered by the view manager.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// Thrown when <paramref name="parentRelation"/> is not notified by the view manager.
        /// </exception>
        public void SetParentRowView (
            [NotNull] BcfRelation parentRelation,
            [CanBeNull] BcfRowView newParentRowView
            )
        {
            Repository.ReflectedParentRelations.ValidateParentRelationArgument(parentRelation);
            EnforceNewParentRowViewIsValid(newParentRowView, parentRelation);
            Imp.SetParentRowView(parentRelation, newParentRowView);
        }

        /// <summary>
        /// Deletes this row.
        /// </summary>
        /// <returns>True if the row is deleted, or the view was already discarded.</returns>
        public bool Delete() => IsDiscarded || Imp.Delete();

        /// <summary>
        /// Gets an indicator which tells you whether this view HAS been discarded or not.
        /// A return value indicated that the view manager had discarded all the
        /// views cached and tied up with it, and nobody will call the <see cref="NotifyErrorsChanged"/>
        /// and <see cref="NotifyItemChanged"/> methods afterward.
        /// </summary>
        /// <returns>True if this view HAS been discarded.</returns>
        [Browsable (false)]
        public bool IsDiscarded
        {
            // The IsDisposed bit holds the IsDiscarded state.
            get { return GetFlag(IsDisposedMask); }
            private set { SetFlag(value, IsDisposedMask); }
        }

        /// <summary>
        /// Gets the view-specific ID.
        /// </summary>
        public int RowViewId => Imp.GetId();

        /// <summary>
        /// Gets the columns in error.
        /// </summary>
        /// <returns>
        /// The columns in error.
        /// </returns>
        [NotNull, ItemNotNull]
        public virtual IEnumerable<string> GetColumnsInError()
        {
            return Imp.GetColumnsInError();
        }

        /// <summary>
        /// Gets the faults for a specific column as a text.
        /// </summary>
        /// <param name="columnName">
        /// The name of the column to retrieve the faults for.
        /// If this value is null or <see cref="String.Empty"/>, an empty string is returned.
        /// </param>
        /// <returns>
        /// A <see cref="string"/> containing the faults for the specified column.
        /// </returns>
        [NotNull]
        public virtual string GetColumnError([CanBeNull] string columnName)
        {
            // A null or empty name returns an empty string without validation. An unknown name
            // throws from GetFaults.
            if (string.IsNullOrEmpty(columnName)) {
                return string.Empty;
            }

            // The faults are joined one per line. For example, faults A and B give "A", a newline,
            // then "B". No faults give an empty string.
            return string.Join(Environment.NewLine, GetFaults(columnName).Select(f => f.ToString()).ToArray());
        }

        /// <summary>
        /// A null or empty name yields no faults instead of throwing, unlike GetValue and SetValue,
        /// which reject a null name.
        /// </summary>
        [NotNull, ItemNotNull]
        public IEnumerable<BcfFault> GetFaults([CanBeNull]string columnName)
        {
            if (string.IsNullOrEmpty (columnName)) {
                return Enumerable.Empty<BcfFault>();
            }

            // The name is resolved through the column set, and an unknown name throws.
            var column = Imp.Repository.ReflectedColumns.ValidateColumnNameArgument(columnName);
            return Imp.GetFaults(column);
        }

        /// <summary>
        /// Sets the value to the specified column specified by the column name.
        /// </summary>
        /// <param name="columnName">A column name to set the value.</param>
        /// <param name="value">A value to be set.</param>
        /// <exception cref="ArgumentException">
        /// The column is not found in the view manager.
        /// </exception>
        /// <exception cref="DataStoreException">
        /// A read-only column is passed.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="columnName"/> is null.
        /// </exception>
        public virtual void SetValue([NotNull]string columnName, object value)
        {
            var column = Imp.Repository.ReflectedColumns.ValidateColumnNameArgument(columnName);
            // As with the column overload, the name is validated before the discard check.
            if (IsDiscarded) { return; }

            Imp.SetValue(column, value);
        }

        /// <summary>
        /// Gets a value from this row via the specified column name.
        /// </summary>
        /// <param name="columnName">A column name to get a value.</param>
        /// <returns>The value specified.</returns>
        /// <exception cref="ArgumentException">
        /// The column is not found in the view manager.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="columnName"/> is null.
        /// </exception>
        [CanBeNull]
        public virtual object GetValue ([NotNull]string columnName)
        {
            // The name is resolved through the column set, and reads work after Discard.
            var column = Imp.Repository.ReflectedColumns.ValidateColumnNameArgument(columnName);
            return Imp.GetValue(column);
        }

        /// <summary>
        /// Gets a value which tells you whether this instance is a fake row view.
        /// </summary>
        /// <returns>True if this instance is a fake row view.</returns>
        internal bool IsFakeRowView() => false;

        /// <summary>
        /// Gets a value that indicates whether the object has validation errors.
        /// </summary>
        /// <returns>
        /// true if the current <see cref="BcfRowView"/> object contains validation errors; otherwise, false.
        /// </returns>
        public virtual bool HasErrors => Imp.HasErrors;

        /// <summary>
        /// Represents a proxy class to show relations of the row view.
        /// </summary>
        [SuppressMessage ("ReSharper", "InconsistentNaming")]
        [SuppressMessage ("ReSharper", "UnusedMember.Local")]
        [ExcludeFromCodeCoverage]
        private class DebuggerProxy
        {
            /// <summary>
            /// The field is hidden so that the debugger shows only the computed members. Each of
            /// those members calls back into the view when it is evaluated.
            /// </summary>
            [DebuggerBrowsable (DebuggerBrowsableState.Never)]
            private readonly BcfRowView _rowView;

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="rowView">A row view.</param>
            public DebuggerProxy (BcfRowView rowView) { _rowView = rowView; }

            /// <summary>
            /// Gets the columns to the values in this row.
            /// </summary>
            public Dictionary<BcfColumn, object> Values =>
                _rowView.Repository.ReflectedColumns.ToDictionary(
                    c => c,
                    c => _rowView.GetValue(c));

            /// <summary>
            /// Gets the table.
            /// </summary>
            public BcfRowViewRepository Table => _rowView.Repository;

            /// <summary>
            /// Gets the relations to the parent tables and the parent row views of this row.
            /// </summary>
            public Dictionary<BcfRelation, BcfRowView> ParentRowViews =>
                _rowView.Repository.ReflectedParentRelations.ToDictionary(
                    r => r,
                    r => _rowView.GetParentRowView(r));

            /// <summary>
            /// Gets the relations to the child tables and of values in this row.
            /// </summary>
            public Dictionary<BcfRelation, BcfTableViewBase> ChildRowViews =>
                _rowView.Repository.ReflectedChildRelations.ToDictionary(
                    r => r,
                    r => _rowView.GetChildView(r));

            /// <summary>
            /// Gets the faults associated with each columns that this row view has.
            /// </summary>
            public Dictionary<string, string> FaultTags =>
                _rowView.GetColumnsInError().ToDictionary(
                    c => c,
                    c => _rowView.GetColumnError(c));
        }
    }
}
