using System.Collections.Generic;
using System.ComponentModel;

using MelbeBex.ViewModel;
using MelbeBex.ViewModel.Forms;
using MelbeBex.BusinessModel;

namespace BcfEditor.Views.NamespaceImportHelper
{
 #region NsImportViewManager

    /// <summary>
    /// Manages the data set views.
    /// </summary>
 [ToolboxItem(true)]
 public class NsImportViewManager : BcfViewManager
    {
 // ========================================================================
 #region Construction

 /// <summary>
 /// Variation of constructor for use by the VS designer.
 /// </summary>
 public NsImportViewManager()
  : this(new NsImportDataSet(new NsImportDataSetSetup()))
 {
 }

    /// <summary>
    /// Initializes a new instance of this type.
    /// </summary>
    public NsImportViewManager(NsImportDataSet dataSet)
  : this(dataSet, CreateViewFactory())
    {
    }

    NsImportViewManager(NsImportDataSet dataSet, BcfTableViewFactory viewFactory)
  : base(dataSet, viewFactory)
  { }

  /// <summary>
  /// Builds a collection of factory methods for constructing each type of
  /// view model.
  /// </summary>
  static private BcfTableViewFactory CreateViewFactory()
  {
   BcfTableViewFactory viewFactory = new BcfTableViewFactory();

            viewFactory.RegisterViewType(
             "Namespaces",
             builder => new NamespacesTableViewModel(builder),
             builder => new NamespacesRowViewModel(builder),
             new List<string> { "Name", "Imported", "Known" },
             new Dictionary<string, string>(),
             new Dictionary<string, string>());

   return viewFactory;
  }

 #endregion

    // ========================================================================
 // Properties
 #region Properties

    /// <summary>
 /// View-model of the model's data set.
 /// </summary>
 [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
#if !DEBUG
 [Browsable(false)]
#endif
 new public NsImportDataSet DataSet
 {
  get { return (NsImportDataSet)base.DataSet; }
 }
    #region Namespaces Table 

    /// <summary>
 /// Default view-model for the Namespaces table.
 /// </summary>
 public NamespacesTableViewModel NamespacesTableView
 {
  get { return (NamespacesTableViewModel)DefaultViews[DataSet.NamespacesTable]; }
 }

 /// <summary>
 /// Creates a new view-model for the Namespaces table.
 /// </summary>
 public NamespacesTableViewModel CreateNamespacesTableView()
 {
  return (NamespacesTableViewModel)CreateView(DataSet.NamespacesTable, null);
 }
    #endregion 

 #endregion
    }
 
 #endregion
 
 #region NsImport Namespaces 

 #region NamespacesTableViewModel

 /// <summary>
    /// View-model for the Namespaces table.
 /// </summary>
 public class NamespacesTableViewModel : BcfTableViewBase<NamespacesRowViewModel>
 {
 // ========================================================================
 // Construction

    #region Construction

    internal NamespacesTableViewModel(BcfTableViewBuilder viewBuilder)
  : base(viewBuilder)
 {
 }

 /// <summary>
 /// Override to create a row view-model of the correct type.
 /// </summary>
 protected override NamespacesRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
 {
  return new NamespacesRowViewModel(rowViewBuilder);
 }
    #endregion 
 // ========================================================================
 // Properties
 #region
    #region Table 

    /// <summary>
 /// Table data source for the view.
 /// </summary>
 new public NamespacesTable Table
 {
  get { return (NamespacesTable)base.Table; }
 }
    #endregion
    #endregion
  }
  #endregion

  #region NamespacesRowViewModel

  /// <summary>
    /// View-model for the rows of the Namespaces table.
 /// </summary>
 public class NamespacesRowViewModel : BcfCommonRowView
 {
 // ========================================================================
 #region Construction

 internal NamespacesRowViewModel(BcfRowViewBuilder rowViewBuilder)
  : base(rowViewBuilder)
 {
 }

 #endregion

 // ========================================================================
 #region Properties

 /// <summary>
 /// Row data source for the view.
 /// </summary>
 [Browsable(false)]
 new public NamespacesRow Row
 {
  get { return (NamespacesRow)base.Row; }
 }

 /// <summary>
 /// View manager for the view.
 /// </summary>
 [Browsable(false)]
 new public NsImportViewManager ViewManager
 {
  get { return (NsImportViewManager)Repository.ViewManager; }
 }

 /// <summary>
 /// Table data source for the view.
 /// </summary>
 [Browsable(false)]
 new public NamespacesTable Table
 {
  get { return (NamespacesTable)Repository.Table; }
 }

 #region Props: NsImport

 #region Props: Name column 

 public string Name
 {
  get { return Get(Table.NameColumn); }
 }
 #endregion

 #region Props: Imported column 

 public bool Imported
 {
  get { return Get(Table.ImportedColumn); }
  set { SetValue(Table.ImportedColumn, value); }
 }
 #endregion
 
 #region Props: Known column 

 public bool Known
 {
  get { return Get(Table.KnownColumn); }
  set { SetValue(Table.KnownColumn, value); }
 }
 #endregion
 #endregion
 #endregion
 }
 #endregion
    #endregion
}
