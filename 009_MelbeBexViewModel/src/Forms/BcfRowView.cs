using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Forms {
	/// <summary>
	/// Base class of table row-view; to be derived.
	/// </summary>
	[DebuggerDisplay("Repository={Repository.Table.Name}; RowViewId={RowViewId}; HashCode={GetHashCode()}")]
	[DebuggerTypeProxy(typeof(DebuggerProxy))]
	public abstract class BcfRowView : ICustomTypeDescriptor {
		/// <summary>
		/// Internal backend - implementer.
		/// </summary>
		[NotNull]
		internal readonly RowViewBase Imp;

        /// <summary>Get true if the Row is not specified.</summary>
        public bool IsFakeRowView() => Imp.IsFakeRowView;

        /// <summary>
        /// Property getter for ICustomTypeDescriptor.
        /// </summary>
        /// <returns>PropertyDescriptorCollection.</returns>
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() => Imp.Repository.ViewManager.GetRowViewProperties(Imp.Repository.Table);

        /// <summary>
        /// Property getter for ICustomTypeDescriptor.
        /// </summary>
        /// <param name="attributes">Attributes for properties.</param>
        /// <returns>PropertyDescriptorCollection</returns>
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes) => ((ICustomTypeDescriptor)this).GetProperties();

        /// <summary>
        /// Property getter for ICustomTypeDescriptor.
        /// </summary>
        /// <param name="pd">Property for which to find owner object.</param>
        /// <returns>Owner of property; this object.</returns>
        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) => this;

        /// <summary>
        /// Names of columns and reflected properties that have error.
        /// </summary>
        /// <returns>List of column and reflected property names.</returns>
        [NotNull]
        public virtual IEnumerable<string> GetColumnsInError() => Imp.GetColumnsInError().Concat(ReflectedPropertiesInError());

        /// <summary>
        /// Gets error message for specified column name or reflected property name.
        /// </summary>
        /// <param name="columnName">Column name or reflected property name.</param>
        /// <returns>Error message.</returns>
        [NotNull]
        public virtual string GetColumnError([CanBeNull] string columnName)
        {
            // A null or empty name gives an empty message. So does a name with no faults, because
            // joining zero faults gives an empty string.
            if (string.IsNullOrEmpty(columnName))
                return string.Empty;

            // Multiple faults are put one per line, in the order GetFaults yields them.
            return string.Join(Environment.NewLine, GetFaults(columnName).Select(f => f.ToString()));
        }

        /// <summary>
        /// Gets reflected property names that have error.
        /// </summary>
        /// <returns>Refected property names.</returns>
        private IEnumerable<string> ReflectedPropertiesInError() => Repository.ViewManager.GetRowViewProperties(Repository.Table)
            .OfType<BcfReflectedRowViewPropertyDescriptor>().Where(p => p.GetFaults(this).Any()).Select(p => p.Name);

        private IEnumerable<BcfFault> GetReflectedFaults(string propertyName)
        {
            var propertyDescriptor = Repository.ViewManager.GetRowViewProperties(Repository.Table).Find(propertyName, false);
            // The result is null when the name is unknown or names a non-reflected descriptor, and
            // GetFaults maps that null to an empty sequence.
            return (propertyDescriptor as BcfReflectedRowViewPropertyDescriptor)?.GetFaults(this);
        }

        /// <summary>
        /// Gets faults of the column and reflected property with specified name.
        /// </summary>
        /// <param name="propertyName">Column name or reflected property name.</param>
        /// <returns>List of faults.</returns>
        [NotNull]
        public IEnumerable<BcfFault> GetFaults([CanBeNull] string propertyName)
        {
            // A null or empty name yields no faults instead of an exception.
            if (string.IsNullOrEmpty(propertyName))
                return Enumerable.Empty<BcfFault>();

            // try to find column
            var column = Imp.Repository.Table.Columns.TryGetColumn(propertyName);
            // A column with this name takes precedence over a reflected property of the same name.
            if (column != null) {
                return Imp.GetFaults(column);
            }

            // try to find reflected property
            return GetReflectedFaults(propertyName) ?? Enumerable.Empty<BcfFault>();
        }

        /// <summary>
        /// Attribute collection for ICustomTypeDescriptor.
        /// </summary>
        /// <returns>Attribute collection.</returns>
        [ExcludeFromCodeCoverage]
        AttributeCollection ICustomTypeDescriptor.GetAttributes() => TypeDescriptor.GetAttributes(this, false);

        /// <summary>
        /// Class name for ICustomTypeDescriptor.
        /// </summary>
        /// <returns>Class name.</returns>
        [ExcludeFromCodeCoverage]
        string ICustomTypeDescriptor.GetClassName() => TypeDescriptor.GetClassName(this, false);

        /// <summary>
        /// Component name for ICustomTypeDescriptor.
        /// </summary>
        /// <returns>Component name.</returns>
        [ExcludeFromCodeCoverage]
        string ICustomTypeDescriptor.GetComponentName() => TypeDescriptor.GetComponentName(this, false);

        /// <summary>
        /// Type converter for ICustomTypeDescriptor.
        /// </summary>
        /// <returns>Type converter.</returns>
        [ExcludeFromCodeCoverage]
        TypeConverter ICustomTypeDescriptor.GetConverter() => TypeDescriptor.GetConverter(this, false);

        /// <summary>
        /// Default event descriptor for ICustomTypeDescriptor.
        /// </summary>
        /// <returns>Default event descriptor.</returns>
        [ExcludeFromCodeCoverage]
        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() => TypeDescriptor.GetDefaultEvent(this, false);

        /// <summary>
        /// Default PropertyDescriptor for ICustomTypeDescriptor.
        /// </summary>
        /// <returns>Default PropertyDescriptor.</returns>
        [ExcludeFromCodeCoverage]
        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() => TypeDescriptor.GetDefaultProperty(this, false);

        /// <summary>
        /// TYpe editor for ICustomTypeDescriptor.
        /// </summary>
        /// <param name="editorBaseType">Type of class being edited.</param>
        /// <returns>Editor.</returns>
        [ExcludeFromCodeCoverage]
        object ICustomTypeDescriptor.GetEditor(Type editorBaseType) => TypeDescriptor.GetEditor(this, editorBaseType, false);

        /// <summary>
        /// Event collection for ICustomTypeDescriptor.
        /// </summary>
        /// <returns>Event collection.</returns>
        [ExcludeFromCodeCoverage]
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents() => TypeDescriptor.GetEvents(this, false);

        /// <summary>
        /// Event collection for ICustomTypeDescriptor.
        /// </summary>
        /// <param name="attributes">Attributes for events.</param>
        /// <returns>Event collection.</returns>
        [ExcludeFromCodeCoverage]
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) => TypeDescriptor.GetEvents(this, attributes, false);

        /// <summary>
        /// Gets component property descriptor.
        /// </summary>
        [NotNull]
		internal PropertyDescriptor GetPropertyDescriptor([NotNull] string propertyName) {
			if (propertyName == null)
				throw new ArgumentNullException("propertyName");

			// Both columns and reflected properties are looked up by exact, case-sensitive name
			// (ignoreCase is false).
			var result = ((ICustomTypeDescriptor)this).GetProperties().Find(propertyName, false);
			if (result == null)
				throw ExceptionBuilder.PropertyNotFound(propertyName, GetType());
			return result;
		}

		/// <summary>
		/// Sets property value by invoking property descriptor's SetValue function.
		/// </summary>
		/// <param name="propertyName">Property name.</param>
		/// <param name="value">Property value.</param>
		public virtual void SetValue([NotNull] string propertyName, [CanBeNull] object value) {
			if (propertyName == null)
				throw new ArgumentNullException("propertyName");

            // Writes to a discarded view are ignored silently, while reads are not guarded here.
            if (IsDiscarded)
                return;

			GetPropertyDescriptor(propertyName).SetValue(this, value); // may throw ArgumentException
		}

		/// <summary>
		/// Gets property value by invoking property descriptor's GetValue function.
		/// </summary>
		/// <param name="propertyName">Property name.</param>
		[CanBeNull]
		public virtual object GetValue([NotNull] string propertyName) {
			if (propertyName == null)
				throw new ArgumentNullException("propertyName");

			return GetPropertyDescriptor(propertyName).GetValue(this);
		}

		/// <summary>
		/// True if any column or reflected property have error.
		/// </summary>
		public virtual bool HasErrors => Imp.HasErrors || ReflectedPropertiesInError().Any();

		/// <summary>
		/// Raised when value of any property has changed.
		/// </summary>
		/// <remarks>
		/// <para>Do not use this event if None item-level validation is enabled. Use <see cref="PropertyChanged"/> instead.</para>
		/// </remarks>
		public event EventHandler<EventArgs> ItemChanged;

		/// <summary>
		/// Raised when value of the specified property has changed.
		/// </summary>
		/// <remarks>
		/// Use this event even if None item-level validation is enabled.
		/// </remarks>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised when error-state of the specified view was changed.
		/// </summary>
		public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

		/// <summary>
		/// .ctor.
		/// </summary>
		/// <param name="builder">Row-view-builder to use.</param>
		protected BcfRowView([NotNull] BcfRowViewBuilder builder) {
			if (builder == null)
				throw new ArgumentNullException("builder");

			// A null Row selects the virtual implementation. Both factories assign the readonly
			// Imp through the out parameter, which is only possible inside the constructor.
			if (builder.Row == null)
				VirtualRowView.Create(builder, this, out Imp);
			else
				RowView.Create(builder, this, out Imp);
		}

		/// <summary>
		/// Discards RowView.
		/// </summary>
		/// <remarks>
		/// This method makes View discarded, so any public operation for View may fail.
		/// </remarks>
		internal void Discard() {
			// Discard runs only once; later calls do nothing.
			if (!IsDiscarded) {
				// OnDiscard runs before IsDiscarded is set, so an override still sees a live view.
				OnDiscard();
				IsDiscarded = true;
				// Clearing the handlers means later notifications reach no subscriber.
				ItemChanged = null;
				PropertyChanged = null;
				ErrorsChanged = null;
				Imp.Discard();
				Repository.UnregisterRowView(this);
				// Dropping the list also drops any property names still queued for a deferred
				// publish.
				_valueChangedPropertyNames = null;
			}
		}

		/// <summary>
		/// Raised when row view is discarded.
		/// </summary>
		protected virtual void OnDiscard() {
		}

		/// <summary>
		/// Gets child table-view of row-view.
		/// </summary>
		/// <param name="childRelationName">Name of relation to the child table-view.</param>
		[NotNull]
		public BcfTableViewBase GetChildView([NotNull] string childRelationName) {
			// The name is resolved and validated against this repository's reflected child
			// relations before Imp is used.
			var childRelation = Repository.ReflectedChildRelations.ValidateChildRelationNameArgument(childRelationName);
			return Imp.GetChildView(childRelation);
		}

		/// <summary>
		/// Gets child table-view of row-view.
		/// </summary>
		/// <param name="childRelation">Relation to the child table-view.</param>
		[NotNull]
		public BcfTableViewBase GetChildView([NotNull] BcfRelation childRelation) {
			Repository.ReflectedChildRelations.ValidateChildRelationArgument(childRelation);

			return Imp.GetChildView(childRelation);
		}

		/// <summary>
		/// Gets parent row-view of row-view.
		/// </summary>
		/// <param name="parentRelationName">Name of relation to the parent table-view.</param>
		[CanBeNull]
		public BcfRowView GetParentRowView([NotNull] string parentRelationName) {
			// The name is resolved and validated against the reflected parent relations;
			// GetParentRowView may still return null.
			var parentRelation = Repository.ReflectedParentRelations.ValidateParentRelationNameArgument(parentRelationName);
			return Imp.GetParentRowView(parentRelation);
		}

		/// <summary>
		/// Gets parent row-view of relation.
		/// </summary>
		/// <param name="parentRelation">Relation to the parent table-view.</param>
		[CanBeNull]
		public BcfRowView GetParentRowView([NotNull] BcfRelation parentRelation) {
			Repository.ReflectedParentRelations.ValidateParentRelationArgument(parentRelation);

			return Imp.GetParentRowView(parentRelation);
		}

		/// <summary>
		/// Gets row.
		/// </summary>
		[Browsable(false)]
		[CanBeNull]
		public BcfRow Row => Imp.Row;

		/// <summary>
		/// Gets RowView-Repository dedicated for row-view.
		/// </summary>
		[NotNull]
		[Browsable(false)]
		public BcfRowViewRepository Repository => Imp.Repository;

        private bool PendingChangeTaskAdded
        {
            get { return GetFlag(MaskPendingChangeTaskAdded); }
            set { SetFlag(value, MaskPendingChangeTaskAdded); }
        }

        private bool WillRaiseItemChanged
        {
            get { return GetFlag(MaskWillRaiseItemChanged); }
            set { SetFlag(value, MaskWillRaiseItemChanged); }
        }

        /// <summary>
        /// Only the bits in mask change; all other flags keep their value.
        /// </summary>
        private void SetFlag(bool value, int mask)
        {
            if (value)
                _flags |= mask;
            else
                _flags &= ~mask;
        }

        private bool GetFlag(int mask) => (_flags & mask) != 0;

        /// <summary>
        /// Instructs the custom task container to raise the events that are triggered only once per row-view item.
        /// </summary>
        internal void PublishChangeEvents()
        {
            // The pending flag is cleared before anything is raised, so a notification queued by a
            // handler during this call schedules a fresh sync job instead of being absorbed into
            // this run. This must only run after deferral has ended; while DeferPropertyChanged is
            // still true it throws.
            PendingChangeTaskAdded = false;

            if (Repository.ViewManager.DeferPropertyChanged)
                throw new InvalidOperationException("ViewManager.DeferPropertyChanged is true");

            // Names are replayed in the order they were queued and duplicates are not collapsed.
            // If "Name" was set twice during deferral, PropertyChanged fires twice for it. The
            // list is emptied afterwards so the next deferred batch starts empty.
            if (_valueChangedPropertyNames != null) {
                foreach (var propertyName in _valueChangedPropertyNames)
                    OnPropertyChanged(propertyName);
                _valueChangedPropertyNames.Clear();
            }

            // ItemChanged fires at most once per publish, however many NotifyItemChanged calls
            // were deferred. The flag is reset only after the event, so NotifyItemChanged calls
            // made from an ItemChanged handler are dropped.
            if (WillRaiseItemChanged) {
                OnItemChanged(); 
                WillRaiseItemChanged = false;
            }
        }

        /// <summary>
        /// Raises PropertyChanged event with specified propertyName parameter.
        /// </summary>
        /// <param name="propertyName">The propertyName.</param>
        [NotifyPropertyChangedInvocator]
        public virtual void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Names are queued or raised only when PropertyChanged has a subscriber. The nested
            // if/else belongs to this if, so the ForwardChanged call below always runs.
            if (PropertyChanged != null)
                if (Imp.Repository.ViewManager.DeferPropertyChanged)
                {
                    if (_valueChangedPropertyNames == null)
                        _valueChangedPropertyNames = new LinkedList<string>();
                    _valueChangedPropertyNames.AddLast(propertyName);
                    EnsurePendingChangeTaskAdded();
                }
                else
                    OnPropertyChanged(propertyName);
            // The repository is informed at once, even while the PropertyChanged event itself is
            // deferred.
            Imp.Repository.ForwardChanged(propertyName, Imp, false);
        }

        /// <summary>
        /// A view holds at most one sync job per batch. The same flag covers both queued property
        /// names and a pending ItemChanged, so either kind of notification enqueues it only once.
        /// </summary>
        private void EnsurePendingChangeTaskAdded()
        {
            if(!PendingChangeTaskAdded) {
                PendingChangeTaskAdded = true;
                Repository.ViewManager.SyncJobs.AddItemChanged(this);                
            }
        }

        /// <summary>
        /// Handler exceptions go to OnDataBindingError instead of propagating. Because this catch
        /// is per call, one failing binding does not stop the remaining names in a publish loop.
        /// </summary>
        private void OnPropertyChanged(string propertyName = null)
        {
            try {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
            catch (Exception exception) {
                Repository.ViewManager.OnDataBindingError(this, exception);
            }
        }

        /// <summary>
        /// Raises ErrorChanged event with specified propertyName parameter.
        /// </summary>
        /// <param name="propertyName">The propertyName.</param>
        [NotifyPropertyChangedInvocator]
		public virtual void NotifyErrorsChanged([CallerMemberName] string propertyName = null) {
            // ErrorsChanged is never deferred. It is raised immediately, then forwarded with true,
            // unlike the false used for value changes.
            OnErrorsChanged(propertyName);
			Imp.Repository.ForwardChanged(propertyName, Imp, true);
		}

        private void OnErrorsChanged(string propertyName)
        {
            try {
                ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
            }
            catch (Exception exception) {
                Repository.ViewManager.OnDataBindingError(this, exception);
            }
        }

        /// <summary>
        /// Raises ItemChanged event.
        /// </summary>
        public virtual void NotifyItemChanged()
        {
            // The call is skipped when nobody listens. While an ItemChanged is already pending,
            // further calls collapse into that one.
            if (ItemChanged != null && !WillRaiseItemChanged)
                if (Imp.Repository.ViewManager.DeferPropertyChanged) {
                    WillRaiseItemChanged = true;
                    EnsurePendingChangeTaskAdded();
                }
                else
                    OnItemChanged();
        }
        private void OnItemChanged()
        {
            try {
                ItemChanged?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception exception) {
                Repository.ViewManager.OnDataBindingError(this, exception);
            }
        }

        /// <summary>
        /// Gets faults of specified column.
        /// </summary>
        /// <param name="column">Column. If you pass <c>null</c> an empty list is returned.</param>
        [NotNull]
		public virtual IEnumerable<BcfFault> GetFaults([CanBeNull] BcfColumn column) {
			if (column == null)
				return Enumerable.Empty<BcfFault>();

            Repository.ReflectedColumns.ValidateColumnArgument(column);

			return Imp.GetFaults(column);
		}

		/// <summary>
		/// Gets value that indicates whether the row associated with this instance is virtual.
		/// </summary>
		/// <returns><c>true</c> if the row associated with this instance is virtual; <c>false</c>, if it's not.</returns>
		public bool IsVirtual() => Imp.IsVirtual;

        /// <summary>
        /// Sets specified value to specified column of underlying row.
        /// If value conversion failed value will be invalid. (column.IsValueInvalid will be true).
        /// If value conversion succeeded HasErrors will be updated.
        /// </summary>
        public virtual void SetValue([NotNull] BcfColumn column, [CanBeNull] object value)
        {
            Repository.ReflectedColumns.ValidateColumnArgument(column);

            // As with the name-based setter, writes to a discarded view are ignored after the
            // column has been validated.
            if (IsDiscarded)
                return;

            Imp.SetValue(column, value);
        }

        /// <summary>
        /// Gets value of specified column of underlying row.
        /// </summary>
        [CanBeNull]
        public virtual object GetValue([NotNull] BcfColumn column)
        {
            Repository.ReflectedColumns.ValidateColumnArgument(column);

            return Imp.GetValue(column);
        }

        /// <summary>
        /// Gets value of specified column of underlying row.
        /// </summary>
        [CanBeNull]
        public virtual T Get<T>([NotNull] BcfColumn<T> column)
        {
            Repository.ReflectedColumns.ValidateColumnArgument(column);

            // The cast assumes the stored value matches the column's T. A null value casts to
            // default only for reference or nullable T.
            return (T)Imp.GetValue(column);
        }

        /// <summary>
        /// Sets parent row-view for specified relation.
        /// </summary>
        /// <param name="parentRelationName">Name of parent relatiion.</param>
        /// <param name="newParentRowView">New parent row-view.</param>
        public void SetParentRowView([NotNull] string parentRelationName, [CanBeNull] BcfRowView newParentRowView) {
			// Validation happens in full before the parent is changed, so an invalid argument
			// leaves the current parent untouched.
			var parentRelation = Repository.ReflectedParentRelations.ValidateParentRelationNameArgument(parentRelationName);
			EnforceNewParentRowViewIsValid(newParentRowView, parentRelation);
			Imp.SetParentRowView(parentRelation, newParentRowView);
		}

        private void EnforceNewParentRowViewIsValid(BcfRowView newParentRowView, BcfRelation parentRelation)
        {
            // Null passes this check. A non-null parent must be live and must belong to the
            // repository of the relation's parent table.
            if (newParentRowView != null &&
                (newParentRowView.Repository != Repository.ViewManager.Repository[parentRelation.ParentTable] || newParentRowView.IsDiscarded))
                throw new ArgumentException(@"Specified newParentRowView is not in dedicated repository.");
        }

        /// <summary>
        /// Sets parent row view for specified relation.
        /// </summary>
        /// <param name="parentRelation">Parent relatiion.</param>
        /// <param name="newParentRowView">New parent row-view.</param>
        public void SetParentRowView([NotNull] BcfRelation parentRelation, [CanBeNull] BcfRowView newParentRowView) {
			Repository.ReflectedParentRelations.ValidateParentRelationArgument(parentRelation);
			EnforceNewParentRowViewIsValid(newParentRowView, parentRelation);
			Imp.SetParentRowView(parentRelation, newParentRowView);
		}

		/// <summary>
		/// Deletes row and discards row-view. If row is already deleted nothing will happen and return true.
		/// </summary>
		public bool Delete() {
			// A discarded view counts as already deleted and returns true without touching Imp.
			if (IsDiscarded)
				return true;

			return Imp.Delete();
		}

		/// <summary>
		/// True if row-view was discarded and can't perform any public operation any more.
		/// </summary>
		[Browsable(false)]
		public bool IsDiscarded
        {
            get { return GetFlag(MaskIsDiscarded); }
            private set { SetFlag(value, MaskIsDiscarded); }
		}

		/// <summary>
		/// Gets row-view id.
		/// </summary>
		public int RowViewId => Imp.GetId();

		#region DebuggerProxy
		/// <summary>
		/// Expanding this proxy in the debugger calls GetValue, GetChildView and GetParentRowView
		/// on the live view.
		/// </summary>
		[ExcludeFromCodeCoverage]
		private class DebuggerProxy {
			public DebuggerProxy(BcfRowView rowView) {
				_rowView = rowView;
			}

			public Dictionary<BcfColumn, object> Values =>
				_rowView.Repository.ReflectedColumns.ToDictionary(c => c, c => _rowView.GetValue(c));

		    public BcfRowViewRepository Table => _rowView.Repository;

		    public Dictionary<BcfRelation, BcfRowView> ParentRowViews =>
				_rowView.Repository.ReflectedParentRelations.ToDictionary(r => r, r => _rowView.GetParentRowView(r));

			public Dictionary<BcfRelation, BcfTableViewBase> ChildRowViews =>
				_rowView.Repository.ReflectedChildRelations.ToDictionary(r => r, r => _rowView.GetChildView(r));

			/// <summary>
			/// Each entry maps a faulty column or reflected property to its newline-joined fault
			/// messages.
			/// </summary>
			public Dictionary<string, string> FaultTags =>
				_rowView.GetColumnsInError().ToDictionary(c => c, c => _rowView.GetColumnError(c));

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private readonly BcfRowView _rowView;
		}
		#endregion

        /// <summary>
        /// Three booleans are packed into bit flags. Bits 0, 1 and 2 have the values 1, 2 and 4.
        /// For example, a discarded view with a pending change task has _flags == 6.
        /// </summary>
        private int _flags;
        private LinkedList<string> _valueChangedPropertyNames;
	    private const int MaskWillRaiseItemChanged = 1 << 0;
        private const int MaskPendingChangeTaskAdded = 1 << 1;
        private const int MaskIsDiscarded = 1 << 2;
    }
}
