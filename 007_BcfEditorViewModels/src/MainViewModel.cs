/*
 * Holds the editor's current project as a ProjectViewManager and creates, opens or restores
 * projects into it. Every path starts with CreateProjectDataSet, which sets up a ProjectDataSet
 * with the editor transaction factory, workspace-event forwarding and the undo transaction
 * serializer. The path then fills the data set, wraps it in a ProjectViewManager, subscribes
 * ProjectClosed to its Disposed event and assigns Project, which raises PropertyChanged. Opening
 * adds steps in a fixed order: Load deserializes the XML file, the version is checked, an
 * irreversible upgrade may be confirmed through IrreversibleUpdateRequired, and Upgrade patches
 * the deserialized objects before the data set loads them.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml;
using BcfEditor.Core;
using BcfEditor.Core.Behaviors;
using BcfEditor.Core.Models;
using BcfEditor.Core.Pocos;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Design;
using MelbeBex.BusinessModel.UndoSerialization;

namespace BcfEditor.ViewModels
{
    public class MainViewModel : INotifyPropertyChanged
    {
        #region Construction and Destruction

        [SuppressMessage("ReSharper", "EmptyNamespace")]
        public MainViewModel()
        {
        }
        #endregion

        #region Methods

        [SuppressMessage("ReSharper", "EmptyStatement")]
        public void NewCommandExecute(string fileName, string name, string ns)
        {
            var fileInfo = new FileInfo(fileName);

            // Create a new DataSet
            var projectDataSet = CreateProjectDataSet();

            // Opens a transaction so that the settings below are committed together once every
            // field of the new data set row is set.
            var transaction = projectDataSet.BeginTransaction(null);

            var dataSetTable = projectDataSet.DataSetTable;

            var dataSetRow = dataSetTable.AddNewRow();

            projectDataSet.FileName = fileName;
            dataSetRow.Name = name;
            // For example, name "Order" gives "IOrderDto.Generated.cs",
            // "OrderDataSet.Generated.cs" and "OrderDataSetSetup.Generated.cs", and both view
            // manager paths become "OrderViewManager.Generated.cs".
            dataSetRow.PocoCodeFilePath = $"I{name}Dto.Generated.cs";
            dataSetRow.DataSetCodeFilePath = $"{name}DataSet.Generated.cs";
            dataSetRow.DataSetSetupCodeFilePath = $"{name}DataSetSetup.Generated.cs";
            dataSetRow.FormsViewManagerCodeFilePath = $"{name}ViewManager.Generated.cs";
            dataSetRow.WpfViewManagerCodeFilePath = $"{name}ViewManager.Generated.cs";
            dataSetRow.DataSetClassName = name + "DataSet";
            dataSetRow.DataSetSetupClassName = name + "DataSetSetup";
            dataSetRow.ViewManagerClassName = name + "ViewManager";
            dataSetRow.GenerateTypedDataSet = true;
            dataSetRow.DataSetNamespace = ns;
            dataSetRow.DataSetSetupNamespace = ns;
            dataSetRow.FormsViewManagerNamespace = ns;
            dataSetRow.WpfViewManagerNamespace = ns;
            dataSetRow.PocoNamespace = ns;
            // The default using list is the namespace of BcfDataSet plus the three System
            // namespaces.
            dataSetRow.Namespaces = new [] { typeof(BcfDataSet).Namespace, "System", "System.Collections.Generic", "System.Linq" };

            transaction.Commit();

            // Create the ProjectViewManager
            var projectViewManager = CreateProjectViewManager(projectDataSet);

            // Add a new table
            var tableBindingSource = projectViewManager.TableBindingSource;
            // Runs only after the view manager exists, because rows are added through its binding
            // sources: first one table, then two columns.
            projectViewManager.AddChildRows(tableBindingSource);

            // Add two child columns
            var columnBindingSource = projectViewManager.ColumnBindingSource;
            projectViewManager.AddChildRows(columnBindingSource);
            projectViewManager.AddChildRows(columnBindingSource);

            // Clear the undo stack
            projectDataSet.AcceptChanges();

            // Save the file
            projectViewManager.SaveAsCommandExecute(fileName);

            // Set the Project to the new DataSet
            projectViewManager.Disposed += ProjectClosed;
            Project = projectViewManager;
        }

        private static ProjectViewManager CreateProjectViewManager(ProjectDataSet projectDataSet)
        {
            return new ProjectViewManager(projectDataSet);
        }

        /// <summary>
        /// Public and static, so a data set can be built without a MainViewModel instance; the
        /// three instance commands all begin here.
        /// </summary>
        public static ProjectDataSet CreateProjectDataSet()
        {
            // Create the setup with an additional transaction factory for use by the DataSet
            var projectDataSetSetup = ProjectDataSetSetup.Create();
            // The factory is a lambda that receives the data set it serves, so each data set gets
            // its own EditorTransactionFactory.
            projectDataSetSetup.CreateTransactionFactory = dataSet => new Behaviors.EditorTransactionFactory(dataSet);

            // Create a new DataSet
            var projectDataSet = new ProjectDataSet(projectDataSetSetup);
            Contract.Assert(projectDataSet != null);

            // Catch the CreateWorkspace event for creating a WorkspaceViewManager
            projectDataSet.CreateWorkspace += OnCreateWorkspace;

            // Set the Transaction serializer (for undo/redo)
            ((BcfUndoSerializationService<ProjectUndoItems>)projectDataSet.UndoSerializationService).TransactionInfoSerializer = new DataContractSerializer(typeof(EditorTransactionInfo));

            return projectDataSet;
        }

        /// <summary>
        /// Static, so a subscriber receives events from all data sets, and stays subscribed until
        /// it removes itself.
        /// </summary>
        public static event EventHandler CreateWorkspace;
        internal static void OnCreateWorkspace(object sender, EventArgs e)
        {
            // Passes the original sender and arguments through unchanged; with no subscribers
            // nothing happens.
            CreateWorkspace?.Invoke(sender, e);
        }

        /// <summary>
        /// Only attached to a ProjectViewManager's Disposed event, so sender is cast directly. It
        /// undoes the subscriptions made by CreateProjectDataSet and by the command, then clears
        /// Project.
        /// </summary>
        private void ProjectClosed(object sender, EventArgs e)
        {
            var projectViewManager = (ProjectViewManager)sender;
            projectViewManager.DataSet.CreateWorkspace -= OnCreateWorkspace;
            projectViewManager.Disposed -= ProjectClosed;
            Project = null;
        }

        public void OpenCommandExecute(string path)
        {
            // The wait cursor is set here but not reset in this method.
            Cursor.Current = Cursors.WaitCursor;

            // Load the DataSet
            var dataSet = CreateProjectDataSet();

            // If loading or one of the checks below throws, the data set created above is not used
            // and Project keeps its previous value.
            var projectPoco = Load(path);

            // Load supplies "1.0" for files with no version; a string that is not a valid version
            // makes the Version constructor throw.
            var minimumSustainedVersion = new Version(projectPoco.MinEditorVersion);
            var version = Assembly.GetExecutingAssembly().GetName().Version;
            if (minimumSustainedVersion > version)
                throw new EditorVersionOutdatedException(
                    string.Format(CultureInfo.CurrentCulture,
                    "At least BCF Editor v{0} required to open this file",
                    projectPoco.MinEditorVersion));

            if (minimumSustainedVersion < new Version(version.ToString(2)) && OnIrreversibleUpdateRequired())
                throw new FileUpgradeCanceledException("Upgrade canceled");

            // Upgrade changes the deserialized objects in place, so the data set only ever loads
            // the upgraded form.
            Upgrade(projectPoco);
            dataSet.Load(projectPoco, path);

            // Create the ProjectViewManager
            var projectViewManager = CreateProjectViewManager(dataSet);

            // Clear the undo stack
            dataSet.AcceptChanges();

            // Set the Project to the new DataSet
            projectViewManager.Disposed += ProjectClosed;
            Project = projectViewManager;
        }

        public void RestoreCommandExecute(FileInfo indexFile, FileInfo dataFile, FileInfo addFile, int transactionIndex)
        {
            Cursor.Current = Cursors.WaitCursor;

            // Load the DataSet
            var dataSet = CreateProjectDataSet();
            // The index, data and add files and the transaction index go straight to the data
            // set's undo repository. Unlike New and Open, this path does not call AcceptChanges.
            dataSet.RestoreUndoRepository(indexFile, dataFile, addFile, transactionIndex);

            // Create the ProjectViewManager
            var projectViewManager = CreateProjectViewManager(dataSet);

            // Set the Project to the new DataSet
            projectViewManager.Disposed += ProjectClosed;
            Project = projectViewManager;
        }

        public event EventHandler<CancelEventArgs> IrreversibleUpdateRequired;
        /// <summary>
        /// Returns true to cancel. Cancel starts as true, so with no subscriber, or none that sets
        /// it to false, the open fails with FileUpgradeCanceledException.
        /// </summary>
        protected virtual bool OnIrreversibleUpdateRequired()
        {
            var e = new CancelEventArgs(true);
            IrreversibleUpdateRequired?.Invoke(this, e);
            return e.Cancel;
        }

        [SuppressMessage("ReSharper", "StringLiteralTypo")]
        public static void Upgrade(ProjectPoco projectPoco)
        {
            // Get the first data set
            var dataSetPoco = projectPoco.DataSet.First();

            // Read once, before any change, so the 4.0 check below still sees the file's original
            // version after the 3.0 block has raised MinEditorVersion.
            var minVersion = new Version(projectPoco.MinEditorVersion);

            var minVersionV3 = new Version("3.0");
            // Each default is applied only when the field is null or empty, so values already in
            // the file are kept.
            if (minVersion < minVersionV3)
            {
                if (string.IsNullOrEmpty(dataSetPoco.ObjectModelCollectionClassNameFormat))
                    dataSetPoco.ObjectModelCollectionClassNameFormat = "{0}Table";
                if (string.IsNullOrEmpty(dataSetPoco.ObjectModelItemClassNameFormat))
                    dataSetPoco.ObjectModelItemClassNameFormat = "{0}Row";
                if (string.IsNullOrEmpty(dataSetPoco.ObjectModelCollectionPropertyNameFormat))
                    dataSetPoco.ObjectModelCollectionPropertyNameFormat = "{0}Table";
                if (string.IsNullOrEmpty(dataSetPoco.ViewModelCollectionClassNameFormat))
                    dataSetPoco.ViewModelCollectionClassNameFormat = "{0}TableViewModel";
                if (string.IsNullOrEmpty(dataSetPoco.ViewModelItemClassNameFormat))
                    dataSetPoco.ViewModelItemClassNameFormat = "{0}RowViewModel";
                if (string.IsNullOrEmpty(dataSetPoco.ViewModelCollectionPropertyNameFormat))
                    dataSetPoco.ViewModelCollectionPropertyNameFormat = "{0}TableView";
                if (string.IsNullOrEmpty(dataSetPoco.GetChildRowsMethodNameFormat))
                    dataSetPoco.GetChildRowsMethodNameFormat = "Get{0}Rows";
                if (string.IsNullOrEmpty(dataSetPoco.AddChildRowsMethodNameFormat))
                    dataSetPoco.AddChildRowsMethodNameFormat = "Add{0}Row";
                if (string.IsNullOrEmpty(dataSetPoco.ParentRowPropertyNameFormat))
                    dataSetPoco.ParentRowPropertyNameFormat = "{0}Row";
                if (string.IsNullOrEmpty(dataSetPoco.DataSetClassName))
                    dataSetPoco.DataSetClassName = dataSetPoco.Name + "DataSet";
                if (string.IsNullOrEmpty(dataSetPoco.DataSetSetupClassName))
                    dataSetPoco.DataSetSetupClassName = dataSetPoco.Name + "DataSetSetup";
                if (string.IsNullOrEmpty(dataSetPoco.ViewManagerClassName))
                    dataSetPoco.ViewManagerClassName = dataSetPoco.Name + "ViewManager";

                if (string.IsNullOrEmpty(dataSetPoco.DataSetBaseClassName))
                    dataSetPoco.DataSetBaseClassName = "MelbeBex.BusinessModel.BcfDataSet";
                if (string.IsNullOrEmpty(dataSetPoco.TableBaseClassName))
                    dataSetPoco.TableBaseClassName = "MelbeBex.BusinessModel.BcfTable<>";
                if (string.IsNullOrEmpty(dataSetPoco.RowBaseClassName))
                    dataSetPoco.RowBaseClassName = "MelbeBex.BusinessModel.BcfRow";
                if (string.IsNullOrEmpty(dataSetPoco.ColumnPropertyNameFormat))
                    dataSetPoco.ColumnPropertyNameFormat = "{0}Column";
                if (string.IsNullOrEmpty(dataSetPoco.RelationPropertyNameFormat))
                    dataSetPoco.RelationPropertyNameFormat = "{0}Relation";
                if (string.IsNullOrEmpty(dataSetPoco.ParentRowViewPropertyNameFormat))
                    dataSetPoco.ParentRowViewPropertyNameFormat = "Parent{0}RowView";
                if (string.IsNullOrEmpty(dataSetPoco.ChildViewPropertyNameFormat))
                    dataSetPoco.ChildViewPropertyNameFormat = "{0}";

                // Set new Non-distinct row features
                foreach (var parameterPoco in projectPoco.Parameter)
                {
                    // Steps are kept in file order, because each flag depends on the steps before
                    // it.
                    var parameterRelationSteps = projectPoco.ParameterRelationStep.
                        Where(s => s.ParameterId == parameterPoco.ParameterId).ToArray();

                    var stillSingleRow = true;
                    var stillCouldBeSingleRow = true;
                    foreach (var relationStep in parameterRelationSteps)
                    {
                        // While every earlier step was not ToMany, the result is false. Trace for
                        // ToMany = false, true, false: the first two steps get false, and the
                        // third gets true, because stillSingleRow is then false and the step is
                        // not ToMany.
                        var isNonDistinct = !stillSingleRow && (!stillCouldBeSingleRow || !relationStep.ToMany);
                        relationStep.DistinctRow = isNonDistinct;
                        stillSingleRow = stillSingleRow && !relationStep.ToMany;
                        stillCouldBeSingleRow = relationStep.DistinctRow ||
                                                (stillCouldBeSingleRow && relationStep.ToMany);
                    }
                }

                // Applies the same rule to validator parameters and their relation steps.
                foreach (var parameterPoco in projectPoco.ValidatorParameter)
                {
                    var parameterRelationSteps = projectPoco.ValidatorParameterRelationStep.
                        Where(s => s.ParameterId == parameterPoco.ValidatorParameterId);

                    var stillSingleRow = true;
                    var stillCouldBeSingleRow = true;
                    foreach (var relationStep in parameterRelationSteps)
                    {
                        var isNonDistinct = !stillSingleRow && (!stillCouldBeSingleRow || !relationStep.ToMany);
                        relationStep.DistinctRow = isNonDistinct;
                        stillSingleRow = stillSingleRow && !relationStep.ToMany;
                        stillCouldBeSingleRow = relationStep.DistinctRow ||
                                                (stillCouldBeSingleRow && relationStep.ToMany);
                    }
                }

                // Runs only when no core project is set and the file lists at least one assembly.
                if ((dataSetPoco.CoreProject == null) && ((projectPoco.Assembly?.Length ?? 0) != 0))
                {
                    // Prefers a name ending in "proj" in any case, then one starting with "..",
                    // then the first entry; for example "Lib.dll" and "Core.csproj" give
                    // "Core.csproj".
                    var coreProject =
                        projectPoco.Assembly.FirstOrDefault(a => (a.Name != null) && a.Name.ToLower().EndsWith("proj")) ??
                        projectPoco.Assembly.FirstOrDefault(a => (a.Name != null) && a.Name.StartsWith(".."));
                    dataSetPoco.CoreProject = (coreProject ?? projectPoco.Assembly[0]).Name;

                    dataSetPoco.DataSetTypesSameAsCore = true;
                    dataSetPoco.FormsTypesSameAsDataSet = true;
                    dataSetPoco.WpfTypesSameAsDataSet = true;
                }
                
                // Builds the using list from the project's non-empty namespace names, sorted by
                // name.
                if ((dataSetPoco.Namespaces == null) && (projectPoco.Namespace.Length != 0))
                    dataSetPoco.Namespaces = (from n in projectPoco.Namespace
                                              where !string.IsNullOrEmpty(n.Name)
                                              orderby n.Name
                                              select n.Name).ToArray();
                dataSetPoco.GenerateTypedDataSetCtor = true;
                // Stored as "3.0", so later opens skip this block.
                projectPoco.MinEditorVersion = minVersionV3.ToString(2);
            }
            
            var minVersionV4 = new Version("4.0");
            // UpdateV4 runs for every file, whatever its version; only the version stamp depends
            // on the original version.
            projectPoco.UpdateV4();
            if (minVersion < minVersionV4)
                projectPoco.MinEditorVersion = minVersionV4.ToString(2);
            // Also runs for every file, so a pre-3.0 file that just received "BcfTable<>" above
            // ends up with "BcfTable<,>".
            if (dataSetPoco.TableBaseClassName == "MelbeBex.BusinessModel.BcfTable<>")
                dataSetPoco.TableBaseClassName = "MelbeBex.BusinessModel.BcfTable<,>";
            if (string.IsNullOrEmpty(dataSetPoco.DtoNameSuffix))
                dataSetPoco.DtoNameSuffix = "Poco";
        }

        [SuppressMessage("ReSharper", "EmptyGeneralCatchClause")]
        public static ProjectPoco Load(string path)
        {
            // Checked before any file access, so a null path fails with ArgumentNullException
            // rather than an I/O error.
            if (path == null) throw new ArgumentNullException(nameof(path));

            var serializer = new DataContractSerializer(typeof(ProjectPoco));

            using (var stream = File.OpenRead(path))
            using (var reader = XmlReader.Create(stream, new XmlReaderSettings { MaxCharactersFromEntities = int.MaxValue, MaxCharactersInDocument = int.MaxValue}))
            using (var dictionaryReader = XmlDictionaryReader.CreateDictionaryReader(reader))
            {
                var projectPoco = (ProjectPoco)serializer.ReadObject(dictionaryReader);

                // A file without a version is treated as "1.0", so Upgrade applies every step to
                // it.
                if (string.IsNullOrEmpty(projectPoco.MinEditorVersion))
                    projectPoco.MinEditorVersion = "1.0";

                return projectPoco;
            }
        }
        #endregion

        #region Properties

        [SuppressMessage("ReSharper", "ArrangeAccessorOwnerBody")]
        private ProjectViewManager _project;
        /// <summary>
        /// Set by the three commands and cleared by ProjectClosed; each real change raises
        /// PropertyChanged.
        /// </summary>
        public ProjectViewManager Project
        {
            [DebuggerNonUserCode]
            get { return _project; }
            set
            {
                // Assigning the current value, including null when already null, raises no
                // notification.
                if (Equals(value, _project))
                    return;
                _project = value;
                OnPropertyChanged();
            }
        }
        #endregion
        #region Notification Events

        public event PropertyChangedEventHandler PropertyChanged;
        [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
