/*
 * Holds a project schema as a set of named, typed tables and relations, and converts it to and
 * from a ProjectPoco made of one array per table. The constructor hands the base a factory that
 * maps each schema table name to a typed table class. InitializeSchemaProperties then casts each
 * named table and relation into a typed property, so those properties are usable only once
 * construction ends. Load(ProjectPoco, string) copies every poco row into its table inside one
 * transaction with constraint enforcement off, renumbers duplicate IntSequence values and sets
 * FileName, which code generation and path conversion use as their anchor. Save reads the tables
 * back through GetTablesPoco, and undo history can live in three session files that are created,
 * restored and deleted together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using BcfEditor.Core.Behaviors;
using BcfEditor.Core.CodeGenerators;
using BcfEditor.Core.Pocos;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.UndoRedo;

namespace BcfEditor.Core.Models
{
    /// <summary>
    /// Implements IProjectTablePocoSource itself through GetTablesPoco, so one ProjectDataSet can
    /// be passed to another's Load(IProjectTablePocoSource) to copy its rows without first building
    /// a ProjectPoco.
    /// </summary>
    public sealed class ProjectDataSet : ProjectDataSetBase, IProjectTablePocoSource
    {
        /// <summary>
        /// Full path of the loaded project file and the anchor for MakeAbsolutePath(string). It is
        /// written through the FileName setter, or directly by RestoreUndoRepository, which reads
        /// it back from the add file.
        /// </summary>
        private string _fileName;
        /// <summary>
        /// The three session streams behind file-based undo; they start out null.
        /// EnableChangeTracking2 and RestoreUndoRepository pass them to FileHelper, which can
        /// assign them because they go by ref, and DisableUndo closes and deletes them.
        /// </summary>
        internal FileStream IndexFile;
        internal FileStream DataFile;
        /// <summary>
        /// Holds the project file name, written by UpdateAddFile, so a restored session can recover
        /// FileName from it with FileHelper.GetAddFileData.
        /// </summary>
        internal FileStream AddFile;

        /// <summary>
        /// Builds the data set from the setup that ProjectDataSetSetup.Create returns.
        /// </summary>
        public ProjectDataSet()
            : this(ProjectDataSetSetup.Create())
        {
        }

        /// <summary>
        /// The factory from GetTableFactory maps every schema table name to its typed table class.
        /// InitializeSchemaProperties later casts Tables by those same names, so a table the
        /// factory did not build as the expected type fails that cast with InvalidCastException.
        /// </summary>
        public ProjectDataSet(ProjectDataSetSetup setup)
            : base(setup, GetTableFactory())
        {
            // Must run after the base constructor, so that Tables and Relations exist; until it
            // returns, every typed table and relation property is still null.
            InitializeSchemaProperties();
            // Micro transactions are disabled for every transaction this data set creates.
            TransactionFactory.MicroTransactionMode = BcfMicroTransactionMode.Disabled;
        }

        /// <summary>
        /// Loads a saved project and binds it to its file, all in one transaction named "Load" with
        /// constraint enforcement off and micro transactions disabled. EnterDumbMode is called on
        /// that transaction before any row is loaded. Commit comes last, so it runs only if
        /// loading, renumbering and setting the file name all return without throwing.
        /// </summary>
        public void Load(ProjectPoco projectPoco, string bcfFileFullname)
        {
            var mp = BeginTransaction(
                          new EditorTransactionBuilder
                              {
                                  EnforceConstraints = false,
                                  MicroTransactionMode = BcfMicroTransactionMode.Disabled,
                                  Name = "Load"
                              });
            mp.EnterDumbMode();
            // Only one argument is given, so this resolves to Load(IProjectTablePocoSource) below,
            // which reads every table's rows from the ProjectPoco.
            Load(projectPoco);
            // Renumbers IntSequence before Commit, so the renumbering belongs to the same Load
            // transaction as the rows themselves.
            FlushIntSequence();
            // The FileName setter throws InvalidOperationException when no transaction is open,
            // which is why the name is set here, before Commit, rather than after it.
            FileName = bcfFileFullname;
            mp.Commit();
        }

        /// <summary>
        /// Builds a ProjectPoco from the current rows, each table in the order GetRowsOrdered
        /// gives. The sequences from GetTablesPoco are deferred Select queries; the ToArray calls
        /// below run them, so the result is a snapshot of the rows at the moment Save is called.
        /// </summary>
        public ProjectPoco Save()
        {
            IEnumerable<IDataSetPoco> dataSetPoco;
            IEnumerable<ITablePoco> tablePoco;
            IEnumerable<IColumnPoco> columnPoco;
            IEnumerable<IParameterPoco> parameterPoco;
            IEnumerable<IRelationPoco> relationPoco;
            IEnumerable<IRelationColumnPoco> relationColumnPoco;
            IEnumerable<IValidatorPoco> validatorPoco;
            IEnumerable<IValidatorParameterPoco> validatorParameterPoco;
            IEnumerable<IParameterRelationStepPoco> parameterRelationStepPoco;
            IEnumerable<IValidatorParameterRelationStepPoco> validatorParameterRelationStepPoco;
            IEnumerable<ITypeInfoPoco> typeInfoPoco;
            IEnumerable<IColumnOptionsPropertyPoco> columnOptionsPropertyPoco;
            IEnumerable<IColumnOptionPoco> columnOptionPoco;
            IEnumerable<ITableOptionsPropertyPoco> tableOptionsPropertyPoco;
            IEnumerable<ITableOptionPoco> tableOptionPoco;
            IEnumerable<IRuleOptionsPropertyPoco> ruleOptionsPropertyPoco;
            IEnumerable<IRuleOptionPoco> ruleOptionPoco;
            IEnumerable<IRelationOptionsPropertyPoco> relationOptionsPropertyPoco;
            IEnumerable<IRelationOptionPoco> relationOptionPoco;
            GetTablesPoco(out dataSetPoco, out tablePoco, out columnPoco, out parameterPoco, out relationPoco,
                          out relationColumnPoco, out validatorPoco, out validatorParameterPoco,
                          out parameterRelationStepPoco, out validatorParameterRelationStepPoco, out typeInfoPoco,
                          out columnOptionsPropertyPoco, out columnOptionPoco, out tableOptionsPropertyPoco,
                          out tableOptionPoco, out ruleOptionsPropertyPoco, out ruleOptionPoco,
                          out relationOptionsPropertyPoco, out relationOptionPoco);
            // Each Cast succeeds because GetTablesPoco creates every element with ToPoco of the
            // matching concrete poco type, such as ToPoco<TablePoco> for the Table array.
            return new ProjectPoco
                       {
                           DataSet = dataSetPoco.Cast<DataSetPoco>().ToArray(),
                           Table = tablePoco.Cast<TablePoco>().ToArray(),
                           Column = columnPoco.Cast<ColumnPoco>().ToArray(),
                           Parameter = parameterPoco.Cast<ParameterPoco>().ToArray(),
                           Relation = relationPoco.Cast<RelationPoco>().ToArray(),
                           RelationColumn = relationColumnPoco.Cast<RelationColumnPoco>().ToArray(),
                           Validator = validatorPoco.Cast<ValidatorPoco>().ToArray(),
                           ValidatorParameter = validatorParameterPoco.Cast<ValidatorParameterPoco>().ToArray(),
                           ParameterRelationStep =
                               parameterRelationStepPoco.Cast<ParameterRelationStepPoco>().ToArray(),
                           ValidatorParameterRelationStep =
                               validatorParameterRelationStepPoco.Cast<ValidatorParameterRelationStepPoco>().ToArray(),
                           ColumnOptionsProperty =
                               columnOptionsPropertyPoco.Cast<ColumnOptionsPropertyPoco>().ToArray(),
                           ColumnOption = columnOptionPoco.Cast<ColumnOptionPoco>().ToArray(),
                           TypeInfo = typeInfoPoco.Cast<TypeInfoPoco>().ToArray(),
                           TableOptionsProperty =
                               tableOptionsPropertyPoco.Cast<TableOptionsPropertyPoco>().ToArray(),
                           TableOption = tableOptionPoco.Cast<TableOptionPoco>().ToArray(),
                           RuleOptionsProperty =
                               ruleOptionsPropertyPoco.Cast<RuleOptionsPropertyPoco>().ToArray(),
                           RuleOption = ruleOptionPoco.Cast<RuleOptionPoco>().ToArray(),
                           RelationOptionsProperty =
                               relationOptionsPropertyPoco.Cast<RelationOptionsPropertyPoco>().ToArray(),
                           RelationOption = relationOptionPoco.Cast<RelationOptionPoco>().ToArray(),
                       };
        }

        /// <summary>
        /// For each table that has an IntSequence column, renumbers that column from 1 upward, but
        /// only when two or more rows share a value. Tables whose values are all distinct keep
        /// them, gaps included. Example: values 4, 2, 4 are ordered 2, 4, 4 and become 1, 2, 3,
        /// while values 5, 7, 9 stay as they are.
        /// </summary>
        private void FlushIntSequence()
        {
            foreach (var table in Tables)
            {
                // The column is matched by its exact name; tables without such a column are
                // skipped entirely.
                var sequenceColumn = table.Columns.FirstOrDefault(c => c.Name == "IntSequence");
                if (sequenceColumn != null)
                {
                    // The unboxing cast expects each IntSequence cell to hold an int; any other
                    // value makes it throw.
                    var seq = table.Rows.Select(r => (int)r[sequenceColumn]).ToArray();
                    // Duplicates exist exactly when the set of distinct values is smaller than the
                    // number of rows.
                    if (seq.Length != new HashSet<int>(seq).Count)
                    {
                        // first is load. Guarantee first is 1
                        int cSeq = 1;
                        // OrderBy is stable, so rows that share a value are numbered in their
                        // current table order.
                        foreach (var cell in table.Rows.OrderBy(r => r[sequenceColumn])
                            .Select(r => r.GetCell(sequenceColumn)))
                        {
                            // The new values are written through cells, inside whatever
                            // transaction is open; its only caller runs it within the Load
                            // transaction.
                            cell.SetValueObject(cSeq++);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reading is free. Writing needs an open transaction, so the new name, the parameter
        /// updates and the cell invalidations it triggers all belong to that one transaction.
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set
            {
                if (CurrentTransaction == null)
                    throw new InvalidOperationException("transaction required");
                SetFilename(value, true);
            }
        }

        /// <summary>
        /// Stores the name, optionally pushes it into function parameters, then writes it to the
        /// add file in every case.
        /// </summary>
        void SetFilename(string value, bool invalidate)
        {
            _fileName = value;
            // Only cells whose function has a settable parameter named "projectFileFullName" are
            // given the name and invalidated. This assumes the data set table has at least one row.
            if (invalidate)
            {
                // invalidate cell with these functions
                foreach (var p in DataSetTable.Columns.Where(c => c.HasFunction).SelectMany(c => c.Function.Parameters)
                            .Where(p => p.CanSetValue && p.Name == "projectFileFullName"))
                {
                    ((IBcfParameter<string>)p).Value = value;
                    // After the parameter holds the new name, the cell of that function's own
                    // column in the first data set row is invalidated.
                    DataSetTable[0].Cells[p.Function.Column].Invalidate();
                }
            }
            // Runs whether or not invalidate is set, so the add file always matches _fileName.
            UpdateAddFile(_fileName);
        }

        /// <summary>
        /// Returns path relative to the folder of anchorFile, with backslash separators. An
        /// unrooted path comes back unchanged, and so does a rooted one for which MakeRelativeUri
        /// yields an absolute URI. Example: C:\p\src\a.cs with anchor C:\p\proj.bcf gives src\a.cs.
        /// The result passes through UnescapeDataString, so escapes such as %20 that Uri adds
        /// become plain characters again.
        /// </summary>
        public string MakeRelativePath(string path, string anchorFile)
        {
            // linux to windows conversion
            if (path == null)
                throw new ArgumentNullException("path");
            if (string.IsNullOrEmpty(anchorFile))
                throw new ArgumentException("anchorFile");
            if (!Path.IsPathRooted(path))
                return path;
            // Both strings must parse as absolute URIs; a relative anchorFile makes the Uri
            // constructor throw UriFormatException.
            var anchorUri = new Uri(anchorFile);
            var pathUri = new Uri(path);
            var linkUri = anchorUri.MakeRelativeUri(pathUri);
            if (!linkUri.IsAbsoluteUri)
                return Uri.UnescapeDataString(linkUri.ToString()).Replace("/", "\\");
            return path;
        }

        /// <summary>
        /// Anchors on the current FileName, so it throws ArgumentException whenever no file name
        /// has been set, even for a rooted path, because the anchor check comes first.
        /// </summary>
        public string MakeAbsolutePath(string path)
        {
            return MakeAbsolutePath(path, FileName);
        }

        /// <summary>
        /// Resolves path against the folder of anchorFile, and returns a rooted path as it is.
        /// Example: src\x.cs with anchor C:\p\a.bcf gives C:\p\src\x.cs, since the URI combine
        /// drops the anchor's file name. GetFullPath then normalizes the local path of the combined
        /// URI.
        /// </summary>
        public static string MakeAbsolutePath(string path, string anchorFile)
        {
            if (path == null)
                throw new ArgumentNullException("path");
            if (string.IsNullOrEmpty(anchorFile))
                throw new ArgumentException("anchorFile");
            if (Path.IsPathRooted(path))
                return path;
            var combined = new Uri(new Uri(anchorFile), path);
            return Path.GetFullPath(combined.LocalPath);
        }

        /// <summary>
        /// Asks for all five outputs; the data set, poco, forms and WPF items still need their flag
        /// on the data set row, while the setup item has no row flag and is always queued.
        /// </summary>
        public void GenerateAllCode()
        {
            GenerateCode(true, true, true, true, true);
        }

        /// <summary>
        /// Queues only the typed data set item, if the row enables it, and raises AllCodeGenerated
        /// even when nothing was queued.
        /// </summary>
        public void GenerateDataSetCodeExecute()
        {
            var e = new GenerateAllCodeEventArgs(this);
            // The first data set row holds the generation flags and target paths that every
            // Generate method reads.
            var dsRow = DataSetTable[0];

            GenerateDataSetCode(true, dsRow, e);
            OnAllCodeGenerated(e);
        }

        /// <summary>
        /// Queues only the poco item when the row's GeneratePoco is set, then raises the event with
        /// whatever was queued.
        /// </summary>
        public void GeneratePocoCodeExecute()
        {
            var e = new GenerateAllCodeEventArgs(this);
            var dsRow = DataSetTable[0];
            GeneratePocoCode(true, dsRow, e);
            OnAllCodeGenerated(e);
        }

        /// <summary>
        /// Queues the setup item unconditionally, because the setup step checks no row flag, then
        /// raises the event.
        /// </summary>
        public void GenerateDataSetSetupCodeExecute()
        {
            var e = new GenerateAllCodeEventArgs(this);
            var dsRow = DataSetTable[0];
            GenerateDataSetSetupCode(true, dsRow, e);
            OnAllCodeGenerated(e);
        }

        /// <summary>
        /// Queues the Windows Forms view manager item when the row's GenerateFormsViewManager is
        /// set.
        /// </summary>
        public void GenerateFormsViewManagerCodeExecute()
        {
            var e = new GenerateAllCodeEventArgs(this);
            var dsRow = DataSetTable[0];
            GenerateFormsViewManagerCode(true, dsRow, e);
            OnAllCodeGenerated(e);
        }

        /// <summary>
        /// Queues the WPF view manager item when the row's GenerateWpfViewManager is set.
        /// </summary>
        public void GenerateWpfViewManagerCodeExecute()
        {
            var e = new GenerateAllCodeEventArgs(this);
            var dsRow = DataSetTable[0];
            GenerateWpfViewManagerCode(true, dsRow, e);
            OnAllCodeGenerated(e);
        }

        /// <summary>
        /// Collects one CodeGeneratorItem per enabled output into a single event argument, in the
        /// fixed order data set, poco, setup, forms, WPF, and raises AllCodeGenerated once. Each
        /// item pairs an absolute target path with a generator method passed as a delegate, which
        /// is not called here. Example: arguments (true, false, true, false, true) with the row
        /// enabling the typed data set and WPF yield DataSet, DataSetSetup and WpfViewManager
        /// items.
        /// </summary>
        public void GenerateCode(bool ds, bool poco, bool setup, bool forms, bool wpf)
        {
            var e = new GenerateAllCodeEventArgs(this);
            var dsRow = DataSetTable[0];
            
            GenerateDataSetCode(ds, dsRow, e);
            GeneratePocoCode(poco, dsRow, e);
            GenerateDataSetSetupCode(setup, dsRow, e);
            GenerateFormsViewManagerCode(forms, dsRow, e);
            GenerateWpfViewManagerCode(wpf, dsRow, e);
            OnAllCodeGenerated(e);
        }

        /// <summary>
        /// Adds the item only when both the caller's wpf flag and the row's GenerateWpfViewManager
        /// are true. The target path is resolved against FileName, so MakeAbsolutePath throws if no
        /// file name is set.
        /// </summary>
        void GenerateWpfViewManagerCode(bool wpf, DataSetRow dsRow, GenerateAllCodeEventArgs e)
        {
            if (dsRow.GenerateWpfViewManager && wpf)
            {
                e.Items.Add(
                    new CodeGeneratorItem(
                        MakeAbsolutePath(dsRow.WpfViewManagerCodeFilePath),
                        new BcfCodeGenerator(this).GenerateWpfViewManager,
                        GeneratorCodeItem.WpfViewManager));
            }
        }

        /// <summary>
        /// Same rule for the Windows Forms view manager: both the forms argument and the row's
        /// GenerateFormsViewManager must be true.
        /// </summary>
        void GenerateFormsViewManagerCode(bool forms, DataSetRow dsRow, GenerateAllCodeEventArgs e)
        {
            if (dsRow.GenerateFormsViewManager && forms)
            {
                e.Items.Add(
                    new CodeGeneratorItem(
                        MakeAbsolutePath(dsRow.FormsViewManagerCodeFilePath),
                        new BcfCodeGenerator(this).GenerateFormsViewManager,
                        GeneratorCodeItem.FormsViewManager));
            }
        }

        /// <summary>
        /// Unlike the other four steps, this one checks only the caller's flag, so a setup item is
        /// added whenever setup is true, whatever the row holds.
        /// </summary>
        void GenerateDataSetSetupCode(bool setup, DataSetRow dsRow, GenerateAllCodeEventArgs e)
        {
            if (setup)
            {
                e.Items.Add(
                    new CodeGeneratorItem(
                        MakeAbsolutePath(dsRow.DataSetSetupCodeFilePath),
                        new BcfCodeGenerator(this).GenerateDataSetSetup,
                        GeneratorCodeItem.DataSetSetup));
            }
        }

        /// <summary>
        /// Needs both the poco argument and the row's GeneratePoco; the target comes from
        /// PocoCodeFilePath.
        /// </summary>
        void GeneratePocoCode(bool poco, DataSetRow dsRow, GenerateAllCodeEventArgs e)
        {
            if (dsRow.GeneratePoco && poco)
            {
                e.Items.Add(
                    new CodeGeneratorItem(
                        MakeAbsolutePath(dsRow.PocoCodeFilePath),
                        new BcfCodeGenerator(this).GeneratePoco,
                        GeneratorCodeItem.Poco));
            }
        }

        /// <summary>
        /// Needs both the ds argument and the row's GenerateTypedDataSet; the target comes from
        /// DataSetCodeFilePath.
        /// </summary>
        void GenerateDataSetCode(bool ds, DataSetRow dsRow, GenerateAllCodeEventArgs e)
        {
            if (dsRow.GenerateTypedDataSet && ds)
            {
                e.Items.Add(
                    new CodeGeneratorItem(
                        MakeAbsolutePath(dsRow.DataSetCodeFilePath),
                        new BcfCodeGenerator(this).GenerateDataSet,
                        GeneratorCodeItem.DataSet));
            }
        }

        /// <summary>
        /// Raised once per Generate call, carrying every queued item, possibly none; subscribers
        /// decide what to do with the generator delegates.
        /// </summary>
        public event EventHandler<GenerateAllCodeEventArgs> AllCodeGenerated;
        void OnAllCodeGenerated(GenerateAllCodeEventArgs e)
        {
            // Copying the delegate to a local first means a handler removed between the null test
            // and the call cannot leave a null to invoke.
            var h = AllCodeGenerated;
            if (h != null)
                h(this, e);
        }

        /// <summary>
        /// Create new empty row as per relationship. Empty is defined as key columns must be populated with the related columns and all other columns use default values.
        /// </summary>
        /// <param name="parentRow"></param>
        /// <param name="relation"></param>
        /// <returns>new empty row</returns>
        /// <remarks>The options from the related column to the parent column are not used as they may be
        /// driven from a third column.
        /// </remarks>
        public BcfRow CreateEmptyRow(BcfRow parentRow, BcfRelation relation)
        {
            if (parentRow == null)
                return null;
            if (relation == null)
                return null;
            var dict = new Dictionary<string, object>();
            for (var i = 0; i < relation.ParentKeyColumns.Count; i++)
            {
                // Dictionary.Add throws ArgumentException if two child key columns share a name.
                dict.Add(relation.ChildKeyColumns[i].Name, parentRow[relation.ParentKeyColumns[i].Name]);
            }
            // The child table itself builds the new row from the key values gathered above.
            return relation.ChildTable.Load(dict, true);
        }

        /// <summary>
        /// Invalidates the workspace cell of the data set row in its own named, undoable
        /// transaction. If the undo item checked below is already such a reanalysis, its navigation
        /// snapshot is cleared and it is undone first, so repeated reanalyses replace that entry
        /// instead of adding another on top of it.
        /// </summary>
        public void ReanalyzeAll()
        {
            const string name = "Reanalyze C# Projects";
            if (CanUndo() && UndoRepository.UndoItems.First() is EditorTransactionInfo ti && ti.Name == name)
            {
                ti.ClearNavigationSnapshot();
                Undo();
            }

            var t = BeginTransaction(TransactionFactory.CreateTransactionBuilder(name, null));
            // Invalidating the Workspace cell is the only change this transaction records.
            DataSetRow.Cells[DataSetTable.ColumnWorkspace].Invalidate();
            t.Commit();
        }

        public DataSetRow DataSetRow => DataSetTable.First();

        /// <summary>
        /// Optional; when set, it is told about the last transaction of each undo and redo batch.
        /// </summary>
        public IViewManager ViewManager { get; set; }

        /// <summary>
        /// Base handling runs first, then only the last transaction of the batch goes to the view
        /// manager; Last() needs the list to be non-empty.
        /// </summary>
        protected override void OnEndUndo(IReadOnlyList<IBcfTransactionData> transactions)
        {
            base.OnEndUndo(transactions);
            ViewManager?.Undone(transactions.Last());
        }

        /// <summary>
        /// Mirrors OnEndUndo for redo: base handling first, then the view manager gets the batch's
        /// last transaction.
        /// </summary>
        protected override void OnEndRedo(IReadOnlyList<IBcfTransactionData> transactions)
        {
            base.OnEndRedo(transactions);
            ViewManager?.Redone(transactions.Last());
        }

        /// <summary>
        /// Starts file-based undo. It returns at once if undo is already enabled; otherwise it
        /// makes sure the local data folder exists, creates the three session files, writes the
        /// current FileName to the add file, and hands the index and data streams to the base undo
        /// session along with the index header bytes.
        /// </summary>
        public void EnableChangeTracking2()
        {
            if (IsUndoEnabled)
                return;

            var localData = GetLocalAppDataDirectory();
            if (!localData.Exists)
            {
                // DirectoryInfo.Create also creates any missing parent folders in the path.
                localData.Create();
            }

            // Passing the fields by ref lets FileHelper store the newly opened streams straight
            // into them.
            FileHelper.CreateSessionFiles(localData, ref IndexFile, ref DataFile, ref AddFile);
            UpdateAddFile(FileName);
            EnableFileUndoSession(IndexFile, DataFile, FileHelper.IndexHeaderBytes);
        }

        /// <summary>
        /// Records bcfFilename in the add file; SetFilename and EnableChangeTracking2 both call it.
        /// </summary>
        public void UpdateAddFile(string bcfFilename)
        {
            FileHelper.UpdateAddFileData(AddFile, bcfFilename);
        }

        /// <summary>
        /// Per-user folder for the session files, a fixed subfolder of the local application data
        /// folder. It is static, so the path is available without a data set instance.
        /// </summary>
        public static DirectoryInfo GetLocalAppDataDirectory()
        {
            return new DirectoryInfo(
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"MelbeBex\BcfEditor"));
        }

        /// <summary>
        /// After the base turns undo off, the three session files are closed and deleted whatever
        /// closeFiles says; that argument goes only to the base.
        /// </summary>
        public override void DisableUndo(bool closeFiles = false)
        {
            base.DisableUndo(closeFiles);
            FileHelper.CloseAndDeleteSessionFiles(ref IndexFile, ref DataFile, ref AddFile);
        }

        /// <summary>
        /// Reopens a saved session's three files and rebuilds the undo history from them. The
        /// streams are opened into locals and copied into the fields only after the history has
        /// been rebuilt and replayed, so on failure the stream fields keep their old values and the
        /// catch closes the new streams before rethrowing.
        /// </summary>
        public void RestoreUndoRepository(FileInfo index, FileInfo data, FileInfo add, int transactionIndex)
        {
            var al = AddFile;
            var dl = DataFile;
            var il = IndexFile;
            FileHelper.OpenSessionFiles(index, ref il, data, ref dl, add, ref al);
            try
            {
                // Only the name is set, without invalidation, because the redo below replays the
                // recorded changes, and no new transaction is open here. The opened add file already
                // holds this name.
                _fileName = FileHelper.GetAddFileData(al);
                // The index and data streams become the undo store; the add stream holds only the
                // project name read just above.
                RestoreUndoRepository(il,dl);
                // Replays the history up to and including transactionIndex (a zero-based index;
                // -1 when nothing was done).
                Redo(transactionIndex + 1);
                AddFile = al;
                DataFile = dl;
                IndexFile = il;
            }
            catch
            {
                al.Close();
                dl.Close();
                il.Close();
                throw;
            }
        }

        /// <summary>
        /// Raised through OnCreateWorkspace, which only code in this assembly can call.
        /// </summary>
        public event EventHandler CreateWorkspace;

        internal void OnCreateWorkspace()
        {
            // The null-conditional call raises nothing when there are no subscribers.
            CreateWorkspace?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets Pocos of all tables.
        /// </summary>
        /// <param name="dataSetPoco">poco of DataSetTable</param>
        /// <param name="tablePoco">poco of TableTable</param>
        /// <param name="columnPoco">poco of ColumnTable</param>
        /// <param name="parameterPoco">poco of ParameterTable</param>
        /// <param name="relationPoco">poco of RelationTable</param>
        /// <param name="relationColumnPoco">poco of RelationColumnTable</param>
        /// <param name="validatorPoco">poco of RuleTable</param>
        /// <param name="validatorParameterPoco">poco of RuleParameterTable</param>
        /// <param name="parameterRelationStepPoco">poco of ParameterRelationStepTable</param>
        /// <param name="validatorParameterRelationStepPoco">poco of ValidatorParameterRelationStepTable</param>
        /// <param name="typeInfoPoco">poco of TypeInfoTable</param>
        /// <param name="columnOptionsPropertyPoco">poco of ColumnOptionsPropertyTable</param>
        /// <param name="columnOptionPoco">poco of ColumnOptionTable</param>
        /// <param name="tableOptionsPropertyPoco">poco of TableOptionsPropertyTable</param>
        /// <param name="tableOptionPoco">poco of TableOptionTable</param>
        /// <param name="ruleOptionsPropertyPoco">poco of RuleOptionsPropertyTable</param>
        /// <param name="ruleOptionPoco">poco of RuleOptionTable</param>
        /// <param name="relationOptionsPropertyPoco">poco of RelationOptionsPropertyTable</param>
        /// <param name="relationOptionPoco">poco of RelationOptionTable</param>
        public void GetTablesPoco(out IEnumerable<IDataSetPoco> dataSetPoco, out IEnumerable<ITablePoco> tablePoco, out IEnumerable<IColumnPoco> columnPoco, out IEnumerable<IParameterPoco> parameterPoco, out IEnumerable<IRelationPoco> relationPoco, out IEnumerable<IRelationColumnPoco> relationColumnPoco, out IEnumerable<IValidatorPoco> validatorPoco, out IEnumerable<IValidatorParameterPoco> validatorParameterPoco, out IEnumerable<IParameterRelationStepPoco> parameterRelationStepPoco, out IEnumerable<IValidatorParameterRelationStepPoco> validatorParameterRelationStepPoco, out IEnumerable<ITypeInfoPoco> typeInfoPoco, out IEnumerable<IColumnOptionsPropertyPoco> columnOptionsPropertyPoco, out IEnumerable<IColumnOptionPoco> columnOptionPoco, out IEnumerable<ITableOptionsPropertyPoco> tableOptionsPropertyPoco, out IEnumerable<ITableOptionPoco> tableOptionPoco, out IEnumerable<IRuleOptionsPropertyPoco> ruleOptionsPropertyPoco, out IEnumerable<IRuleOptionPoco> ruleOptionPoco, out IEnumerable<IRelationOptionsPropertyPoco> relationOptionsPropertyPoco, out IEnumerable<IRelationOptionPoco> relationOptionPoco)
        {
            // Each sequence is a deferred Select, so rows are read and converted only when the
            // caller enumerates. Enumerating twice converts twice and sees any rows changed in
            // between.
            dataSetPoco = DataSetTable.GetRowsOrdered().Select(r => r.ToPoco<DataSetPoco>());
            tablePoco = TableTable.GetRowsOrdered().Select(r => r.ToPoco<TablePoco>());
            columnPoco = ColumnTable.GetRowsOrdered().Select(r => r.ToPoco<ColumnPoco>());
            parameterPoco = ParameterTable.GetRowsOrdered().Select(r => r.ToPoco<ParameterPoco>());
            relationPoco = RelationTable.GetRowsOrdered().Select(r => r.ToPoco<RelationPoco>());
            relationColumnPoco = RelationColumnTable.GetRowsOrdered().Select(r => r.ToPoco<RelationColumnPoco>());
            // The Validator and ValidatorParameter pocos are read from RuleTable and
            // RuleParameterTable, whose schema names are Validator and ValidatorParameter.
            validatorPoco = RuleTable.GetRowsOrdered().Select(r => r.ToPoco<ValidatorPoco>());
            validatorParameterPoco = RuleParameterTable.GetRowsOrdered().Select(r => r.ToPoco<ValidatorParameterPoco>());
            parameterRelationStepPoco = ParameterRelationStepTable.GetRowsOrdered().Select(r => r.ToPoco<ParameterRelationStepPoco>());
            validatorParameterRelationStepPoco = ValidatorParameterRelationStepTable.GetRowsOrdered().Select(r => r.ToPoco<ValidatorParameterRelationStepPoco>());
            columnOptionsPropertyPoco = ColumnOptionsPropertyTable.GetRowsOrdered().Select(r => r.ToPoco<ColumnOptionsPropertyPoco>());
            columnOptionPoco = ColumnOptionTable.GetRowsOrdered().Select(r => r.ToPoco<ColumnOptionPoco>());
            // typeInfoPoco is assigned after the column option sequences though it comes earlier
            // in the parameter list; out parameters may be assigned in any order as long as all
            // are set before return.
            typeInfoPoco = TypeInfoTable.GetRowsOrdered().Select(r => r.ToPoco<TypeInfoPoco>());
            tableOptionsPropertyPoco = TableOptionsPropertyTable.GetRowsOrdered().Select(r => r.ToPoco<TableOptionsPropertyPoco>());
            tableOptionPoco = TableOptionTable.GetRowsOrdered().Select(r => r.ToPoco<TableOptionPoco>());
            ruleOptionsPropertyPoco = RuleOptionsPropertyTable.GetRowsOrdered().Select(r => r.ToPoco<RuleOptionsPropertyPoco>());
            ruleOptionPoco = RuleOptionTable.GetRowsOrdered().Select(r => r.ToPoco<RuleOptionPoco>());
            relationOptionsPropertyPoco = RelationOptionsPropertyTable.GetRowsOrdered().Select(r => r.ToPoco<RelationOptionsPropertyPoco>());
            relationOptionPoco = RelationOptionTable.GetRowsOrdered().Select(r => r.ToPoco<RelationOptionPoco>());
        }

        /// <summary>
        /// Returns one line per diagnostic, formatted as "Id: Location - message", highest
        /// WarningLevel first and by Id within a level. It returns the literal {none} when there is
        /// no data set row, no workspace or no diagnostic. Example: B at level 1, C at level 4 and
        /// A at level 4 print in the order A, C, B.
        /// </summary>
        public string GetWorkspaceDiagnostics()
        {
            var d = DataSetRow?.Workspace?.Diagnostics;
            if (d == null || d.Count == 0)
                return "{none}";
            StringBuilder sb = new StringBuilder();

            // OrderByDescending builds a new list, so the workspace's own Diagnostics collection
            // keeps its order; only the local d is replaced.
            d = d.OrderByDescending(d1 => d1.WarningLevel).ThenBy(d1 => d1.Id).ToList();

            foreach (var diag in d)
            {
                sb.AppendLine($"{diag.Id}: {diag.Location} - {diag.GetMessage()}");
            }
            return sb.ToString();
        }
        /// <summary>
        /// Looks up each table and relation by its schema name and stores it in a typed property,
        /// then lets each table set up its own schema properties. All tables and relations are
        /// assigned before the first table's InitializeSchemaProperties call. The table names read
        /// here must match those registered in GetTableFactory.
        /// </summary>
        void InitializeSchemaProperties()
        {
            DataSetTable = (DataSetTable) Tables["DataSet"];
            TableTable = (TableTable) Tables["Table"];
            ColumnTable = (ColumnTable) Tables["Column"];
            ParameterTable = (ParameterTable) Tables["Parameter"];
            RelationTable = (RelationTable) Tables["Relation"];
            RelationColumnTable = (RelationColumnTable) Tables["RelationColumn"];
            // The schema names Validator and ValidatorParameter map to the RuleTable and
            // RuleParameterTable properties, matching the factory registrations.
            RuleTable = (RuleTable) Tables["Validator"];
            RuleParameterTable = (RuleParameterTable) Tables["ValidatorParameter"];
            ParameterRelationStepTable = (ParameterRelationStepTable) Tables["ParameterRelationStep"];
            ValidatorParameterRelationStepTable = (ValidatorParameterRelationStepTable) Tables["ValidatorParameterRelationStep"];
            TypeInfoTable = (TypeInfoTable) Tables["TypeInfo"];
            ColumnOptionsPropertyTable = (ColumnOptionsPropertyTable) Tables["ColumnOptionsProperty"];
            ColumnOptionTable = (ColumnOptionTable) Tables["ColumnOption"];
            TableOptionsPropertyTable = (TableOptionsPropertyTable) Tables["TableOptionsProperty"];
            TableOptionTable = (TableOptionTable) Tables["TableOption"];
            RuleOptionsPropertyTable = (RuleOptionsPropertyTable) Tables["RuleOptionsProperty"];
            RuleOptionTable = (RuleOptionTable) Tables["RuleOption"];
            RelationOptionsPropertyTable = (RelationOptionsPropertyTable) Tables["RelationOptionsProperty"];
            RelationOptionTable = (RelationOptionTable) Tables["RelationOption"];

            // Every relation is cast to BcfRelation<ProjectRelationOptions>; a relation of any
            // other type fails the cast.
            TablesInDataSetRelation = (BcfRelation<ProjectRelationOptions>) Relations["TablesInDataSet"];
            ColumnsInTableRelation = (BcfRelation<ProjectRelationOptions>) Relations["ColumnsInTable"];
            ParametersInColumnRelation = (BcfRelation<ProjectRelationOptions>) Relations["ParametersInColumn"];
            ChildRelationsInTableRelation = (BcfRelation<ProjectRelationOptions>) Relations["ChildRelationsInTable"];
            ParentRelationsInTableRelation = (BcfRelation<ProjectRelationOptions>) Relations["ParentRelationsInTable"];
            RelationColumnsInRelationRelation = (BcfRelation<ProjectRelationOptions>) Relations["RelationColumnsInRelation"];
            RelationsInDataSetRelation = (BcfRelation<ProjectRelationOptions>) Relations["RelationsInDataSet"];
            ParameterSourcesInColumnRelation = (BcfRelation<ProjectRelationOptions>) Relations["ParameterSourcesInColumn"];
            RulesInTableRelation = (BcfRelation<ProjectRelationOptions>) Relations["RulesInTable"];
            ValidatorParametersInValidatorRelation = (BcfRelation<ProjectRelationOptions>) Relations["ValidatorParametersInValidator"];
            ValidatorParameterSourceInColumnRelation = (BcfRelation<ProjectRelationOptions>) Relations["ValidatorParameterSourceInColumn"];
            ParentRelationColumnsInColumnRelation = (BcfRelation<ProjectRelationOptions>) Relations["ParentRelationColumnsInColumn"];
            ChildRelationColumnsInColumnRelation = (BcfRelation<ProjectRelationOptions>) Relations["ChildRelationColumnsInColumn"];
            ParameterRelationStepsInParameterRelation = (BcfRelation<ProjectRelationOptions>) Relations["ParameterRelationStepsInParameter"];
            ValidatorParameterRelationStepsInParameterRelation = (BcfRelation<ProjectRelationOptions>) Relations["ValidatorParameterRelationStepsInParameter"];
            ParameterRelationStepsInRelationRelation = (BcfRelation<ProjectRelationOptions>) Relations["ParameterRelationStepsInRelation"];
            ValidatorParameterRelationStepsInRelationRelation = (BcfRelation<ProjectRelationOptions>) Relations["ValidatorParameterRelationStepsInRelation"];
            ColumnOptionsPropertyInDataSetRelation = (BcfRelation<ProjectRelationOptions>) Relations["ColumnOptionsPropertyInDataSet"];
            ColumnOptionInColumnOptionsPropertyRelation = (BcfRelation<ProjectRelationOptions>) Relations["ColumnOptionInColumnOptionsProperty"];
            ColumnOptionInColumnRelation = (BcfRelation<ProjectRelationOptions>)Relations["ColumnOptionInColumn"];
            TypeInfoInDataSetRelation = (BcfRelation<ProjectRelationOptions>)Relations["TypeInfoInDataSet"];
            TableOptionsPropertyInDataSetRelation = (BcfRelation<ProjectRelationOptions>) Relations["TableOptionsPropertyInDataSet"];
            TableOptionInTableOptionsPropertyRelation = (BcfRelation<ProjectRelationOptions>) Relations["TableOptionInTableOptionsProperty"];
            TableOptionInTableRelation = (BcfRelation<ProjectRelationOptions>)Relations["TableOptionInTable"];
            RuleOptionsPropertyInDataSetRelation = (BcfRelation<ProjectRelationOptions>) Relations["RuleOptionsPropertyInDataSet"];
            RuleOptionInRuleOptionsPropertyRelation = (BcfRelation<ProjectRelationOptions>) Relations["RuleOptionInRuleOptionsProperty"];
            RuleOptionInRuleRelation = (BcfRelation<ProjectRelationOptions>)Relations["RuleOptionInRule"];
            RelationOptionsPropertyInDataSetRelation = (BcfRelation<ProjectRelationOptions>) Relations["RelationOptionsPropertyInDataSet"];
            RelationOptionInRelationOptionsPropertyRelation = (BcfRelation<ProjectRelationOptions>) Relations["RelationOptionInRelationOptionsProperty"];
            RelationOptionInRelationRelation = (BcfRelation<ProjectRelationOptions>)Relations["RelationOptionInRelation"];

            // Runs only after every table and relation property above has been set.
            DataSetTable.InitializeSchemaProperties();
            TableTable.InitializeSchemaProperties();
            ColumnTable.InitializeSchemaProperties();
            ParameterTable.InitializeSchemaProperties();
            RelationTable.InitializeSchemaProperties();
            RelationColumnTable.InitializeSchemaProperties();
            RuleTable.InitializeSchemaProperties();
            RuleParameterTable.InitializeSchemaProperties();
            ParameterRelationStepTable.InitializeSchemaProperties();
            ValidatorParameterRelationStepTable.InitializeSchemaProperties();
            TypeInfoTable.InitializeSchemaProperties();
            ColumnOptionsPropertyTable.InitializeSchemaProperties();
            ColumnOptionTable.InitializeSchemaProperties();
            TableOptionsPropertyTable.InitializeSchemaProperties();
            TableOptionTable.InitializeSchemaProperties();
            RuleOptionsPropertyTable.InitializeSchemaProperties();
            RuleOptionTable.InitializeSchemaProperties();
            RelationOptionsPropertyTable.InitializeSchemaProperties();
            RelationOptionTable.InitializeSchemaProperties();
        }

        /// <summary>
        /// Assigned only in InitializeSchemaProperties; the private setters keep other classes from
        /// replacing them.
        /// </summary>
        public DataSetTable DataSetTable{ get; private set; }
        public TableTable TableTable{ get; private set; }
        public ColumnTable ColumnTable{ get; private set; }
        public ParameterTable ParameterTable{ get; private set; }
        public RelationTable RelationTable{ get; private set; }
        public RelationColumnTable RelationColumnTable{ get; private set; }
        public RuleTable RuleTable{ get; private set; }
        public RuleParameterTable RuleParameterTable{ get; private set; }
        public ParameterRelationStepTable ParameterRelationStepTable{ get; private set; }
        public ValidatorParameterRelationStepTable ValidatorParameterRelationStepTable{ get; private set; }
        public TypeInfoTable TypeInfoTable{ get; private set; }
        public ColumnOptionsPropertyTable ColumnOptionsPropertyTable{ get; private set; }
        public ColumnOptionTable ColumnOptionTable{ get; private set; }
        public TableOptionsPropertyTable TableOptionsPropertyTable{ get; private set; }
        public TableOptionTable TableOptionTable{ get; private set; }
        public RuleOptionsPropertyTable RuleOptionsPropertyTable{ get; private set; }
        public RuleOptionTable RuleOptionTable{ get; private set; }
        public RelationOptionsPropertyTable RelationOptionsPropertyTable{ get; private set; }
        public RelationOptionTable RelationOptionTable{ get; private set; }

        /// <summary>
        /// Relation handles, assigned alongside the tables in InitializeSchemaProperties.
        /// </summary>
        public BcfRelation<ProjectRelationOptions> TablesInDataSetRelation{ get; private set; }
        public BcfRelation<ProjectRelationOptions> ColumnsInTableRelation{ get; private set; }
        public BcfRelation<ProjectRelationOptions> ParametersInColumnRelation{ get; private set; }
        public BcfRelation<ProjectRelationOptions> ChildRelationsInTableRelation{ get; private set; }
        public BcfRelation<ProjectRelationOptions> ParentRelationsInTableRelation{ get; private set; }
        public BcfRelation<ProjectRelationOptions> RelationColumnsInRelationRelation{ get; private set; }
        public BcfRelation<ProjectRelationOptions> RelationsInDataSetRelation{ get; private set; }
        public BcfRelation<ProjectRelationOptions> ParameterSourcesInColumnRelation{ get; private set; }
        public BcfRelation<ProjectRelationOptions> RulesInTableRelation{ get; private set; }
        public BcfRelation<ProjectRelationOptions> ValidatorParametersInValidatorRelation{ get; private set; }
        public BcfRelation<ProjectRelationOptions> ValidatorParameterSourceInColumnRelation{ get; private set; }
        public BcfRelation<ProjectRelationOptions> ParentRelationColumnsInColumnRelation{ get; private set; }
        public BcfRelation<ProjectRelationOptions> ChildRelationColumnsInColumnRelation{ get; private set; }
        public BcfRelation<ProjectRelationOptions> ParameterRelationStepsInParameterRelation{ get; private set; }
        public BcfRelation<ProjectRelationOptions> ValidatorParameterRelationStepsInParameterRelation{ get; private set; }
        public BcfRelation<ProjectRelationOptions> ParameterRelationStepsInRelationRelation{ get; private set; }
        public BcfRelation<ProjectRelationOptions> ValidatorParameterRelationStepsInRelationRelation{ get; private set; }
        public BcfRelation<ProjectRelationOptions> ColumnOptionsPropertyInDataSetRelation{ get; private set; }
        public BcfRelation<ProjectRelationOptions> ColumnOptionInColumnOptionsPropertyRelation{ get; private set; }
        public BcfRelation<ProjectRelationOptions> ColumnOptionInColumnRelation{ get; private set; }
        public BcfRelation<ProjectRelationOptions> TypeInfoInDataSetRelation{ get; private set; }
        public BcfRelation<ProjectRelationOptions> TableOptionsPropertyInDataSetRelation{ get; private set; }
        public BcfRelation<ProjectRelationOptions> TableOptionInTableOptionsPropertyRelation{ get; private set; }
        public BcfRelation<ProjectRelationOptions> TableOptionInTableRelation{ get; private set; }
        public BcfRelation<ProjectRelationOptions> RuleOptionsPropertyInDataSetRelation{ get; private set; }
        public BcfRelation<ProjectRelationOptions> RuleOptionInRuleOptionsPropertyRelation{ get; private set; }
        public BcfRelation<ProjectRelationOptions> RuleOptionInRuleRelation{ get; private set; }
        public BcfRelation<ProjectRelationOptions> RelationOptionsPropertyInDataSetRelation{ get; private set; }
        public BcfRelation<ProjectRelationOptions> RelationOptionInRelationOptionsPropertyRelation{ get; private set; }
        public BcfRelation<ProjectRelationOptions> RelationOptionInRelationRelation{ get; private set; }

        /// <summary>
        /// Maps each schema table name to a constructor for its typed table class. It must be
        /// static because it is called as a base-constructor argument, before the instance exists.
        /// The names must match those InitializeSchemaProperties looks up.
        /// </summary>
        static BcfTableFactory GetTableFactory()
        {
            var factory = new BcfTableFactory();
            factory.Register("DataSet", builder => new DataSetTable(builder));
            factory.Register("Table", builder => new TableTable(builder));
            factory.Register("Column", builder => new ColumnTable(builder));
            factory.Register("Parameter", builder => new ParameterTable(builder));
            factory.Register("Relation", builder => new RelationTable(builder));
            factory.Register("RelationColumn", builder => new RelationColumnTable(builder));
            // The schema names Validator and ValidatorParameter build RuleTable and
            // RuleParameterTable.
            factory.Register("Validator", builder => new RuleTable(builder));
            factory.Register("ValidatorParameter", builder => new RuleParameterTable(builder));
            factory.Register("ParameterRelationStep", builder => new ParameterRelationStepTable(builder));
            factory.Register("ValidatorParameterRelationStep", builder => new ValidatorParameterRelationStepTable(builder));
            factory.Register("TypeInfo", builder => new TypeInfoTable(builder));
            factory.Register("ColumnOptionsProperty", builder => new ColumnOptionsPropertyTable(builder));
            factory.Register("ColumnOption", builder => new ColumnOptionTable(builder));
            factory.Register("TableOptionsProperty", builder => new TableOptionsPropertyTable(builder));
            factory.Register("TableOption", builder => new TableOptionTable(builder));
            factory.Register("RuleOptionsProperty", builder => new RuleOptionsPropertyTable(builder));
            factory.Register("RuleOption", builder => new RuleOptionTable(builder));
            factory.Register("RelationOptionsProperty", builder => new RelationOptionsPropertyTable(builder));
            factory.Register("RelationOption", builder => new RelationOptionTable(builder));
            return factory;
        }

        /// <summary>
        /// Loads all tables in the ProjectDataSet from poco source.
        /// </summary>
        /// <param name="tablePocoSource">The table Poco source.</param>
        public void Load(IProjectTablePocoSource tablePocoSource)
        {
            IEnumerable<IDataSetPoco> dataSetPoco;
            IEnumerable<ITablePoco> tablePoco;
            IEnumerable<IColumnPoco> columnPoco;
            IEnumerable<IParameterPoco> parameterPoco;
            IEnumerable<IRelationPoco> relationPoco;
            IEnumerable<IRelationColumnPoco> relationColumnPoco;
            IEnumerable<IValidatorPoco> validatorPoco;
            IEnumerable<IValidatorParameterPoco> validatorParameterPoco;
            IEnumerable<IParameterRelationStepPoco> parameterRelationStepPoco;
            IEnumerable<IValidatorParameterRelationStepPoco> validatorParameterRelationStepPoco;
            IEnumerable<ITypeInfoPoco> typeInfoPoco;
            IEnumerable<IColumnOptionsPropertyPoco> columnOptionsPropertyPoco;
            IEnumerable<IColumnOptionPoco> columnOptionPoco;
            IEnumerable<ITableOptionsPropertyPoco> tableOptionsPropertyPoco;
            IEnumerable<ITableOptionPoco> tableOptionPoco;
            IEnumerable<IRuleOptionsPropertyPoco> ruleOptionsPropertyPoco;
            IEnumerable<IRuleOptionPoco> ruleOptionPoco;
            IEnumerable<IRelationOptionsPropertyPoco> relationOptionsPropertyPoco;
            IEnumerable<IRelationOptionPoco> relationOptionPoco;
            // The source may be another ProjectDataSet; its sequences are deferred, so its rows
            // are converted one at a time as each loop below enumerates them.
            tablePocoSource.GetTablesPoco(out dataSetPoco, out tablePoco, out columnPoco, out parameterPoco,
                                              out relationPoco, out relationColumnPoco, out validatorPoco, out validatorParameterPoco,
                                              out parameterRelationStepPoco, out validatorParameterRelationStepPoco,
                                              out typeInfoPoco,
                                              out columnOptionsPropertyPoco, out columnOptionPoco,
                                              out tableOptionsPropertyPoco, out tableOptionPoco,
                                              out ruleOptionsPropertyPoco, out ruleOptionPoco,
                                              out relationOptionsPropertyPoco, out relationOptionPoco);
            // A null sequence means the source has nothing for that table and is skipped; an empty
            // one simply loads no rows.
            if (dataSetPoco != null)
            {
                foreach (var dataSetPoco1 in dataSetPoco)
                {
                    DataSetTable.Load(dataSetPoco1);
                }
            }
            if (tablePoco != null)
            {
                foreach (var tablePoco1 in tablePoco)
                {
                    TableTable.Load(tablePoco1);
                }
            }
            if (columnPoco != null)
            {
                foreach (var columnPoco1 in columnPoco)
                {
                    ColumnTable.Load(columnPoco1);
                }
            }
            if (parameterPoco != null)
            {
                foreach (var parameterPoco1 in parameterPoco)
                {
                    ParameterTable.Load(parameterPoco1);
                }
            }
            if (relationPoco != null)
            {
                foreach (var relationPoco1 in relationPoco)
                {
                    RelationTable.Load(relationPoco1);
                }
            }
            if (relationColumnPoco != null)
            {
                foreach (var relationColumnPoco1 in relationColumnPoco)
                {
                    RelationColumnTable.Load(relationColumnPoco1);
                }
            }
            if (validatorPoco != null)
            {
                foreach (var validatorPoco1 in validatorPoco)
                {
                    RuleTable.Load(validatorPoco1);
                }
            }
            if (validatorParameterPoco != null)
            {
                foreach (var validatorParameterPoco1 in validatorParameterPoco)
                {
                    RuleParameterTable.Load(validatorParameterPoco1);
                }
            }
            if (parameterRelationStepPoco != null)
            {
                foreach (var parameterRelationStepPoco1 in parameterRelationStepPoco)
                {
                    ParameterRelationStepTable.Load(parameterRelationStepPoco1);
                }
            }
            if (validatorParameterRelationStepPoco != null)
            {
                foreach (var validatorParameterRelationStepPoco1 in validatorParameterRelationStepPoco)
                {
                    ValidatorParameterRelationStepTable.Load(validatorParameterRelationStepPoco1);
                }
            }
            if (typeInfoPoco != null)
            {
                foreach (var typeInfoPoco1 in typeInfoPoco)
                {
                    TypeInfoTable.Load(typeInfoPoco1);
                }
            }
            // Each OptionsProperty table is loaded just before its matching Option table, for
            // column, table, rule and relation options alike.
            if (columnOptionsPropertyPoco != null)
            {
                foreach (var columnOptionsPropertyPoco1 in columnOptionsPropertyPoco)
                {
                    ColumnOptionsPropertyTable.Load(columnOptionsPropertyPoco1);
                }
            }
            if (columnOptionPoco != null)
            {
                foreach (var columnOptionPoco1 in columnOptionPoco)
                {
                    ColumnOptionTable.Load(columnOptionPoco1);
                }
            }
            if (tableOptionsPropertyPoco != null)
            {
                foreach (var tableOptionsPropertyPoco1 in tableOptionsPropertyPoco)
                {
                    TableOptionsPropertyTable.Load(tableOptionsPropertyPoco1);
                }
            }
            if (tableOptionPoco != null)
            {
                foreach (var tableOptionPoco1 in tableOptionPoco)
                {
                    TableOptionTable.Load(tableOptionPoco1);
                }
            }
            if (ruleOptionsPropertyPoco != null)
            {
                foreach (var ruleOptionsPropertyPoco1 in ruleOptionsPropertyPoco)
                {
                    RuleOptionsPropertyTable.Load(ruleOptionsPropertyPoco1);
                }
            }
            if (ruleOptionPoco != null)
            {
                foreach (var ruleOptionPoco1 in ruleOptionPoco)
                {
                    RuleOptionTable.Load(ruleOptionPoco1);
                }
            }
            if (relationOptionsPropertyPoco != null)
            {
                foreach (var relationOptionsPropertyPoco1 in relationOptionsPropertyPoco)
                {
                    RelationOptionsPropertyTable.Load(relationOptionsPropertyPoco1);
                }
            }
            // Relation options load last; when this loop ends, every table the source supplied has
            // been filled.
            if (relationOptionPoco != null)
            {
                foreach (var relationOptionPoco1 in relationOptionPoco)
                {
                    RelationOptionTable.Load(relationOptionPoco1);
                }
            }
        }
    }
}
