/*
 * BcfBindingSource keeps one table's row-view list together with a current row view and a
 * selection, and keeps them in step with a WinForms CurrencyManager. A root source takes its list
 * from a table of the view manager's DataSet. A child source starts from an empty view, and Update
 * fills it from the child views of its parent's effective selection, which is the selected row
 * views plus the current one. Each change of current row view runs inside
 * BeginNavigate/EndNavigate, moves the CurrencyManager, refreshes every child and then raises
 * Navigated. Children register with their parent when constructed and are disposed with it;
 * disposing the list also disposes the source.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Internals;
using MelbeBex.ViewModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Forms {
	/// <summary>
	/// <see cref="IBcfView"/> のナビゲーションの中で用いられるバインディングソースを表します。
	/// </summary>
	[ToolboxItem(false)]
	[DebuggerDisplay("{Name}")]
	public class BcfBindingSource : IComponent, IDisposable {
		/// <summary>
		/// CurrencyManager position recorded the last time a non-null current row view was taken
		/// from it; used to choose a nearby row when the current one is discarded or cannot be
		/// found.
		/// </summary>
		int _lastGoodPosition;

		/// <summary>
		/// Filled by each child's constructor and emptied by the children's Dispose; exposed
		/// read-only through ChildBindingSources.
		/// </summary>
		[NotNull]
		readonly List<BcfBindingSource> _childBindingSourcesInternal;
		/// <summary>
		/// Underlying view model; List returns its Host.
		/// </summary>
		[NotNull]
		private readonly CustomCollectionViewModel _list;

		/// <summary>
		/// 指定されたビルダをもとに <see cref="BcfBindingSource"/> 型の新しいインスタンスを作成し、初期化します。
		/// </summary>
		/// <param name="builder">ビルダ</param>
		/// <exception cref="ArgumentNullException"><paramref name="builder"/> is null.</exception>
		public BcfBindingSource([NotNull] BcfBindingSourceBuilder builder) {
			if (builder == null) throw new ArgumentNullException(nameof(builder));
			this.Name = builder.Name;
			ViewManager = builder.ViewManager;
			ParentBindingSource = builder.ParentBindingSource;
			_selectedRowViews = ImmutableHashSet<BcfRowView>.Empty;
			// For a child, DataMember names a relation of the parent's table and the list shows
			// that relation's child table; for a root, it names a table in the DataSet.
			Table = ParentBindingSource?.Table.ToChildRelations[builder.DataMember].ChildTable ?? ViewManager.DataSet.Tables[builder.DataMember];
			Relation = ParentBindingSource != null ? ViewManager.DataSet.Relations[builder.DataMember] : null;
			_childBindingSourcesInternal = new List<BcfBindingSource>();
			this.ChildBindingSources = _childBindingSourcesInternal.AsReadOnly();
			// Registering here lets the parent's UpdateChildBindingSources reach this source from
			// now on.
			ParentBindingSource?._childBindingSourcesInternal.Add(this);
			if (ParentBindingSource == null) {
				_list = (CustomCollectionViewModel)((BcfViewManager)ViewManager).CreateView(Table, null).Imp;
			} else {
				_list = (CustomCollectionViewModel)ViewManager.CreateEmptyView(Relation.ChildTable).Imp;
				// CurrencyManager is still null during this Update, and AdjustCurrencyManager
				// tolerates that through its null check.
				this.Update();
			}
			// BindingContext の [] に IList を指定すると、対応する CurrencyManager が必要に応じて作成される。
			var cm = (CurrencyManager)new BindingContext()[List];
			cm.PositionChanged += CurrencyManagerPositionChanged;
			cm.BindingComplete += CurrencyManagerBindingComplete;
			CurrencyManager = cm;
			// The first item, or null for an empty list; if Update already chose a row, an equal
			// value is a no-op in the setter.
			CurrentRowView = List.Count != 0 ? List[0] : null;
			List.ListChanged += ListListChanged;
			List.Disposed += ListOnDisposed;
		}

		/// <summary>
		/// Disposing the list cascades to this source and, through Dispose, to its children.
		/// </summary>
		private void ListOnDisposed(object sender, EventArgs e) {
			this.Dispose();
		}

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="BcfBindingSource"/> and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected virtual void Dispose(bool disposing) {
			// Makes Dispose idempotent; with disposing false nothing is released.
			if (disposing && !this.IsDisposed) {
				this.IsDisposed = true;
				this.Disposed?.Invoke(this, EventArgs.Empty);
				this.Disposed = null;
				// Iterates over a copy because each child's Dispose removes itself from this list,
				// which would otherwise change the collection during enumeration.
				foreach (var cbs in this.ChildBindingSources.ToArray())
					cbs.Dispose();
				ParentBindingSource?._childBindingSourcesInternal.Remove(this);
				this.CurrencyManager.PositionChanged -= CurrencyManagerPositionChanged;
				this.CurrencyManager.BindingComplete -= CurrencyManagerBindingComplete;
				List.ListChanged -= ListListChanged;
				List.Disposed -= ListOnDisposed;
				ViewManager.UnRegisterBindingSource(this);
				// The list is already disposed when this call came from ListOnDisposed.
				if (!List.IsDisposed)
					List.Dispose();
				_currentRowView = null;
				_selectedRowViews = null;
			}
		}

		private void ListListChanged(object sender, ListChangedEventArgs e) {
			// On Reset the current row is chosen anew by GetDefaultActiveRowViewInternal; the
			// CurrencyManager read that follows may still override that choice when the list is
			// not empty.
			if (e.ListChangedType == ListChangedType.Reset) {
				this.ViewManager.BeginNavigate();
				try {
					this.CurrentRowView = GetDefaultActiveRowViewInternal();
				} finally {
					this.ViewManager.EndNavigate();
				}
			}
			if (List.Count > 0) {
				InitializeCurrentRowViewFromCurrencyManager();
			}
			// The simple bindings show the changed current row; Mono's CurrencyManager pushes
			// an ItemChanged to them only while the row is in an IEditableObject edit.
			if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex == CurrencyManager.Position) {
				foreach (Binding binding in CurrencyManager.Bindings)
					if (binding.ControlUpdateMode != ControlUpdateMode.Never)
						binding.ReadValue();
			}
		}

		/// <summary>
		/// <see cref="_lastGoodPosition"/> から取れる <see cref="BcfRowView"/> を返します。
		/// </summary>
		private BcfRowView GetRowViewFromLastGoodPosition() {
			// Example: _lastGoodPosition 5 with 3 items gives position 2, then 2, 1 and 0 are
			// tried and the first view that is not discarded wins; an empty list gives -1 and
			// returns null.
			var position = _lastGoodPosition;
			if (position >= List.Count) position = List.Count - 1;
			BcfRowView result = null;
			if (position >= 0 && position <= List.Count) {
				for (int i = position; i >= 0; i--) {
					var cur = List[i];
					if (cur.IsDiscarded) continue;
					result = cur;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// バインディングソースの名前を取得します。
		/// </summary>
		[NotNull]
		public string Name { get; }

		[CanBeNull]
		BcfRowView _currentRowView;

		/// <summary>
		/// このバインディングソースのリストの現在の行ビューを取得または設定します。
		/// </summary>
		[CanBeNull]
		public BcfRowView CurrentRowView {
			get { return _currentRowView; }
			set {
				// Throws after Dispose; values that break the rules below are ignored silently, so
				// callers compare CurrentRowView afterwards to learn whether the change took
				// effect.
				EnforceNotDisposed();
				if (value == _currentRowView) return;
				if (value == null) {
					// リストが空でない限り認めない
					if (List.Count != 0) return;
				} else {
					if (!List.Contains(value)) return;
					if (value.IsDiscarded) return;
				}
				SetCurrentRowView(value);
			}
		}

		/// <summary>
		/// Skips the setter's checks; NavigateTo(BcfRowView) relies on this for virtual row views.
		/// The hook runs before the field changes, so an override still sees the old
		/// CurrentRowView. The CurrencyManager moves before the children update, because children
		/// read the new current row through GetSelectedRowViewsEffective.
		/// </summary>
		private void SetCurrentRowView([CanBeNull] BcfRowView value) {
			ViewManager.BeginNavigate();
			try {
				OnSetCurrentRowView(value);
				_currentRowView = value;
				this.AdjustCurrencyManager();
				this.UpdateChildBindingSources();
				OnNavigated();
			} finally {
				ViewManager.EndNavigate();
			}
		}

		private void UpdateChildBindingSources() {
			foreach (var t in _childBindingSourcesInternal) {
				t.Update();
			}
		}

		/// <summary> <see cref="CurrentRowView"/> が設定されたときに呼びだされます。 </summary>
		protected virtual void OnSetCurrentRowView([CanBeNull] BcfRowView rowView) { }

		/// <summary>
		/// Moves the CurrencyManager to the index of CurrentRowView, found by RowViewId, or falls
		/// back to _lastGoodPosition when that is in range, otherwise to -1; an empty list forces
		/// -1. It then reads the manager back so that both agree; the nested setter call is a no-op
		/// when the values are equal.
		/// </summary>
		void AdjustCurrencyManager() {
			var cm = CurrencyManager;
			if (cm != null) {
				if (cm.Count != 0 && cm.Position != -1 && cm.Position < cm.Count &&
				    cm.Current != _currentRowView) {
					int position = CurrentRowView != null ? List.Imp.IndexOf(CurrentRowView.RowViewId) : -1;
					if (position == -1)
						position = _lastGoodPosition < cm.Count ? _lastGoodPosition : -1;
					cm.Position = position;
				}
				if (cm.Count == 0 && cm.Position != -1) cm.Position = -1;
				InitializeCurrentRowViewFromCurrencyManager();
			}
		}

		/// <summary> 現在の行ビューが変更された時に発生します。 </summary>
		public event EventHandler<EventArgs> Navigated;

		/// <summary>
		/// <see cref="_currentRowView" /> フィールドを上書きした後に呼び出されます。
		/// <see cref="Navigated"/> イベントを起動します。
		/// </summary>
		protected virtual void OnNavigated() {
			EnforceNotDisposed();
			Navigated?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// 親バインディングソースで現在選ばれている行ビューとの紐づけを用いて自身の <see cref="ViewModel.Forms.BcfBindingSource.List"/> を更新します。
		/// <see cref="BcfBindingSourceBuilder.ParentBindingSource"/> が指定されていない通常のバインディングソースでは何も行いません。
		/// </summary>
		public void Update() {
			EnforceNotDisposed();
			// Root sources have no parent selection to follow.
			if (ParentBindingSource == null) return;
			// Example: parent current A with B also selected gives the child views of A and B; the
			// list is rebuilt, and its current row reset, only when that set differs from the
			// sources in use now.
			var srcs = ParentBindingSource.GetSelectedRowViewsEffective().Select<BcfRowView, IRowViewSource>(tv => tv.GetChildView(Relation).Imp).ToImmutableHashSet();
			if (!srcs.SetEquals(_list.RowViewSources)) {
				_list.SetRowViewSources(srcs, false);
				CurrentRowView = this.GetDefaultActiveRowViewInternal();
			}
		}

		/// <summary>
		/// The override's pick is used when it is in the list and not discarded; a discarded pick
		/// falls back to the row nearest before the last good position; a null pick or one missing
		/// from the list yields the first inner item, or null when the list is empty.
		/// </summary>
		private BcfRowView GetDefaultActiveRowViewInternal() {
			var rv = this.GetDefaultActiveRowView();
			var first = List.Count != 0 ? _list.InnerListItems().First() : null;
			if (rv == null)
				return first;
			if (rv.IsDiscarded)
				return this.GetRowViewFromLastGoodPosition();
			if (!List.Contains(rv))
				return first;
			return rv;
		}

		/// <summary>
		/// このバインディングソースに別の既定の行ビューを設定したいときは、
		/// このメソッドをオーバライドします。
		/// </summary>
		[CanBeNull]
		protected virtual BcfRowView GetDefaultActiveRowView() => null;

		/// <summary>
		/// このバインディングソースの現在の行を取得または設定します。
		/// </summary>
		[CanBeNull]
		public BcfRow CurrentRow {
			get {
				var rowView = CurrentRowView;
				// Discarded and virtual row views have no usable row, so null is returned for
				// them.
				return (rowView == null || rowView.IsDiscarded || rowView.IsVirtual()) ? null : rowView.Row;
			}
			set {
				// A null row, or a row with no view in List, leaves the current row unchanged.
				if (value == null) return;
				var rv = this.List.TryGetRowView(value);
				if (rv == null) return;
				CurrentRowView = rv;
			}
		}

		[NotNull]
		ImmutableHashSet<BcfRowView> _selectedRowViews;
		/// <summary>
		/// このバインディングソースのリストから現在選ばれている行ビューを列挙します。
		/// </summary>
		[NotNull]
		public virtual IEnumerable<BcfRowView> SelectedRowViews {
			get {
				return GetSelectedRowViewsEffective();
			}
			set {
				var old = _selectedRowViews;
				// Drops nulls and views from other repositories; membership in the list is checked
				// only when the effective selection is read.
				_selectedRowViews = value == null ?
					ImmutableHashSet<BcfRowView>.Empty :
					ImmutableHashSet.ToImmutableHashSet(
						value.Where(v => v != null && v.Repository == List.Repository));
				// Children are refreshed only when the stored set really changes.
				if (!old.SetEquals(_selectedRowViews)) {
					this.UpdateChildBindingSources();
				}
			}
		}

		/// <summary>
		/// Example: stored {A, X} with X discarded and current B gives {A, B}; views no longer in
		/// List are dropped too, and the result compares views by reference.
		/// </summary>
		private ImmutableHashSet<BcfRowView> GetSelectedRowViewsEffective() {
			var res = _selectedRowViews;
			var cur = CurrentRowView;
			if (cur != null && !_selectedRowViews.Contains(cur))
				res = res.Add(cur);
			return ImmutableHashSet.ToImmutableHashSet(
				res.Where(r => !r.IsDiscarded && List.Contains(r)), ReferenceComparer<BcfRowView>.Default);
		}

		/// <summary>
		/// このバインディングソースのリストを取得します。
		/// </summary>
		[NotNull]
		public BcfTableViewBase List => _list.Host;

		/// <summary>
		/// このバインディングソースを保持している <see cref="ViewModel.Forms.BcfHierarchicalViewManager"/> を取得します。
		/// </summary>
		[NotNull]
		public BcfHierarchicalViewManager ViewManager { get; }

		/// <summary>
		/// 親バインディングソースを取得します。
		/// </summary>
		[CanBeNull]
		public BcfBindingSource ParentBindingSource { get; }

		/// <summary>
		/// バインド先のテーブルを取得します。
		/// </summary>
		[NotNull]
		public BcfTable Table { get; }

		/// <summary>
		/// バインディングに用いられるテーブル間の関連を取得します。
		/// </summary>
		[CanBeNull]
		public BcfRelation Relation { get; }

		/// <summary>
		/// バインディングソースのコンテキストのためのCurrencyManagerを取得します。
		/// このプロパティは通常のソフトウェア開発では使われるべきではありません。
		/// </summary>
		[NotNull]
		public CurrencyManager CurrencyManager { get; }

		/// <summary>
		/// このバインディングソースが使用済みかどうかを示す値を取得します。
		/// </summary>
		public bool IsDisposed { get; private set; }

		/// <summary>
		/// 現在の <see cref="Object"/> を表現する <see cref="String"/> を返します。 
		/// </summary>
		/// <returns>
		/// 現在の <see cref="Object"/> を表す <see cref="String"/>。
		/// </returns>
		public override string ToString() {
			return Name;
		}

		/// <summary>
		/// このバインディングソースが使用しているリソースを解放します。<see cref="IDisposable"/> も参照してください。
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void CurrencyManagerPositionChanged(object sender, EventArgs e) {
			InitializeCurrentRowViewFromCurrencyManager();
		}

		private void InitializeCurrentRowViewFromCurrencyManager() {
			var cm = CurrencyManager;
			// An empty list or an out-of-range position yields null, which the setter accepts only
			// when the list is empty.
			this.CurrentRowView = cm.Count != 0 && cm.Position != -1 && cm.Position < cm.Count ? (BcfRowView)cm.Current : null;
			if (CurrentRowView != null) {
				// The position is recorded only when the setter took a row view.
				_lastGoodPosition = cm.Position;
			}
		}

		void CurrencyManagerBindingComplete(object sender, BindingCompleteEventArgs e) {
			// After a control pushes its value to the data source on validation, the value is read
			// back so the control shows what the data source now holds.
			if (e.BindingCompleteContext == BindingCompleteContext.DataSourceUpdate &&
			    e.BindingCompleteState != BindingCompleteState.Exception &&
			    e.Binding.ControlUpdateMode != ControlUpdateMode.Never &&
			    e.Binding.DataSourceUpdateMode == DataSourceUpdateMode.OnValidation) {
				e.Binding.ReadValue();
			}
		}

		/// <summary>
		/// 指定された <see cref="BcfRow"/> をこのバインドソースの現在の行にします。
		/// 親バインドソースがある場合は、先に親の行へナビゲートします。
		/// </summary>
		/// <exception cref="ArgumentNullException">row is null.</exception>
		/// <exception cref="ArgumentException">指定した BcfRow がこのバインドソースに紐付いているテーブルに属さない</exception>
		public virtual bool NavigateTo([NotNull] BcfRow row) {
			if (row == null) throw new ArgumentNullException(nameof(row));
			if (IsDisposed) return false;
			if (Table != row.Table)
				throw new ArgumentException($"The specified row does not belongs to the table this bindingsource is representing", nameof(row));
			// Root sources can set the row directly.
			if (ParentBindingSource == null)
				return SetCurrentRow(row);
			var pr = row.ParentRowCells[Relation].ParentRow;
			if (pr == null) return false;
			// The parent moves first so that its Update refills this list with the row's siblings;
			// the parent's own result is ignored, and false comes only from SetCurrentRow.
			ParentBindingSource.NavigateTo(pr);
			return SetCurrentRow(row);
		}

		/// <summary> 行のビューを直接指定してナビゲートできるオーバーロード。可能な限り使うのをやめた方がいい。 </summary>
		/// <param name="rowView">行ビュー</param>
		/// <exception cref="ArgumentNullException">rowView == null</exception>
		/// <exception cref="ArgumentException">指定した BcfRowView がこのバインドソースに紐付いているテーブルに属さない</exception>
		public virtual bool NavigateTo([NotNull] BcfRowView rowView) {
			if (rowView == null) throw new ArgumentNullException(nameof(rowView));
			if (IsDisposed) return false;
			// Real rows go through the row overload; only virtual row views use SetCurrentRowView
			// and so bypass the setter's checks.
			if (!rowView.IsVirtual())
				return NavigateTo(rowView.Row);
			if (Table != rowView.Repository.Table)
				throw new ArgumentException($"The specified rowview does not belongs to the table this bindingsource is representing.", nameof(rowView));
			if (ParentBindingSource == null) {
				SetCurrentRowView(rowView);
				return CurrentRowView == rowView;
			}
			var pr = rowView.GetParentRowView(Relation);
			if (pr == null) return false;
			ParentBindingSource.NavigateTo(pr);
			SetCurrentRowView(rowView);
			return CurrentRowView == rowView;
		}

		private bool SetCurrentRow(BcfRow destinationRow) {
			// True only when the row has a view in List and the setter accepted it.
			var rv = List.TryGetRowView(destinationRow);
			if (rv == null)
				return false;
			this.CurrentRowView = rv;
			return CurrentRowView == rv;
		}

		#region IComponent members
		[ExcludeFromCodeCoverage]
		ISite IComponent.Site { get; set; }
		#endregion

		#region Internals
		/// <summary>
		/// 子テーブルバインディングソースを返します。
		/// </summary>
		[NotNull]
		public ReadOnlyCollection<BcfBindingSource> ChildBindingSources { get; }

		/// <summary>
		///  Occurs when a component is disposed by a call to the Dispose method.
		/// </summary>
		public event EventHandler Disposed;

		#endregion

		private void EnforceNotDisposed() {
			// The object name in the exception is the source's Name.
			if (IsDisposed)
				throw new ObjectDisposedException(Name);
		}
	}
}
