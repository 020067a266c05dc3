/*
 * Turns project-editor commands into dataset edits, and also handles saving, undo/redo, navigation
 * and closing for one loaded project. Each parameter-type command has a Can… predicate that uses
 * the same filter over the selected rows of a binding source, and it runs its edits through
 * Perform. Perform opens a named transaction only when none is open yet, then commits it or rolls
 * it back on error. Saving writes the data to a temp file, reloads it and compares XML renderings
 * before it writes the real path. CloseProject lets Closing handlers cancel; otherwise it disposes
 * this manager and then resets and disposes the dataset.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.UndoRedo;
using BcfEditor.Core;
using static BcfEditor.Core.License;
using BcfEditor.Core.Models;
using BcfEditor.Core.Pocos;
using BcfEditor.Core.Types; // BcfType
using BcfEditor.Util;  // CommandManager
using BcfEditor.ViewModels.Behaviors;
using BcfEditor.ViewModels.BindingSources;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
	public sealed partial class ProjectViewManager : BcfHierarchicalViewManager, IViewManager
	{
		/// <summary>
		/// Read only in Dispose: when true, disposing the manager also disposes the DataSet, which
		/// otherwise only CloseProject disposes.
		/// </summary>
		private bool DesignerInstance;

		public event EventHandler<EventArgs> ShowWorkspaceDiagnostics;
		private void OnShowWorkspaceDiagnostics() => ShowWorkspaceDiagnostics?.Invoke(this, EventArgs.Empty);

		public event CancelEventHandler Closing;
		private void OnClosing(CancelEventArgs e)
		{
			Closing?.Invoke(this, e);
		}
		/// <summary>
		/// Closing handlers can set Cancel; in that case nothing is disposed and the project stays
		/// open.
		/// </summary>
		public void CloseProject()
		{
			var e = new CancelEventArgs();
			OnClosing(e);
			if (!e.Cancel)
			{
				DataSet.DisableUndo(false); // cannot determine proper undo names when table structures are reset
				// Dispose runs before DataSet.Reset, so the command manager's Executing handler
				// and the binding sources are already released when the reset runs.
				Dispose();

				// Reset the dataset as early as possible.
				// Indirectly triggered events need to find the dataset in a resetted state.
				DataSet.Reset();
				DataSet.Dispose();
			}
		}

		public event EventHandler<EventArgs<AreaKey>> ShowPropertyForm;
		private void OnShowPropertyForm(EventArgs<AreaKey> e)
		{
			ShowPropertyForm?.Invoke(this, e);
		}

		/// <summary>
		/// Clears the manual type code on each selected parameter row that has one, as one undoable
		/// step. Rows that already use the inferred type are left unchanged.
		/// </summary>
		private void ResetParameterType()
		{
			Perform(() =>
			{
				var rows = ParameterBindingSource.SelectedRowViews.Where(p => p.ParameterTypeMan != null); // only for non-inferred types
				foreach (var row in rows)
				{
					// ReSharper disable once PossibleNullReferenceException
					// has to be defined in rows enumeration (see filter above)
					row.ParameterTypeManCode = null; // reset; >>> inferred type
				}
			}, "Reset parameter type to inferred type");
		}

		/// <summary>
		/// Uses the same filter as ResetParameterType, so the command is enabled exactly when
		/// executing it would change at least one selected row.
		/// </summary>
		private bool CanResetParameterType()
		{
			return ParameterBindingSource.SelectedRowViews.Any(p => p.ParameterTypeMan != null); // only for non-inferred types
		}

		/// <summary>
		/// Only valid nullable-generic types are touched, and every trailing '?' is trimmed from
		/// their C# code. For example, if the code reads "int?", the stored manual code becomes
		/// "int".
		/// </summary>
		private void MakeParameterTypeNotNullable()
		{
			Perform(() =>
			{
				var rows = ParameterBindingSource.SelectedRowViews.Where(p => p.ParameterType.IsValid() && p.ParameterType.IsNullableGeneric());
				foreach (var row in rows)
				{
					row.ParameterTypeManCode = row.ParameterType.ToCsCode().TrimEnd('?');
				}
			}, "Make parameter type not nullable");
		}

		private bool CanMakeParameterTypeNotNullable()
		{
			return ParameterBindingSource.SelectedRowViews.Any(p => p.ParameterType.IsValid() && p.ParameterType.IsNullableGeneric());
		}

		/// <summary>
		/// Only valid non-nullable value types are touched; the manual code becomes the C# code of
		/// MakeNullable's result.
		/// </summary>
		private void MakeParameterTypeNullable()
		{
			Perform(() =>
			{
				var rows = ParameterBindingSource.SelectedRowViews.Where(p => p.ParameterType.IsValid() && p.ParameterType.IsNotNullableValueType);
				foreach (var row in rows)
				{
					row.ParameterTypeManCode = row.ParameterType.MakeNullable().ToCsCode();
				}
			}, "Make parameter type nullable");
		}

		private bool CanMakeParameterTypeNullable()
		{
			return ParameterBindingSource.SelectedRowViews.Any(p => p.ParameterType.IsValid() && p.ParameterType.IsNotNullableValueType);
		}

		/// <summary>
		/// Only valid enumerable generics are touched; the manual code becomes the C# code of an
		/// array of the type that GetElementType returns.
		/// </summary>
		private void MakeParameterTypeArray()
		{
			Perform(() =>
			{
				var rows = ParameterBindingSource.SelectedRowViews.Where(p => p.ParameterType.IsValid() && p.ParameterType.IsEnumerableGeneric());
				foreach (var row in rows)
				{
					row.ParameterTypeManCode = row.ParameterType.GetElementType().MakeArrayType().ToCsCode();
				}
			}, "Make parameter type array");
		}

		private bool CanMakeParameterTypeArray()
		{
			return ParameterBindingSource.SelectedRowViews.Any(p => p.ParameterType.IsValid() && p.ParameterType.IsEnumerableGeneric());
		}

		/// <summary>
		/// Repeats ResetParameterType for rule parameters, with the same undo name, so the undo
		/// list shows no difference between the two.
		/// </summary>
		private void ResetRuleParameterType()
		{
			Perform(() =>
			{
				var rows = RuleParameterBindingSource.SelectedRowViews.Where(p => p.ParameterTypeMan != null); // only for non-inferred types
				foreach (var row in rows)
				{
					row.ParameterTypeManCode = null; // reset; >>> inferred type
				}
			}, "Reset parameter type to inferred type");
		}

		private bool CanResetRuleParameterType()
		{
			return RuleParameterBindingSource.SelectedRowViews.Any(p => p.ParameterTypeMan != null); // only for non-inferred types
		}

		/// <summary>
		/// Repeats MakeParameterTypeNotNullable for the selected rule parameter rows.
		/// </summary>
		private void MakeRuleParameterTypeNotNullable()
		{
			Perform(() =>
			{
				var rows = RuleParameterBindingSource.SelectedRowViews.Where(p => p.ParameterType.IsValid() && p.ParameterType.IsNullableGeneric());
				foreach (var row in rows)
				{
					row.ParameterTypeManCode = row.ParameterType.ToCsCode().TrimEnd('?');
				}
			}, "Make parameter type not nullable");
		}

		private bool CanMakeRuleParameterTypeNotNullable()
		{
			return RuleParameterBindingSource.SelectedRowViews.Any(p => p.ParameterType.IsValid() && p.ParameterType.IsNullableGeneric());
		}

		/// <summary>
		/// Repeats MakeParameterTypeNullable for the selected rule parameter rows.
		/// </summary>
		private void MakeRuleParameterTypeNullable()
		{
			Perform(() =>
			{
				var rows = RuleParameterBindingSource.SelectedRowViews.Where(p => p.ParameterType.IsValid() && p.ParameterType.IsNotNullableValueType);
				foreach (var row in rows)
				{
					row.ParameterTypeManCode = row.ParameterType.MakeNullable().ToCsCode();
				}
			}, "Make parameter type nullable");
		}

		private bool CanMakeRuleParameterTypeNullable()
		{
			return RuleParameterBindingSource.SelectedRowViews.Any(p => p.ParameterType.IsValid() && p.ParameterType.IsNotNullableValueType);
		}

		/// <summary>
		/// Repeats MakeParameterTypeArray for the selected rule parameter rows.
		/// </summary>
		private void MakeRuleParameterTypeArray()
		{
			Perform(() =>
			{
				var rows = RuleParameterBindingSource.SelectedRowViews.Where(p => p.ParameterType.IsValid() && p.ParameterType.IsEnumerableGeneric());
				foreach (var row in rows)
				{
					row.ParameterTypeManCode = row.ParameterType.GetElementType().MakeArrayType().ToCsCode();
				}
			}, "Make parameter type array");
		}

		private bool CanMakeRuleParameterTypeArray()
		{
			return RuleParameterBindingSource.SelectedRowViews.Any(p => p.ParameterType.IsValid() && p.ParameterType.IsEnumerableGeneric());
		}

		/// <summary>
		/// A table count equal to the license limit still allows saving. For example, with
		/// MaxTables 10, ten tables give true and eleven give false.
		/// </summary>
		public bool CanSave()
		{
			return DataSet.TableTable.Count <= EffectiveLicense.MaxTables;
		}

		/// <summary>
		/// AcceptChanges runs only after Save returns, so a failed round-trip check or an IO error
		/// leaves the changes pending.
		/// </summary>
		public void SaveCommandExecute()
		{
			EnforceNotDisposed();
			Save(DataSet.FileName);
			DataSet.AcceptChanges();
		}

		/// <summary>
		/// Stored relative paths are relative to the current file, so each one is re-expressed
		/// relative to the new path before FileName changes. This rerooting is a single undoable
		/// transaction.
		/// </summary>
		public void SaveAsCommandExecute(string path)
		{
			EnforceNotDisposed();

			var transaction = DataSet.BeginTransaction(DataSet.TransactionFactory.CreateTransactionBuilder("Reroot relative paths (caused by 'SaveAs')"));

			var rr = DataSet.DataSetRow;
			foreach (var column in DataSet.DataSetTable.RelativePathColumns)
			{
				var value = rr.GetValue(column);
				// Empty values and rooted values stay as they are; only relative ones are
				// rerooted.
				if (!string.IsNullOrEmpty(value) && !Path.IsPathRooted(value))
				{
					// Resolved against the old DataSet.FileName; this is why FileName is assigned
					// only after the loop.
					var absolute = ProjectDataSet.MakeAbsolutePath(value, DataSet.FileName);
					var relative = DataSet.MakeRelativePath(absolute, path);
					rr.SetValue(column, relative);
				}
			}
			DataSet.FileName = path;
			// The commit happens before writing, so if Save throws, the rerooted paths and the new
			// FileName remain in the dataset.
			transaction.Commit();

			Save(path);
			DataSet.AcceptChanges();
		}

		/// <summary>
		/// Writes the data to a temp file and reloads it to compare; the target file is written
		/// only when the reloaded content matches. A mismatch throws before the target is touched.
		/// </summary>
		private void Save(string path)
		{
			EnforceNotDisposed();

			if (path == null)
			{
				throw new ArgumentNullException(nameof(path));
			}

			var tempFile = Path.GetTempFileName();
			var data = DataSet.Save();
			// Set before the first write, so both the temp file and the final file carry the
			// version, and the comparison includes it.
			data.MinEditorVersion = Helper.MinEditorVersion;
			Save(tempFile, data);
			Check(tempFile, data);
			// Failing to delete the temp file must not stop the save, so any exception here is
			// swallowed.
			try
			{
				File.Delete(tempFile);
			}
			catch
			{
				// ignore
			}
			Save(path, data);
		}

		/// <summary>
		/// Reloads the written file through MainViewModel.Load and compares the XML rendering of
		/// both objects as strings. Any difference throws a SerializationException that names the
		/// temp file.
		/// </summary>
		private void Check(string tempFile, ProjectPoco poco)
		{
			EnforceNotDisposed();
			var check = MainViewModel.Load(tempFile);
			var b = Format(poco);
			var a = Format(check);
			if (!b.Equals(a))
			{
				throw new SerializationException($"suspect content check temp file '{tempFile}'");
			}
		}

		/// <summary>
		/// Renders the object to an indented XML string. Both sides of Check use these same
		/// settings, so only content differences can make the strings differ.
		/// </summary>
		private static string Format(ProjectPoco data)
		{
			// MaxItemsInObjectGraph is raised to int.MaxValue so that large projects do not hit
			// the serializer's default item limit.
			var ser = new DataContractSerializer(typeof(ProjectPoco), new DataContractSerializerSettings { MaxItemsInObjectGraph = int.MaxValue });

			var sb = new StringBuilder();
			using (var xw = XmlWriter.Create(sb, new XmlWriterSettings { Indent = true, Encoding = Encoding.UTF8 }))
			using (var dic = XmlDictionaryWriter.CreateDictionaryWriter(xw))
			{
				ser.WriteObject(dic, data);
				dic.Flush();
			}

			return sb.ToString();
		}

		/// <summary>
		/// Creates a missing parent directory first. File.Create overwrites an existing file at the
		/// path.
		/// </summary>
		private static void Save(string tempFile, ProjectPoco data)
		{
			var ef = new FileInfo(tempFile);
			if (ef.Directory != null && !ef.Directory.Exists)
			{
				ef.Directory.Create();
			}

			var ser = new DataContractSerializer(typeof(ProjectPoco), new DataContractSerializerSettings { MaxItemsInObjectGraph = int.MaxValue });
			using (Stream stream = File.Create(tempFile))
			{
				// The XML writers are disposed before the stream is flushed and closed, so all
				// buffered XML reaches the file.
				using (var xw = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true }))
				using (var dic = XmlDictionaryWriter.CreateDictionaryWriter(xw))
				{
					ser.WriteObject(dic, data);
					dic.Flush();
				}
				stream.Flush();
			}
		}

		/// <summary>
		/// The name is a step count as text; null or empty means one step. For example, "3" passes
		/// 3 to DataSet.Undo. Non-numeric text makes int.Parse throw a FormatException.
		/// </summary>
		private void UndoCommandExecute(string name)
		{
			EnforceNotDisposed();

			var pos = 1;
			if (!string.IsNullOrEmpty(name))
			{
				pos = int.Parse(name);
			}
			DataSet.Undo(pos);
		}

		public bool UndoCommandEnabled()
		{
			EnforceNotDisposed();

			return DataSet.CanUndo();
		}

		private string[] GetUndoNames()
		{
			EnforceNotDisposed();

			// Returns at most the first 20 undo item names, or an empty array when there is
			// nothing to undo.
			return !DataSet.CanUndo() ? BcfArrayHelper.Empty<string>() : DataSet.UndoRepository.UndoItems.Take(20).Select((item => item.Name)).ToArray();
		}

		/// <summary>
		/// Parses the step count the same way as UndoCommandExecute, but passes it to DataSet.Redo.
		/// </summary>
		private void RedoCommandExecute(string name)
		{
			EnforceNotDisposed();

			var pos = 1;
			if (!string.IsNullOrEmpty(name))
			{
				pos = int.Parse(name);
			}
			DataSet.Redo(pos);
		}

		public bool RedoCommandEnabled()
		{
			EnforceNotDisposed();

			return DataSet.CanRedo();
		}

		private string[] GetRedoNames()
		{
			EnforceNotDisposed();

			// Returns at most the first 20 redo item names, or an empty array when there is
			// nothing to redo.
			return !DataSet.CanRedo() ? BcfArrayHelper.Empty<string>() : DataSet.UndoRepository.RedoItems.Take(20).Select((item => item.Name)).ToArray();
		}


		#region proposed values stuff

		public TableTableViewModel CreateProposedTablesView()
		{
			EnforceNotDisposed();

			var result = (TableTableViewModel)CreateView(DataSet.TableTable);
			// The virtual "{none}" row is added before sorting, so it sorts by Name among the real
			// table names.
			result.AddVirtualRowView(new Dictionary<string, object> { ["Name"] = "{none}" });
			result.ApplySort(result.Repository.GetRowViewProperties()["Name"], ListSortDirection.Ascending);
			return result;
		}

		/// <summary>
		/// Pairs each enum value, boxed, with its member name, and throws for a non-enum type
		/// argument. When two members share one underlying value, GetValues yields that value twice
		/// and Dictionary.Add throws an ArgumentException.
		/// </summary>
		public IList<KeyValuePair<object, string>> CreateProposedValues<TEnum>()
		{
			EnforceNotDisposed();

			var type = typeof(TEnum);
			if (!type.IsEnum)
			{
				throw new InvalidOperationException(@"not an enum type");
			}
			var result = new Dictionary<object, string>();
			foreach (TEnum section in Enum.GetValues(type))
			{
				result.Add(section, Enum.GetName(type, section));
			}
			return result.ToList();
		}

		#endregion


		/// <summary>
		/// These binding sources are set from outside and hidden from designer serialization;
		/// Dispose sets the main ones back to null.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RelationColumnBindingSource RelationColumnBindingSource { get; set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RelationBindingSource RelationBindingSource { get; set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RuleParameterBindingSource RuleParameterBindingSource { get; set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RuleBindingSource RuleBindingSource { get; set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ParameterBindingSource ParameterBindingSource { get; set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ColumnBindingSource ColumnBindingSource { get; set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TableBindingSource TableBindingSource { get; set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataSetBindingSource DataSetBindingSource { get; set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ColumnOptionsPropertyBindingSource ColumnOptionsPropertyBindingSource { get; set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ColumnOptionBindingSource ColumnOptionBindingSource { get; set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TableOptionsPropertyBindingSource TableOptionsPropertyBindingSource { get; set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TableOptionBindingSource TableOptionBindingSource { get; set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TypeInfoBindingSource TypeInfoBindingSource { get; set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RuleOptionsPropertyBindingSource RuleOptionsPropertyBindingSource { get; set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RuleOptionBindingSource RuleOptionBindingSource { get; set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RelationOptionsPropertyBindingSource RelationOptionsPropertyBindingSource { get; set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RelationOptionBindingSource RelationOptionBindingSource { get; set; }

		/// <summary>
		/// Attached to the command manager; it cancels a command whenever the CommandExecuting gate
		/// returns false. Dispose detaches it.
		/// </summary>
		private void CommandManager_Executing(object sender, CancelEventArgs e)
		{
			if (!CanExecuteCommand())
			{
				e.Cancel = true;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CommandManager<ProjectCommands> CommandManager => _commandManager;

		/// <summary>
		/// Cleanup runs only on the first disposing call. The binding sources and the command
		/// manager are set to null, and later calls are stopped by EnforceNotDisposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && !IsDisposed)
			{
				if (DesignerInstance)
				{
					DataSet.Dispose();
				}
				CommandManager.Executing -= CommandManager_Executing;
				CommandManager.Dispose();

				// Discard is called while the FaultHelper reference still exists; the reference is
				// cleared below.
				FaultHelper.Discard();

				currentViewState = null;

				FaultHelper = null;
				DataSetBindingSource = null;
				TableBindingSource = null;
				ColumnBindingSource = null;
				ParameterBindingSource = null;
				RuleBindingSource = null;
				RuleParameterBindingSource = null;
				RelationBindingSource = null;
				RelationColumnBindingSource = null;
				NavigationHistory.Clear();
				NavigationFuture.Clear();
				_commandManager = null;
			}
			base.Dispose(disposing);
		}

		#region FaultHelper methods

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FaultHelper FaultHelper { get; private set; }

		#endregion


		/// <summary>
		/// Returns the first binding source whose Table is the given table, or null when none
		/// matches.
		/// </summary>
		private ProjectBindingSourceBase GetBindingSourceOfTable(BcfTable table)
		{
			EnforceNotDisposed();

			return (ProjectBindingSourceBase)BindingSources.FirstOrDefault(tvm => tvm.Table == table);
		}

		// workaround to force sitch to appropriate table
		//    but only if change of table during navigation stimulates this (do not use NavigationHistory, only current NavigationState)
		public override bool NavigateTo(BcfRow row)
		{
			EnforceNotDisposed();

			// (1) reentrancy check before navigation
			// (2) reentrancy check after navigation enshures, no navigation state changed during CurrentRowChanged
			ViewStateCollectSuppressor++;
			// Base navigation runs with the suppressor raised; the finally block below lowers it
			// and collects view state once, after any nested navigation that SelectAction
			// triggers.
			var result = base.NavigateTo(row); // after CurrentRowChanged
			try
			{
				if (result)
				{
					var bindingSource = GetBindingSourceOfTable(row.Table);
					if (bindingSource.SelectAction != null) // execute bindingSource.SelectAction manually
					{
						bindingSource.SelectAction(); // ... which may change the navigation state
						if (bindingSource.CurrentRow != row) // ... it changes the navigation state; so navigate after executed SelectAction
						{
							// loop avoidance check is part of NavigateTo
							// simply repeat
							bindingSource.NavigateTo(row); // ... reentrancy
						}
					}
				}
			}
			finally
			{
				// The counter goes back to its value on entry before CollectViewState runs.
				ViewStateCollectSuppressor--;
				CollectViewState();
			}

			return result;
		}

		private BcfEditor.Core.NavigationStateRecord currentViewState;
		/// <summary>
		/// Counts NavigateTo calls in progress; each increment is paired with a decrement in
		/// NavigateTo's finally block.
		/// </summary>
		private int ViewStateCollectSuppressor;
		/// <summary>
		/// An optional gate for command execution; when it is null, commands are always allowed.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Func<bool> CommandExecuting { get; set; }

		public bool CanExecuteCommand()
		{
			EnforceNotDisposed();

			return CommandExecuting == null || CommandExecuting();
		}

		/// <summary>
		/// Nested calls join the transaction that is already open: their name and snapshot action
		/// are unused, and committing or rolling back is left to the outer call. On an exception,
		/// only a transaction this call opened is rolled back, and then the exception is rethrown.
		/// </summary>
		public void Perform(Action action, string name, Action beforeNavigationSnapShotAction = null)
		{
			EnforceNotDisposed();

			if (action == null)
			{
				throw new ArgumentNullException(nameof(action));
			}

			if (name == null)
			{
				throw new ArgumentNullException(nameof(name));
			}

			#region Rule: CommandAndViewStatesInReentrantCalls

			// allow only one transaction in the same application thread
			var transaction = DataSet.CurrentTransaction == null ? (EditorTransaction)DataSet.BeginTransaction(DataSet.TransactionFactory.CreateTransactionBuilder(name)) : null;

			#endregion

			#region Rule: RollbackOnError

			try
			{
				action();
				// The commit is skipped when the action has already rolled the transaction back.
				if (transaction != null && !transaction.IsRolledBack)
				{
					transaction.Commit(beforeNavigationSnapShotAction);
				}
			}
			catch (Exception)
			{
				if (transaction != null)
				{
					transaction.Rollback();
				}
				throw;
			}

			#endregion
		}

		/// <summary>
		/// Empty input does nothing. A single row is deleted directly through Delete, outside
		/// Perform. Two or more rows are deleted together as one undoable step.
		/// </summary>
		public void PerformRowsDelete(IEnumerable<BcfRow> rows)
		{
			EnforceNotDisposed();

			if (rows == null)
			{
				throw new ArgumentNullException(nameof(rows));
			}

			var bcfRows = rows.ToArray();
			switch (bcfRows.Length)
			{
				case 0:
					return;
				case 1:
					// it makes sense to check delete syntax
					bcfRows[0].Delete();
					return;
			}

			// The caption uses only the first row's table. For example, three rows give "Delete 3
			// " followed by that table's display name.
			string groupName = bcfRows[0].Table.GetDisplayName2();
			var caption = $"Delete {bcfRows.Length} {groupName}";

			Perform(() => BcfRow.DeleteRows(bcfRows), caption);
		}

		/// <summary>
		/// Raised only when a current column row exists.
		/// </summary>
		public event EventHandler<EventArgs<ColumnRow>> BrowseColumnDependencies;
		private void OnBrowseColumnDependencies()
		{
			var columnRow = ColumnBindingSource.CurrentRow;
			if (columnRow != null)
			{
				BrowseColumnDependencies?.Invoke(this, new EventArgs<ColumnRow>(columnRow));
			}
		}

		public event EventHandler<EventArgs<RuleRow>> BrowseValidatorDependencies;
		private void OnBrowseValidatorDependencies(EventArgs<RuleRow> e)
		{
			EnforceNotDisposed();

			BrowseValidatorDependencies?.Invoke(this, e);
		}
		/// <summary>
		/// Reads the current rule row and raises BrowseValidatorDependencies only when that row is
		/// not null.
		/// </summary>
		private void OnBrowseValidatorDependencies()
		{
			var validatorRow = RuleBindingSource.CurrentRow;
			if (validatorRow != null)
			{
				OnBrowseValidatorDependencies(new EventArgs<RuleRow>(validatorRow));
			}
		}

		public event EventHandler<AccessPathBrowserEventArgs> BrowseAccessPath;
		/// <summary>
		/// Handlers fill in the event args or set Cancel. If nothing cancels, func receives the
		/// same args inside a "Link Parameter" Perform, so its edits become one undoable step.
		/// </summary>
		public void OnBrowseAccessPath(BcfRow currentParameter, Action<AccessPathBrowserEventArgs> func)
		{
			EnforceNotDisposed();

			var e = new AccessPathBrowserEventArgs { ParameterRow = currentParameter };
			OnBrowseAccessPath(e);
			if (!e.Cancel)
			{
				Perform(() =>
				{
					func(e);
				}, "Link Parameter");
			}
		}
		private void OnBrowseAccessPath(AccessPathBrowserEventArgs e)
		{
			BrowseAccessPath?.Invoke(this, e);
		}

		/// <summary>
		/// Raises EditSummary with the cell; the editing itself is left to the handlers.
		/// </summary>
		public void OpenCommentEditor(BcfCell cellToEdit)
		{
			EnforceNotDisposed();

			OnEditSummary(new EventArgs<BcfCell>(cellToEdit));
		}


		public event EventHandler<EventArgs<BcfCell>> EditSummary;
		private void OnEditSummary(EventArgs<BcfCell> e)
		{
			EnforceNotDisposed();

			EditSummary?.Invoke(this, e);
		}

		/// <summary>
		/// Called at the start of most members, so any use after disposal (for example after
		/// CloseProject) fails early with the runtime type's name.
		/// </summary>
		private void EnforceNotDisposed()
		{
			if (IsDisposed)
			{
				throw new ObjectDisposedException(GetType().Name);
			}
		}
	}
}
