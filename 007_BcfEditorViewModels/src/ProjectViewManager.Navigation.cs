/*
 * Manages editing and navigation for a project editor: it adds child rows and parameters under the
 * selected parent rows, fills parameter access paths, and keeps a back/forward navigation history.
 * Each change to rows runs through Perform with a readable undo name, then selects the new rows in
 * the child grid. Navigation snapshots pair each binding source's current row, grid selection and
 * current cell with view state gathered from ViewStateCollect listeners. CollectViewState pushes
 * the previous snapshot onto NavigationHistory and clears NavigationFuture.
 * RestoreNavigationStateRecord does the reverse and sets restoringNavigationState so that it
 * records no new snapshot while restoring.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BcfEditor.Core;
using BcfEditor.Core.Behaviors;
using BcfEditor.Core.Models;
using BcfEditor.Util;
using BcfEditor.ViewModels.BindingSources;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.UndoRedo;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
	public sealed partial class ProjectViewManager : BcfHierarchicalViewManager, IViewManager
	{
		/// <summary>
		/// A parameter holds one of three value forms (function code, access path or literal
		/// value), so each branch sets one form and clears the other two.
		/// </summary>
		private void BrowseFunctionParameterAccessPath()
		{
			ParameterRow currentParameter = ParameterBindingSource.CurrentRow;
			if (currentParameter == null)
				return;
			OnBrowseAccessPath(currentParameter, e =>
			{
				if (e.LinkWithOptions)
				{
					// For a data set row named "Sales" this yields a lambda that casts the
					// column's options to SalesColumnOptions.
					currentParameter.FunctionCsCode = $"(fn, row)=>({DataSet.DataSetRow.Name}ColumnOptions)fn.Column.GetOptions()";
					currentParameter.AccessPathString = null;
					currentParameter.ValueString = null;
				}
				else
				{
					currentParameter.ValueString = null;
					currentParameter.FunctionCsCode = null;
					currentParameter.AccessPathString = e.NewPath;
				}
			});
		}

		internal void AddChildRows(ProjectBindingSourceBase childBindingSource)
		{
			// Virtual row views are skipped, so only real parent rows get a child.
			var parentRows = childBindingSource.ParentBindingSource.SelectedRowViews
				.Where(v => !v.IsVirtual())
				.Select(v => (EditorRowBase)v.Row)
				.ToArray();
			var newRows = new List<BcfRow>();
			if (parentRows.Length == 0)
				return;
			string undoName;
			// One parent gives "Add 1 <table> to <parent>", and three parents give "Add 3 <plural
			// table name>".
			if (parentRows.Length == 1)
				undoName = $"Add 1 {childBindingSource.Table.GetDisplayName()} to {parentRows[0].ToUiName()}";
			else
				undoName = $"Add {parentRows.Length} {childBindingSource.Table.GetDisplayName2()}";
			Perform(() =>
			{
				foreach (var parent in parentRows)
				{
					// The child's first key column takes the value of the parent's first key
					// column, which links the new row to its parent.
					var key = new Dictionary<string, object>
					{
						{ childBindingSource.Relation.ChildKeyColumns.First().Name, parent[childBindingSource.Relation.ParentKeyColumns[0]] },
					};
					newRows.Add(childBindingSource.Table.Load(key, true));
				}
			}, undoName, () =>
			{
				// This runs after the rows are added: the first new row becomes current, all new
				// rows are selected and the grid takes focus.
				childBindingSource.CurrentRow = newRows.First();
				childBindingSource.Grid?.SetSelected(
					childBindingSource.List.RowViews
						.Where(r => newRows.Contains(r.Row))
						.Select(r => r.RowViewId)
						.ToArray());
				(childBindingSource.Grid as Control)?.Focus();
			});
		}

		/// <summary>
		/// With a null name every non-virtual selected parent gets an unnamed child. Otherwise only
		/// parents for which isPropertyUnused says the name is still free get one.
		/// </summary>
		private void AddChildRowsNamed<TParentRowView>(ProjectBindingSourceBase childBindingSource, string name, Func<TParentRowView, string, bool> isPropertyUnused) where TParentRowView : EditorRowViewBase
		{
			var b = childBindingSource.ParentBindingSource;
			var parentRows = b.SelectedRowViews
				.Where(v => !v.IsVirtual()
					&& (name == null || isPropertyUnused((TParentRowView)v, name)))
				.Select(v => (EditorRowBase)v.Row)
				.ToArray();
			if (parentRows.Length == 0)
				return;
			var newRows = new List<BcfRow>();
			var childTableOptions = (ProjectTableOptions)childBindingSource.Table.GetOptions();
			string undoName;
			// The name is quoted and padded with spaces, so for name Id and one parent the undo
			// name reads Add "Id" <table> to <parent>. With no name a single space keeps the words
			// apart.
			string nameText = string.IsNullOrEmpty(name) ? " " : $" \"{name}\" ";
			if (parentRows.Length == 1)
				undoName = $"Add{nameText}{childBindingSource.Table.GetDisplayName()} to {parentRows[0].ToUiName()}";
			else
				undoName = $"Add {parentRows.Length}{nameText}{childBindingSource.Table.GetDisplayName2()}";
			Perform(() =>
			{
				foreach (var parent in parentRows)
				{
					var key = new Dictionary<string, object>
					{
						{ childBindingSource.Relation.ChildKeyColumns.First().Name, parent[childBindingSource.Relation.ParentKeyColumns[0]] },
						{ "Name", name },
					};
					newRows.Add(childBindingSource.Table.Load(key, true));
				}
			}, undoName, () =>
			{
				// FirstOrDefault is used here, so an empty result sets no current row instead of
				// throwing.
				childBindingSource.CurrentRow = newRows.FirstOrDefault();
				childBindingSource.Grid?.SetSelected(
					childBindingSource.List.RowViews
						.Where(r => newRows.Contains(r.Row))
						.Select(r => r.RowViewId)
						.ToArray());
				(childBindingSource.Grid as Control)?.Focus();
				// The cursor moves to the table's default column, which is ready for typing the
				// new row's value.
				childBindingSource.Grid?.SetCurrentColumn(childTableOptions.DefaultColumnName);
			});
		}

		/// <summary>
		/// missingNames returns, for each parent, the names that still lack a parameter, and one
		/// child row is created per name. Every selected row view must be a TParentRowView, or the
		/// Cast throws.
		/// </summary>
		private void AddParameters<TParentRowView>(ProjectBindingSourceBase childBindingSource, Func<TParentRowView, string[]> missingNames) where TParentRowView : EditorRowViewBase
		{
			var b = childBindingSource.ParentBindingSource;
			var parentRows = new Dictionary<TParentRowView, string[]>();
			foreach (var v in b.SelectedRowViews.Cast<TParentRowView>())
			{
				if (v.IsVirtual() == false)
				{
					var allNames = missingNames(v);
					parentRows.Add(v, allNames);
				}
			}
			if (parentRows.All(e => e.Value.All(v => v.Length == 0)))
				return;
			var newRows = new List<BcfRow>();
			var childTableOptions = (ProjectTableOptions)childBindingSource.Table.GetOptions();
			// For example, two parents missing 2 and 1 names give 3 new rows and the undo name
			// "Add 3 <plural>".
			int numNewRows = parentRows.Values.Sum(v => v.Length);
			if (numNewRows == 0)
				return;
			// The first parent names the undo step; it is only used by the name when there is a
			// single parent.
			EditorRowBase singleRow = (EditorRowBase)parentRows.First().Key.Row;
			string undoName;
			// With exactly one new row, the name and parent come from the entry holding it.
			if (numNewRows == 1)
			{
				var singleEntry = parentRows.First(p => p.Value.Length > 0);
				undoName = $"Add \"{singleEntry.Value[0]}\" {childBindingSource.Table.GetDisplayName()} to {((EditorRowBase)singleEntry.Key.Row).ToUiName()}";
			}
			else if (parentRows.Keys.Count == 1)
				undoName = $"Add {numNewRows} {childBindingSource.Table.GetDisplayName2()} to {singleRow.ToUiName()}";
			else
				undoName = $"Add {numNewRows} {childBindingSource.Table.GetDisplayName2()}";
			// Each parameter row's key combines the parent's key value, read through the row view,
			// with the missing name.
			Perform(() =>
			{
				foreach (var e in parentRows)
				{
					foreach (var name in e.Value)
					{
						var key = new Dictionary<string, object>
						{
							{ childBindingSource.Relation.ChildKeyColumns.First().Name, e.Key.GetValue(childBindingSource.Relation.ParentKeyColumns.First()) },
							{ "Name", name },
						};
						newRows.Add(childBindingSource.Table.Load(key, true));
					}
				}
			}, undoName, () =>
			{
				childBindingSource.CurrentRow = newRows.FirstOrDefault();
				childBindingSource.Grid?.SetSelected(
					childBindingSource.List.RowViews
						.Where(r => newRows.Contains(r.Row))
						.Select(r => r.RowViewId)
						.ToArray());
				(childBindingSource.Grid as Control)?.Focus();
				childBindingSource.Grid?.SetCurrentColumn(childTableOptions.DefaultColumnName);
			});
		}

		/// <summary>
		/// This mirrors the function parameter browse for rule parameters, but the generated lambda
		/// casts the rule's options to &lt;DataSetName&gt;RuleOptions.
		/// </summary>
		private void BrowseValidatorParameterAccessPath()
		{
			RuleParameterRow currentParameter = RuleParameterBindingSource.CurrentRow;
			if (currentParameter == null)
				return;
			OnBrowseAccessPath(currentParameter, e =>
			{
				if (e.LinkWithOptions)
				{
					currentParameter.FunctionCsCode = $"(rule, row)=>({DataSet.DataSetRow.Name}RuleOptions)rule.GetOptions()";
					currentParameter.AccessPathString = null;
					currentParameter.ValueString = null;
				}
				else
				{
					currentParameter.ValueString = null;
					currentParameter.FunctionCsCode = null;
					currentParameter.AccessPathString = e.NewPath;
				}
			});
		}

		public event EventHandler EditNamespaceImports;

		private void OnEditNamespaceImports()
		{
			EditNamespaceImports?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// For each child binding source whose current row and parent row are both still live, this
		/// stores the child's row id as PreviousCurrentRowViewId on the parent's child view. It
		/// then takes a navigation snapshot.
		/// </summary>
		protected override void OnNavigated()
		{
			foreach (var b in BindingSources)
			{
				if (b.ParentBindingSource == null)
					continue;
				var childRowView = b.CurrentRowView;
				if (childRowView == null || childRowView.IsDiscarded)
					continue;
				var parentRowView = childRowView.GetParentRowView(b.Relation);
				if (parentRowView == null || parentRowView.IsDiscarded)
					continue;
				var childTableView = parentRowView.GetChildView(b.Relation);
				// The id is stored only when the parent's child view still contains the row.
				if (childTableView.Contains(childRowView))
					((IEditorTableViewBase)childTableView).PreviousCurrentRowViewId = childRowView.RowViewId;
			}
			base.OnNavigated();
			CollectViewState();
		}

		public NavigationStateRecord CreateNavigationStateRecord()
		{
			EnforceNotDisposed();
			// Sources without a grid leave the selection arrays and current cell null, so the
			// snapshot keeps only their current row id.
			var states = BindingSources.Cast<ProjectBindingSourceBase>().Select(b =>
			{
				int[] selectedRowViewIds = null;
				GridCellId[] selectedCellIds = null;
				GridCellId currentCellId = null;
				b.Grid?.GetSelected(out selectedRowViewIds, out selectedCellIds, out currentCellId);
				return new NavigationState
				{
					BindingSourceName = b.Name,
					CurrentRowViewId = b.CurrentRowView?.RowViewId,
					SelectedRowViewIds = selectedRowViewIds,
					SelectedCellIds = selectedCellIds,
					CurrentCellId = currentCellId,
				};
			}).ToArray();
			var viewState = CreateViewState(out var propForms);
			return new NavigationStateRecord(viewState, states, propForms);
		}

		/// <summary>
		/// Listeners fill the dictionary with string entries and may set PropForms, which is passed
		/// back through the out parameter.
		/// </summary>
		private Dictionary<string, string> CreateViewState(out BitArray propForms)
		{
			var viewState = new Dictionary<string, string>();
			var e = new ViewStateEventArgs(viewState, null);
			OnViewStateCollect(e);
			propForms = e.PropForms;
			return viewState;
		}

		public event EventHandler<ViewStateEventArgs> ViewStateCollect;

		private void OnViewStateCollect(ViewStateEventArgs e)
		{
			EnforceNotDisposed();
			ViewStateCollect?.Invoke(this, e);
		}

		public event EventHandler<ViewStateEventArgs> ViewStateRestore;

		private void OnViewStateRestore(ViewStateEventArgs e)
		{
			EnforceNotDisposed();
			ViewStateRestore?.Invoke(this, e);
		}

		/// <summary>
		/// Going back is possible only when at least one stored record can still be restored.
		/// </summary>
		private bool CanNavigateBackward()
		{
			return NavigationHistory.Any(CanRestoreNavigationStateRecord);
		}

		private void NavigateBackward()
		{
			// Scanning runs from newest to oldest, and each record is removed as it is visited.
			// Records that cannot be restored are dropped. A record whose restore changes nothing
			// is dropped too, and the scan moves on to an older one.
			for (int i = NavigationHistory.Count - 1; i >= 0; i--)
			{
				var record = NavigationHistory[i];
				NavigationHistory.RemoveAt(i);
				if (CanRestoreNavigationStateRecord(record))
				{
					if (RestoreNavigationStateRecord(record, true))
						break;
				}
			}
		}

		private bool CanNavigateForward()
		{
			return NavigationFuture.Any(CanRestoreNavigationStateRecord);
		}

		/// <summary>
		/// This is the same scan over NavigationFuture. Passing false makes the restore push the
		/// current snapshot onto the history.
		/// </summary>
		private void NavigateForward()
		{
			for (int i = NavigationFuture.Count - 1; i >= 0; i--)
			{
				var record = NavigationFuture[i];
				NavigationFuture.RemoveAt(i);
				if (CanRestoreNavigationStateRecord(record))
				{
					if (RestoreNavigationStateRecord(record, false))
						break;
				}
			}
		}

		public void ClearNavigationHistory()
		{
			NavigationFuture.Clear();
			NavigationHistory.Clear();
		}

		public bool RestoreNavigationStateRecord(NavigationStateRecord record, bool backward)
		{
			EnforceNotDisposed();
			if (record == null)
				return false;

			// The flag stops CollectViewState from taking snapshots in response to the changes
			// made below, and the finally block always clears it.
			restoringNavigationState = true;
			bool viewChanged = false;
			BeginNavigate();

			// The state being left goes onto the opposite list, so going back fills the future and
			// going forward fills the history.
			if (backward)
				NavigationFuture.Add(currentViewState);
			else
				NavigationHistory.Add(currentViewState);

			try
			{
				foreach (var state in record.NavigationStates)
				{
					var bindingSource = (ProjectBindingSourceBase)BindingSources[state.BindingSourceName];
					// A row id that no longer resolves leaves the current row view null.
					var rowView = bindingSource.List.Repository.TryGetRowView(state.CurrentRowViewId);
					if (bindingSource.CurrentRowView != rowView)
					{
						bindingSource.CurrentRowView = rowView;
						viewChanged = true;
					}
					if (bindingSource.Grid != null)
					{
						bindingSource.Grid.GetSelected(
							out int[] curSelectedRowViewIds,
							out GridCellId[] curSelectedCellIds,
							out GridCellId curCurrentCellId);

						// Selections are compared as sets, so the same ids in a different order
						// count as unchanged, and SetSelected is called only when something
						// differs.
						if (curCurrentCellId == state.CurrentCellId
							&& new HashSet<int>(curSelectedRowViewIds).SetEquals(state.SelectedRowViewIds ?? BcfArrayHelper.Empty<int>())
							&& new HashSet<GridCellId>(curSelectedCellIds).SetEquals(state.SelectedCellIds ?? BcfArrayHelper.Empty<GridCellId>())
							)
						{ // Change が起きないので行わない
						}
						else
						{ // Change が起きるので行う
							bindingSource.Grid.SetSelected(
								state.SelectedRowViewIds ?? BcfArrayHelper.Empty<int>(),
								state.SelectedCellIds,
								state.CurrentCellId);
							viewChanged = true;
						}
					}
				}
				currentViewState = record;
				var e = new ViewStateEventArgs(record.ViewState, record.PropForms);
				OnViewStateRestore(e);
				// Listeners can report that restoring their own view state changed the view, and
				// this counts toward the result.
				if (e.ViewChanged == true)
					viewChanged = true;
			}
			finally
			{
				EndNavigate();
				restoringNavigationState = false;
			}

			return viewChanged;
		}

		/// <summary>
		/// A record is restorable only if every current row id it stores still resolves in its
		/// binding source's repository. A null id needs no check.
		/// </summary>
		private bool CanRestoreNavigationStateRecord(NavigationStateRecord record)
		{
			EnforceNotDisposed();
			foreach (var state in record.NavigationStates)
			{
				var bindingSource = (ProjectBindingSourceBase)BindingSources[state.BindingSourceName];
				if (state.CurrentRowViewId != null
					&& bindingSource.List.Repository.TryGetRowView(state.CurrentRowViewId) == null)
					return false;
			}
			return true;
		}

		public void CollectViewState()
		{
			// No snapshot is taken while restoring, while navigating or while collection is
			// suppressed.
			if (restoringNavigationState || Navigating || ViewStateCollectSuppressor != 0)
				return;
			// Any new navigation ends the forward path, as a browser does.
			NavigationFuture.Clear();
			if (currentViewState != null)
			{
				NavigationHistory.Add(currentViewState);
				// Once the history passes 1000 entries the oldest 100 are dropped, so the 1001st
				// addition leaves 901.
				if (NavigationHistory.Count > 1000)
					NavigationHistory.RemoveRange(0, 100);
			}
			currentViewState = CreateNavigationStateRecord();
		}

		private bool restoringNavigationState;

		public void RedirectReferences(ColumnRow from, ColumnRow to)
		{
			// Running inside Perform makes the redirect a single undoable step.
			Perform(() =>
			{
				DataSet.ColumnTable.RedirectReferences(from, to);
			}, "Redirect References");
		}

		public void NavigateTo(BcfCell cell, Form projectForm)
		{
			if (cell == null)
				return;
			// The owning row is made current first, and only then is the cell selected in the grid
			// of the binding source whose table owns that row.
			NavigateTo(cell.OwningRow);
			var bindingSource = BindingSources.OfType<ProjectBindingSourceBase>()
				.FirstOrDefault(b => b.Table == cell.OwningRow.Table);
			if (bindingSource?.Grid != null)
			{
				if (bindingSource.Grid.SelectCellAndScrollInto(cell, projectForm))
					return;
			}
			// When no grid shows the table, or the grid cannot select the cell, NavigateToCell
			// listeners get the cell instead.
			OnNavigateToCell(new EventArgs<BcfCell>(cell));
		}

		public event EventHandler<EventArgs<BcfCell>> NavigateToCell;

		private void OnNavigateToCell(EventArgs<BcfCell> e)
		{
			NavigateToCell?.Invoke(this, e);
		}

		public void Undone(IBcfTransactionData transaction)
		{
			// Undo restores the snapshot taken before the transaction, and redo restores the one
			// taken after it. Both pass false, so the state being left goes onto the history.
			if (transaction.Info is EditorTransactionInfo info)
				RestoreNavigationStateRecord(info.StateBeforeTransaction, false);
		}

		public void Redone(IBcfTransactionData transaction)
		{
			if (transaction.Info is EditorTransactionInfo info)
				RestoreNavigationStateRecord(info.StateAfterTransaction, false);
		}

		public bool GenerateDataSetCodeUpdate()
		{
			var row = DataSetBindingSource.CurrentRowView;
			// Each generator needs the general check and its own flag on the current data set row.
			// Setup code needs only the general check.
			return CanGenerateAllCode() && row.GenerateTypedDataSet;
		}

		public bool GeneratePocoCodeUpdate()
		{
			var row = DataSetBindingSource.CurrentRowView;
			return CanGenerateAllCode() && row.GeneratePoco;
		}

		public bool GenerateDataSetSetupCodeUpdate()
		{
			return CanGenerateAllCode();
		}

		public bool GenerateFormsViewManagerCodeUpdate()
		{
			var row = DataSetBindingSource.CurrentRowView;
			return CanGenerateAllCode() && row.GenerateFormsViewManager;
		}

		public bool GenerateWpfViewManagerCodeUpdate()
		{
			var row = DataSetBindingSource.CurrentRowView;
			return CanGenerateAllCode() && row.GenerateWpfViewManager;
		}

		public bool CanGenerateAllCode()
		{
			// Code generation is blocked while the data set is locked or while any fault's message
			// is marked as a code generation fault. Every fault message must be a
			// ProjectFaultMessage, or the cast throws.
			if (DataSet.Locked == true)
				return false;
			if (DataSet.Faults.Any(vr => ((ProjectFaultMessage)vr.Message).CodeGeneration))
				return false;
			return true;
		}

		protected override void DeleteRow(BcfRow row)
		{
			// A single row is wrapped in a sequence, so single and multiple deletes share the same
			// path.
			PerformRowsDelete(Enumerable.Repeat(row, 1));
		}

		protected override void OnUpdateProgressChanged(EventArgs e)
		{
			// Column, table, rule and relation properties are adjusted only when the update
			// progress drops back to zero, so nested updates do not trigger repeated adjustments.
			// They are adjusted before the views hear of it, so an option column a view adds
			// finds its property and is bound at once.
			if (UpdateProgress == 0)
			{
				AdjustColumnProperties();
				AdjustTableProperties();
				AdjustRuleProperties();
				AdjustRelationProperties();
			}

			base.OnUpdateProgressChanged(e);
		}
	}
}
