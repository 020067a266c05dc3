using JetBrains.Annotations;
using System;
using System.Linq;
using MelbeBex.BusinessModel;
namespace BcfEditor.Core.Models
{
   /// <summary>
   ///  Represents a row of DataSetTable as a business object
   /// </summary>
   public   class   DataSetRow : EditorRowBase
   {
      /// <summary>
      /// Indicates output value for ToUiName for this row.
      /// </summary>
      /// <returns>The UI name for this row.</returns>
      [PublicAPI]
      public override string ToUiName()
      {
         // The UI name is the same fixed text for every row and does not reflect the Name column.
         return "BCF Project";
      }

      #region Persistence Construction
      
      /// <summary>
      /// Initializes a new instance of the <see cref="DataSetRow"/> class. 
      /// </summary>
      /// <param name="builder">Builder used for constructing this instance of  <see cref="DataSetRow"/>. </param>
      protected internal   DataSetRow(BcfRowBuilder builder)
         : base(builder)
      {}

      #endregion

      #region Column Accessors

      /// <summary>
      /// Gets the table containing rows of this type.
      /// </summary>
      /// <value>Table containing rows of this type.</value>
      [PublicAPI]
      public new DataSetTable Table
      {
         get
         { 
            // The cast throws InvalidCastException if the base table is not a DataSetTable. Every
            // column and relation accessor in this class goes through this property.
            return (DataSetTable)base.Table;
         }
      }

      /// <summary>
      /// Gets the value for the DataSetId Column.
      /// </summary>
      /// <value>Value for the DataSetId Column.</value>
      [PublicAPI]
      public Guid DataSetId
      {
         get
         {
            // DataSetId has no setter here. Outside this class it changes only through UpdateRow,
            // which also writes it.
            return GetValue(Table.ColumnDataSetId);
         }
      }

      /// <summary>
      /// Gets or sets the value for the Name Column.
      /// </summary>
      /// <value>Value for the Name Column.</value>
      [PublicAPI]
      public string Name
      {
         get
         {
            return GetValue(Table.ColumnName);
         }
         set
         {
            SetValue(Table.ColumnName,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the DataSetCodeFilePath Column.
      /// </summary>
      /// <value>Value for the DataSetCodeFilePath Column.</value>
      [PublicAPI]
      public string DataSetCodeFilePath
      {
         get
         {
            return GetValue(Table.ColumnDataSetCodeFilePath);
         }
         set
         {
            SetValue(Table.ColumnDataSetCodeFilePath,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the DataSetNamespace Column.
      /// </summary>
      /// <value>Value for the DataSetNamespace Column.</value>
      [PublicAPI]
      public string DataSetNamespace
      {
         get
         {
            return GetValue(Table.ColumnDataSetNamespace);
         }
         set
         {
            SetValue(Table.ColumnDataSetNamespace,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the DataSetSetupCodeFilePath Column.
      /// </summary>
      /// <value>Value for the DataSetSetupCodeFilePath Column.</value>
      [PublicAPI]
      public string DataSetSetupCodeFilePath
      {
         get
         {
            return GetValue(Table.ColumnDataSetSetupCodeFilePath);
         }
         set
         {
            SetValue(Table.ColumnDataSetSetupCodeFilePath,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the DataSetSetupNamespace Column.
      /// </summary>
      /// <value>Value for the DataSetSetupNamespace Column.</value>
      [PublicAPI]
      public string DataSetSetupNamespace
      {
         get
         {
            return GetValue(Table.ColumnDataSetSetupNamespace);
         }
         set
         {
            SetValue(Table.ColumnDataSetSetupNamespace,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the FormsViewManagerCodeFilePath Column.
      /// </summary>
      /// <value>Value for the FormsViewManagerCodeFilePath Column.</value>
      [PublicAPI]
      public string FormsViewManagerCodeFilePath
      {
         get
         {
            return GetValue(Table.ColumnFormsViewManagerCodeFilePath);
         }
         set
         {
            SetValue(Table.ColumnFormsViewManagerCodeFilePath,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the FormsViewManagerNamespace Column.
      /// </summary>
      /// <value>Value for the FormsViewManagerNamespace Column.</value>
      [PublicAPI]
      public string FormsViewManagerNamespace
      {
         get
         {
            return GetValue(Table.ColumnFormsViewManagerNamespace);
         }
         set
         {
            SetValue(Table.ColumnFormsViewManagerNamespace,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the PocoCodeFilePath Column.
      /// </summary>
      /// <value>Value for the PocoCodeFilePath Column.</value>
      [PublicAPI]
      public string PocoCodeFilePath
      {
         get
         {
            return GetValue(Table.ColumnPocoCodeFilePath);
         }
         set
         {
            SetValue(Table.ColumnPocoCodeFilePath,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the PocoNamespace Column.
      /// </summary>
      /// <value>Value for the PocoNamespace Column.</value>
      [PublicAPI]
      public string PocoNamespace
      {
         get
         {
            return GetValue(Table.ColumnPocoNamespace);
         }
         set
         {
            SetValue(Table.ColumnPocoNamespace,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the DataSetBaseClassName Column.
      /// </summary>
      /// <value>Value for the DataSetBaseClassName Column.</value>
      [PublicAPI]
      public string DataSetBaseClassName
      {
         get
         {
            return GetValue(Table.ColumnDataSetBaseClassName);
         }
         set
         {
            SetValue(Table.ColumnDataSetBaseClassName,value);
         }
      }

      /// <summary>
      /// Gets the value for the DataSetBaseClassCsCode Column.
      /// </summary>
      /// <value>Value for the DataSetBaseClassCsCode Column.</value>
      [PublicAPI]
      public string DataSetBaseClassCsCode
      {
         get
         {
            return GetValue(Table.ColumnDataSetBaseClassCsCode);
         }
      }

      /// <summary>
      /// Gets or sets the value for the TableBaseClassName Column.
      /// </summary>
      /// <value>Value for the TableBaseClassName Column.</value>
      [PublicAPI]
      public string TableBaseClassName
      {
         get
         {
            return GetValue(Table.ColumnTableBaseClassName);
         }
         set
         {
            SetValue(Table.ColumnTableBaseClassName,value);
         }
      }

      /// <summary>
      /// Gets the value for the TableBaseClassCsCode Column.
      /// </summary>
      /// <value>Value for the TableBaseClassCsCode Column.</value>
      [PublicAPI]
      public string TableBaseClassCsCode
      {
         get
         {
            return GetValue(Table.ColumnTableBaseClassCsCode);
         }
      }

      /// <summary>
      /// Gets or sets the value for the RowBaseClassName Column.
      /// </summary>
      /// <value>Value for the RowBaseClassName Column.</value>
      [PublicAPI]
      public string RowBaseClassName
      {
         get
         {
            return GetValue(Table.ColumnRowBaseClassName);
         }
         set
         {
            SetValue(Table.ColumnRowBaseClassName,value);
         }
      }

      /// <summary>
      /// Gets the value for the RowBaseClassCsCode Column.
      /// </summary>
      /// <value>Value for the RowBaseClassCsCode Column.</value>
      [PublicAPI]
      public string RowBaseClassCsCode
      {
         get
         {
            return GetValue(Table.ColumnRowBaseClassCsCode);
         }
      }

      /// <summary>
      /// Gets or sets the value for the ValidateCsClassNames Column.
      /// </summary>
      /// <value>Value for the ValidateCsClassNames Column.</value>
      [PublicAPI]
      public bool ValidateCsClassNames
      {
         get
         {
            return GetValue(Table.ColumnValidateCsClassNames);
         }
         set
         {
            SetValue(Table.ColumnValidateCsClassNames,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the ValidateVbClassNames Column.
      /// </summary>
      /// <value>Value for the ValidateVbClassNames Column.</value>
      [PublicAPI]
      public bool ValidateVbClassNames
      {
         get
         {
            return GetValue(Table.ColumnValidateVbClassNames);
         }
         set
         {
            SetValue(Table.ColumnValidateVbClassNames,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the WpfViewManagerNamespace Column.
      /// </summary>
      /// <value>Value for the WpfViewManagerNamespace Column.</value>
      [PublicAPI]
      public string WpfViewManagerNamespace
      {
         get
         {
            return GetValue(Table.ColumnWpfViewManagerNamespace);
         }
         set
         {
            SetValue(Table.ColumnWpfViewManagerNamespace,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the FormsRowViewBaseClassName Column.
      /// </summary>
      /// <value>Value for the FormsRowViewBaseClassName Column.</value>
      [PublicAPI]
      public string FormsRowViewBaseClassName
      {
         get
         {
            return GetValue(Table.ColumnFormsRowViewBaseClassName);
         }
         set
         {
            SetValue(Table.ColumnFormsRowViewBaseClassName,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the FormsTableViewBaseClassName Column.
      /// </summary>
      /// <value>Value for the FormsTableViewBaseClassName Column.</value>
      [PublicAPI]
      public string FormsTableViewBaseClassName
      {
         get
         {
            return GetValue(Table.ColumnFormsTableViewBaseClassName);
         }
         set
         {
            SetValue(Table.ColumnFormsTableViewBaseClassName,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the FormsViewManagerBaseClassName Column.
      /// </summary>
      /// <value>Value for the FormsViewManagerBaseClassName Column.</value>
      [PublicAPI]
      public string FormsViewManagerBaseClassName
      {
         get
         {
            return GetValue(Table.ColumnFormsViewManagerBaseClassName);
         }
         set
         {
            SetValue(Table.ColumnFormsViewManagerBaseClassName,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the WpfViewManagerCodeFilePath Column.
      /// </summary>
      /// <value>Value for the WpfViewManagerCodeFilePath Column.</value>
      [PublicAPI]
      public string WpfViewManagerCodeFilePath
      {
         get
         {
            return GetValue(Table.ColumnWpfViewManagerCodeFilePath);
         }
         set
         {
            SetValue(Table.ColumnWpfViewManagerCodeFilePath,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the WpfViewManagerBaseClassName Column.
      /// </summary>
      /// <value>Value for the WpfViewManagerBaseClassName Column.</value>
      [PublicAPI]
      public string WpfViewManagerBaseClassName
      {
         get
         {
            return GetValue(Table.ColumnWpfViewManagerBaseClassName);
         }
         set
         {
            SetValue(Table.ColumnWpfViewManagerBaseClassName,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the WpfRowViewBaseClassName Column.
      /// </summary>
      /// <value>Value for the WpfRowViewBaseClassName Column.</value>
      [PublicAPI]
      public string WpfRowViewBaseClassName
      {
         get
         {
            return GetValue(Table.ColumnWpfRowViewBaseClassName);
         }
         set
         {
            SetValue(Table.ColumnWpfRowViewBaseClassName,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the WpfTableViewBaseClassName Column.
      /// </summary>
      /// <value>Value for the WpfTableViewBaseClassName Column.</value>
      [PublicAPI]
      public string WpfTableViewBaseClassName
      {
         get
         {
            return GetValue(Table.ColumnWpfTableViewBaseClassName);
         }
         set
         {
            SetValue(Table.ColumnWpfTableViewBaseClassName,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the GeneratePoco Column.
      /// </summary>
      /// <value>Value for the GeneratePoco Column.</value>
      [PublicAPI]
      public bool GeneratePoco
      {
         get
         {
            return GetValue(Table.ColumnGeneratePoco);
         }
         set
         {
            SetValue(Table.ColumnGeneratePoco,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the CheckPocoIsSerializable Column.
      /// </summary>
      /// <value>Value for the CheckPocoIsSerializable Column.</value>
      [PublicAPI]
      public bool CheckPocoIsSerializable
      {
         get
         {
            return GetValue(Table.ColumnCheckPocoIsSerializable);
         }
         set
         {
            SetValue(Table.ColumnCheckPocoIsSerializable,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the GenerateDataSetSetupComments Column.
      /// </summary>
      /// <value>Value for the GenerateDataSetSetupComments Column.</value>
      [PublicAPI]
      public bool GenerateDataSetSetupComments
      {
         get
         {
            return GetValue(Table.ColumnGenerateDataSetSetupComments);
         }
         set
         {
            SetValue(Table.ColumnGenerateDataSetSetupComments,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the GenerateTypedDataSet Column.
      /// </summary>
      /// <value>Value for the GenerateTypedDataSet Column.</value>
      [PublicAPI]
      public bool GenerateTypedDataSet
      {
         get
         {
            return GetValue(Table.ColumnGenerateTypedDataSet);
         }
         set
         {
            SetValue(Table.ColumnGenerateTypedDataSet,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the GenerateTypedDataSetCtor Column.
      /// </summary>
      /// <value>Value for the GenerateTypedDataSetCtor Column.</value>
      [PublicAPI]
      public bool GenerateTypedDataSetCtor
      {
         get
         {
            return GetValue(Table.ColumnGenerateTypedDataSetCtor);
         }
         set
         {
            SetValue(Table.ColumnGenerateTypedDataSetCtor,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the GenerateTypedDataSetComments Column.
      /// </summary>
      /// <value>Value for the GenerateTypedDataSetComments Column.</value>
      [PublicAPI]
      public bool GenerateTypedDataSetComments
      {
         get
         {
            return GetValue(Table.ColumnGenerateTypedDataSetComments);
         }
         set
         {
            SetValue(Table.ColumnGenerateTypedDataSetComments,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the GenerateFormsViewManager Column.
      /// </summary>
      /// <value>Value for the GenerateFormsViewManager Column.</value>
      [PublicAPI]
      public bool GenerateFormsViewManager
      {
         get
         {
            return GetValue(Table.ColumnGenerateFormsViewManager);
         }
         set
         {
            SetValue(Table.ColumnGenerateFormsViewManager,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the GenerateWpfViewManager Column.
      /// </summary>
      /// <value>Value for the GenerateWpfViewManager Column.</value>
      [PublicAPI]
      public bool GenerateWpfViewManager
      {
         get
         {
            return GetValue(Table.ColumnGenerateWpfViewManager);
         }
         set
         {
            SetValue(Table.ColumnGenerateWpfViewManager,value);
         }
      }

      /// <summary>
      /// Gets the value for the GenerateAnyViewManager Column.
      /// </summary>
      /// <value>Value for the GenerateAnyViewManager Column.</value>
      [PublicAPI]
      public bool GenerateAnyViewManager
      {
         get
         {
            return GetValue(Table.ColumnGenerateAnyViewManager);
         }
      }

      /// <summary>
      /// Gets or sets the value for the GenerateFormsViewManagerComments Column.
      /// </summary>
      /// <value>Value for the GenerateFormsViewManagerComments Column.</value>
      [PublicAPI]
      public bool GenerateFormsViewManagerComments
      {
         get
         {
            return GetValue(Table.ColumnGenerateFormsViewManagerComments);
         }
         set
         {
            SetValue(Table.ColumnGenerateFormsViewManagerComments,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the GenerateWpfViewManagerComments Column.
      /// </summary>
      /// <value>Value for the GenerateWpfViewManagerComments Column.</value>
      [PublicAPI]
      public bool GenerateWpfViewManagerComments
      {
         get
         {
            return GetValue(Table.ColumnGenerateWpfViewManagerComments);
         }
         set
         {
            SetValue(Table.ColumnGenerateWpfViewManagerComments,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the ObjectModelCollectionClassNameFormat Column.
      /// </summary>
      /// <value>Value for the ObjectModelCollectionClassNameFormat Column.</value>
      [PublicAPI]
      public string ObjectModelCollectionClassNameFormat
      {
         get
         {
            return GetValue(Table.ColumnObjectModelCollectionClassNameFormat);
         }
         set
         {
            SetValue(Table.ColumnObjectModelCollectionClassNameFormat,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the ObjectModelItemClassNameFormat Column.
      /// </summary>
      /// <value>Value for the ObjectModelItemClassNameFormat Column.</value>
      [PublicAPI]
      public string ObjectModelItemClassNameFormat
      {
         get
         {
            return GetValue(Table.ColumnObjectModelItemClassNameFormat);
         }
         set
         {
            SetValue(Table.ColumnObjectModelItemClassNameFormat,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the ObjectModelCollectionPropertyNameFormat Column.
      /// </summary>
      /// <value>Value for the ObjectModelCollectionPropertyNameFormat Column.</value>
      [PublicAPI]
      public string ObjectModelCollectionPropertyNameFormat
      {
         get
         {
            return GetValue(Table.ColumnObjectModelCollectionPropertyNameFormat);
         }
         set
         {
            SetValue(Table.ColumnObjectModelCollectionPropertyNameFormat,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the ViewModelCollectionClassNameFormat Column.
      /// </summary>
      /// <value>Value for the ViewModelCollectionClassNameFormat Column.</value>
      [PublicAPI]
      public string ViewModelCollectionClassNameFormat
      {
         get
         {
            return GetValue(Table.ColumnViewModelCollectionClassNameFormat);
         }
         set
         {
            SetValue(Table.ColumnViewModelCollectionClassNameFormat,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the ColumnPropertyNameFormat Column.
      /// </summary>
      /// <value>Value for the ColumnPropertyNameFormat Column.</value>
      [PublicAPI]
      public string ColumnPropertyNameFormat
      {
         get
         {
            return GetValue(Table.ColumnColumnPropertyNameFormat);
         }
         set
         {
            SetValue(Table.ColumnColumnPropertyNameFormat,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the ViewModelItemClassNameFormat Column.
      /// </summary>
      /// <value>Value for the ViewModelItemClassNameFormat Column.</value>
      [PublicAPI]
      public string ViewModelItemClassNameFormat
      {
         get
         {
            return GetValue(Table.ColumnViewModelItemClassNameFormat);
         }
         set
         {
            SetValue(Table.ColumnViewModelItemClassNameFormat,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the ViewModelCollectionPropertyNameFormat Column.
      /// </summary>
      /// <value>Value for the ViewModelCollectionPropertyNameFormat Column.</value>
      [PublicAPI]
      public string ViewModelCollectionPropertyNameFormat
      {
         get
         {
            return GetValue(Table.ColumnViewModelCollectionPropertyNameFormat);
         }
         set
         {
            SetValue(Table.ColumnViewModelCollectionPropertyNameFormat,value);
         }
      }

      /// <summary>
      /// Gets the value for the ViewModelNameFormatsEnabled Column.
      /// </summary>
      /// <value>Value for the ViewModelNameFormatsEnabled Column.</value>
      [PublicAPI]
      public bool ViewModelNameFormatsEnabled
      {
         get
         {
            return GetValue(Table.ColumnViewModelNameFormatsEnabled);
         }
      }

      /// <summary>
      /// Gets or sets the value for the GetChildRowsMethodNameFormat Column.
      /// </summary>
      /// <value>Value for the GetChildRowsMethodNameFormat Column.</value>
      [PublicAPI]
      public string GetChildRowsMethodNameFormat
      {
         get
         {
            return GetValue(Table.ColumnGetChildRowsMethodNameFormat);
         }
         set
         {
            SetValue(Table.ColumnGetChildRowsMethodNameFormat,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the AddChildRowsMethodNameFormat Column.
      /// </summary>
      /// <value>Value for the AddChildRowsMethodNameFormat Column.</value>
      [PublicAPI]
      public string AddChildRowsMethodNameFormat
      {
         get
         {
            return GetValue(Table.ColumnAddChildRowsMethodNameFormat);
         }
         set
         {
            SetValue(Table.ColumnAddChildRowsMethodNameFormat,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the ParentRowPropertyNameFormat Column.
      /// </summary>
      /// <value>Value for the ParentRowPropertyNameFormat Column.</value>
      [PublicAPI]
      public string ParentRowPropertyNameFormat
      {
         get
         {
            return GetValue(Table.ColumnParentRowPropertyNameFormat);
         }
         set
         {
            SetValue(Table.ColumnParentRowPropertyNameFormat,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the DataSetClassName Column.
      /// </summary>
      /// <value>Value for the DataSetClassName Column.</value>
      [PublicAPI]
      public string DataSetClassName
      {
         get
         {
            return GetValue(Table.ColumnDataSetClassName);
         }
         set
         {
            SetValue(Table.ColumnDataSetClassName,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the DataSetSetupClassName Column.
      /// </summary>
      /// <value>Value for the DataSetSetupClassName Column.</value>
      [PublicAPI]
      public string DataSetSetupClassName
      {
         get
         {
            return GetValue(Table.ColumnDataSetSetupClassName);
         }
         set
         {
            SetValue(Table.ColumnDataSetSetupClassName,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the ViewManagerClassName Column.
      /// </summary>
      /// <value>Value for the ViewManagerClassName Column.</value>
      [PublicAPI]
      public string ViewManagerClassName
      {
         get
         {
            return GetValue(Table.ColumnViewManagerClassName);
         }
         set
         {
            SetValue(Table.ColumnViewManagerClassName,value);
         }
      }

      /// <summary>
      /// Gets the value for the ModelStructure Column.
      /// </summary>
      /// <value>Value for the ModelStructure Column.</value>
      [PublicAPI]
      public ModelStructure ModelStructure
      {
         get
         {
            return GetValue(Table.ColumnModelStructure);
         }
      }

      /// <summary>
      /// Gets the value for the TableCount Column.
      /// </summary>
      /// <value>Value for the TableCount Column.</value>
      [PublicAPI]
      public int TableCount
      {
         get
         {
            return GetValue(Table.ColumnTableCount);
         }
      }

      /// <summary>
      /// Gets or sets the value for the RelationPropertyNameFormat Column.
      /// </summary>
      /// <value>Value for the RelationPropertyNameFormat Column.</value>
      [PublicAPI]
      public string RelationPropertyNameFormat
      {
         get
         {
            return GetValue(Table.ColumnRelationPropertyNameFormat);
         }
         set
         {
            SetValue(Table.ColumnRelationPropertyNameFormat,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the Summary Column.
      /// </summary>
      /// <value>Value for the Summary Column.</value>
      [PublicAPI]
      public string Summary
      {
         get
         {
            return GetValue(Table.ColumnSummary);
         }
         set
         {
            SetValue(Table.ColumnSummary,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the CoreProject Column.
      /// </summary>
      /// <value>Value for the CoreProject Column.</value>
      [PublicAPI]
      public string CoreProject
      {
         get
         {
            return GetValue(Table.ColumnCoreProject);
         }
         set
         {
            SetValue(Table.ColumnCoreProject,value);
         }
      }

      /// <summary>
      /// Gets the value for the CoreProjectFullName Column.
      /// </summary>
      /// <value>Value for the CoreProjectFullName Column.</value>
      [PublicAPI]
      public string CoreProjectFullName
      {
         get
         {
            return GetValue(Table.ColumnCoreProjectFullName);
         }
      }

      /// <summary>
      /// Gets or sets the value for the Namespaces Column.
      /// </summary>
      /// <value>Value for the Namespaces Column.</value>
      [PublicAPI]
      public string[] Namespaces
      {
         get
         {
            // The array is handed to and from the column as the library returns it. Callers should
            // not assume they own a separate copy.
            return GetValue(Table.ColumnNamespaces);
         }
         set
         {
            SetValue(Table.ColumnNamespaces,value);
         }
      }

      /// <summary>
      /// Gets the value for the CoreContext Column.
      /// </summary>
      /// <value>Value for the CoreContext Column.</value>
      [PublicAPI]
      public Core.Types.BcfProject CoreContext
      {
         get
         {
            return GetValue(Table.ColumnCoreContext);
         }
      }

      /// <summary>
      /// Gets or sets the value for the DataSetTypesSameAsCore Column.
      /// </summary>
      /// <value>Value for the DataSetTypesSameAsCore Column.</value>
      [PublicAPI]
      public bool DataSetTypesSameAsCore
      {
         get
         {
            return GetValue(Table.ColumnDataSetTypesSameAsCore);
         }
         set
         {
            SetValue(Table.ColumnDataSetTypesSameAsCore,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the DataSetProject Column.
      /// </summary>
      /// <value>Value for the DataSetProject Column.</value>
      [PublicAPI]
      public string DataSetProject
      {
         get
         {
            return GetValue(Table.ColumnDataSetProject);
         }
         set
         {
            SetValue(Table.ColumnDataSetProject,value);
         }
      }

      /// <summary>
      /// Gets the value for the DataSetProjectFullName Column.
      /// </summary>
      /// <value>Value for the DataSetProjectFullName Column.</value>
      [PublicAPI]
      public string DataSetProjectFullName
      {
         get
         {
            return GetValue(Table.ColumnDataSetProjectFullName);
         }
      }

      /// <summary>
      /// Gets the value for the DataSetContext Column.
      /// </summary>
      /// <value>Value for the DataSetContext Column.</value>
      [PublicAPI]
      public Core.Types.BcfProject DataSetContext
      {
         get
         {
            return GetValue(Table.ColumnDataSetContext);
         }
      }

      /// <summary>
      /// Gets or sets the value for the FormsTypesSameAsDataSet Column.
      /// </summary>
      /// <value>Value for the FormsTypesSameAsDataSet Column.</value>
      [PublicAPI]
      public bool FormsTypesSameAsDataSet
      {
         get
         {
            return GetValue(Table.ColumnFormsTypesSameAsDataSet);
         }
         set
         {
            SetValue(Table.ColumnFormsTypesSameAsDataSet,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the FormsProject Column.
      /// </summary>
      /// <value>Value for the FormsProject Column.</value>
      [PublicAPI]
      public string FormsProject
      {
         get
         {
            return GetValue(Table.ColumnFormsProject);
         }
         set
         {
            SetValue(Table.ColumnFormsProject,value);
         }
      }

      /// <summary>
      /// Gets the value for the FormsProjectFullName Column.
      /// </summary>
      /// <value>Value for the FormsProjectFullName Column.</value>
      [PublicAPI]
      public string FormsProjectFullName
      {
         get
         {
            return GetValue(Table.ColumnFormsProjectFullName);
         }
      }

      /// <summary>
      /// Gets the value for the FormsContext Column.
      /// </summary>
      /// <value>Value for the FormsContext Column.</value>
      [PublicAPI]
      public Core.Types.BcfProject FormsContext
      {
         get
         {
            return GetValue(Table.ColumnFormsContext);
         }
      }

      /// <summary>
      /// Gets or sets the value for the WpfTypesSameAsDataSet Column.
      /// </summary>
      /// <value>Value for the WpfTypesSameAsDataSet Column.</value>
      [PublicAPI]
      public bool WpfTypesSameAsDataSet
      {
         get
         {
            return GetValue(Table.ColumnWpfTypesSameAsDataSet);
         }
         set
         {
            SetValue(Table.ColumnWpfTypesSameAsDataSet,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the WpfProject Column.
      /// </summary>
      /// <value>Value for the WpfProject Column.</value>
      [PublicAPI]
      public string WpfProject
      {
         get
         {
            return GetValue(Table.ColumnWpfProject);
         }
         set
         {
            SetValue(Table.ColumnWpfProject,value);
         }
      }

      /// <summary>
      /// Gets the value for the WpfProjectFullName Column.
      /// </summary>
      /// <value>Value for the WpfProjectFullName Column.</value>
      [PublicAPI]
      public string WpfProjectFullName
      {
         get
         {
            return GetValue(Table.ColumnWpfProjectFullName);
         }
      }

      /// <summary>
      /// Gets the value for the WpfContext Column.
      /// </summary>
      /// <value>Value for the WpfContext Column.</value>
      [PublicAPI]
      public Core.Types.BcfProject WpfContext
      {
         get
         {
            return GetValue(Table.ColumnWpfContext);
         }
      }

      /// <summary>
      /// Gets or sets the value for the ParentRowViewPropertyNameFormat Column.
      /// </summary>
      /// <value>Value for the ParentRowViewPropertyNameFormat Column.</value>
      [PublicAPI]
      public string ParentRowViewPropertyNameFormat
      {
         get
         {
            return GetValue(Table.ColumnParentRowViewPropertyNameFormat);
         }
         set
         {
            SetValue(Table.ColumnParentRowViewPropertyNameFormat,value);
         }
      }

      /// <summary>
      /// Gets or sets the value for the ChildViewPropertyNameFormat Column.
      /// </summary>
      /// <value>Value for the ChildViewPropertyNameFormat Column.</value>
      [PublicAPI]
      public string ChildViewPropertyNameFormat
      {
         get
         {
            return GetValue(Table.ColumnChildViewPropertyNameFormat);
         }
         set
         {
            SetValue(Table.ColumnChildViewPropertyNameFormat,value);
         }
      }

      /// <summary>
      /// Gets the value for the FormsTableViewBaseClassCsCode Column.
      /// </summary>
      /// <value>Value for the FormsTableViewBaseClassCsCode Column.</value>
      [PublicAPI]
      public string FormsTableViewBaseClassCsCode
      {
         get
         {
            return GetValue(Table.ColumnFormsTableViewBaseClassCsCode);
         }
      }

      /// <summary>
      /// Gets the value for the FormsRowViewBaseClassCsCode Column.
      /// </summary>
      /// <value>Value for the FormsRowViewBaseClassCsCode Column.</value>
      [PublicAPI]
      public string FormsRowViewBaseClassCsCode
      {
         get
         {
            return GetValue(Table.ColumnFormsRowViewBaseClassCsCode);
         }
      }

      /// <summary>
      /// Gets the value for the WpfTableViewBaseClassCsCode Column.
      /// </summary>
      /// <value>Value for the WpfTableViewBaseClassCsCode Column.</value>
      [PublicAPI]
      public string WpfTableViewBaseClassCsCode
      {
         get
         {
            return GetValue(Table.ColumnWpfTableViewBaseClassCsCode);
         }
      }

      /// <summary>
      /// Gets the value for the WpfRowViewBaseClassCsCode Column.
      /// </summary>
      /// <value>Value for the WpfRowViewBaseClassCsCode Column.</value>
      [PublicAPI]
      public string WpfRowViewBaseClassCsCode
      {
         get
         {
            return GetValue(Table.ColumnWpfRowViewBaseClassCsCode);
         }
      }

      /// <summary>
      /// Gets or sets the value for the SupportUndoPersistence Column.
      /// </summary>
      /// <value>Value for the SupportUndoPersistence Column.</value>
      [PublicAPI]
      public bool SupportUndoPersistence
      {
         get
         {
            return GetValue(Table.ColumnSupportUndoPersistence);
         }
         set
         {
            SetValue(Table.ColumnSupportUndoPersistence,value);
         }
      }

      /// <summary>
      /// Gets the value for the Workspace Column.
      /// </summary>
      /// <value>Value for the Workspace Column.</value>
      [PublicAPI]
      public BcfEditor.Core.Types.BcfWorkspace Workspace
      {
         get
         {
            return GetValue(Table.ColumnWorkspace);
         }
      }

      /// <summary>
      /// Gets the value for the FaultMessageBaseType Column.
      /// </summary>
      /// <value>Value for the FaultMessageBaseType Column.</value>
      [PublicAPI]
      public BcfEditor.Core.Types.BcfType FaultMessageBaseType
      {
         get
         {
            return GetValue(Table.ColumnFaultMessageBaseType);
         }
      }

      /// <summary>
      /// Gets or sets the value for the FaultMessageBaseTypeCode Column.
      /// </summary>
      /// <value>Value for the FaultMessageBaseTypeCode Column.</value>
      [PublicAPI]
      public string FaultMessageBaseTypeCode
      {
         get
         {
            return GetValue(Table.ColumnFaultMessageBaseTypeCode);
         }
         set
         {
            SetValue(Table.ColumnFaultMessageBaseTypeCode,value);
         }
      }

      /// <summary>
      /// Gets the value for the ColumnOptionsExt Column.
      /// </summary>
      /// <value>Value for the ColumnOptionsExt Column.</value>
      [PublicAPI]
      public BcfEditor.Core.CodeGenerators.CustomOptions ColumnOptionsExt
      {
         get
         {
            return GetValue(Table.ColumnColumnOptionsExt);
         }
      }

      /// <summary>
      /// Gets the value for the TableOptionsExt Column.
      /// </summary>
      /// <value>Value for the TableOptionsExt Column.</value>
      [PublicAPI]
      public BcfEditor.Core.CodeGenerators.CustomOptions TableOptionsExt
      {
         get
         {
            return GetValue(Table.ColumnTableOptionsExt);
         }
      }

      /// <summary>
      /// Gets or sets the value for the DtoNameSuffix Column.
      /// </summary>
      /// <value>Value for the DtoNameSuffix Column.</value>
      [PublicAPI]
      public string DtoNameSuffix
      {
         get
         {
            return GetValue(Table.ColumnDtoNameSuffix);
         }
         set
         {
            SetValue(Table.ColumnDtoNameSuffix,value);
         }
      }

      /// <summary>
      /// Gets the value for the RuleOptionsExt Column.
      /// </summary>
      /// <value>Value for the RuleOptionsExt Column.</value>
      [PublicAPI]
      public BcfEditor.Core.CodeGenerators.CustomOptions RuleOptionsExt
      {
         get
         {
            return GetValue(Table.ColumnRuleOptionsExt);
         }
      }

      /// <summary>
      /// Gets the value for the RelationOptionsExt Column.
      /// </summary>
      /// <value>Value for the RelationOptionsExt Column.</value>
      [PublicAPI]
      public BcfEditor.Core.CodeGenerators.CustomOptions RelationOptionsExt
      {
         get
         {
            return GetValue(Table.ColumnRelationOptionsExt);
         }
      }

      /// <summary>
      /// Gets or sets the value for the RulePropertyNameFormat Column.
      /// </summary>
      /// <value>Value for the RulePropertyNameFormat Column.</value>
      [PublicAPI]
      public string RulePropertyNameFormat
      {
         get
         {
            return GetValue(Table.ColumnRulePropertyNameFormat);
         }
         set
         {
            SetValue(Table.ColumnRulePropertyNameFormat,value);
         }
      }

      #endregion

      #region Relation Accessors

      /// <summary>
      /// Gets the child rows of the TableRow associated with this row.
      /// </summary>
      /// <remarks>
      /// <para>All the rows in <see cref="Table"/> where the DataSetId Column value equals the DataSetId Column value in this <see cref="DataSetRow"/>.</para>
      /// <para> Foreign key constraint <see cref="MelbeBex.BusinessModel.BcfForeignKey{DataSetRow, TableRow}">TablePerDataSetFK</see> in the <see cref="MelbeBex.BusinessModel.BcfRelation{DataSetRow, TableRow}">TablesInDataSetRelation</see> relation defines the semantics of this relationship.</para>
      /// </remarks>
      /// <value>Child rows of the TableRow associated with this row.</value>
      [PublicAPI]
      public BcfChildRelationCell<TableRow> TableRows
      {
         get
         {
            // The rows come from the TablesInDataSetRelation of the owning data set, matched on
            // this row's DataSetId. If this row's DataSetId changes, the set of child rows
            // returned changes with it.
            return (BcfChildRelationCell<TableRow>)GetChildRows((Table.DataSet.TablesInDataSetRelation));
         }
      }

      /// <summary>
      /// Gets the child rows of the RelationRow associated with this row.
      /// </summary>
      /// <remarks>
      /// <para>All the rows in <see cref="Table"/> where the DataSetId Column value equals the DataSetId Column value in this <see cref="DataSetRow"/>.</para>
      /// <para> Foreign key constraint <see cref="MelbeBex.BusinessModel.BcfForeignKey{DataSetRow, RelationRow}">RelationPerDataSetFK</see> in the <see cref="MelbeBex.BusinessModel.BcfRelation{DataSetRow, RelationRow}">RelationsInDataSetRelation</see> relation defines the semantics of this relationship.</para>
      /// </remarks>
      /// <value>Child rows of the RelationRow associated with this row.</value>
      [PublicAPI]
      public BcfChildRelationCell<RelationRow> RelationRows
      {
         get
         {
            // The rows are matched on DataSetId through RelationsInDataSetRelation of the owning
            // data set.
            return (BcfChildRelationCell<RelationRow>)GetChildRows((Table.DataSet.RelationsInDataSetRelation));
         }
      }

      /// <summary>
      /// Gets the child rows of the ColumnOptionsPropertyRow associated with this row.
      /// </summary>
      /// <remarks>
      /// <para>All the rows in <see cref="Table"/> where the DataSetId Column value equals the DataSetId Column value in this <see cref="DataSetRow"/>.</para>
      /// <para> Foreign key constraint <see cref="MelbeBex.BusinessModel.BcfForeignKey{DataSetRow, ColumnOptionsPropertyRow}">ColumnOptionsPropertyPerDataSetFK</see> in the <see cref="MelbeBex.BusinessModel.BcfRelation{DataSetRow, ColumnOptionsPropertyRow}">ColumnOptionsPropertyInDataSetRelation</see> relation defines the semantics of this relationship.</para>
      /// </remarks>
      /// <value>Child rows of the ColumnOptionsPropertyRow associated with this row.</value>
      [PublicAPI]
      public BcfChildRelationCell<ColumnOptionsPropertyRow> ColumnOptionsPropertyRows
      {
         get
         {
            // The rows are matched on DataSetId through ColumnOptionsPropertyInDataSetRelation.
            return (BcfChildRelationCell<ColumnOptionsPropertyRow>)GetChildRows((Table.DataSet.ColumnOptionsPropertyInDataSetRelation));
         }
      }

      /// <summary>
      /// Gets the child rows of the TypeInfoRow associated with this row.
      /// </summary>
      /// <remarks>
      /// <para>All the rows in <see cref="Table"/> where the DataSetId Column value equals the DataSetId Column value in this <see cref="DataSetRow"/>.</para>
      /// <para> Foreign key constraint <see cref="MelbeBex.BusinessModel.BcfForeignKey{DataSetRow, TypeInfoRow}">TypeInfoPerDataSetFK</see> in the <see cref="MelbeBex.BusinessModel.BcfRelation{DataSetRow, TypeInfoRow}">TypeInfoInDataSetRelation</see> relation defines the semantics of this relationship.</para>
      /// </remarks>
      /// <value>Child rows of the TypeInfoRow associated with this row.</value>
      [PublicAPI]
      public BcfChildRelationCell<TypeInfoRow> TypeInfoRows
      {
         get
         {
            // The rows are matched on DataSetId through TypeInfoInDataSetRelation.
            return (BcfChildRelationCell<TypeInfoRow>)GetChildRows((Table.DataSet.TypeInfoInDataSetRelation));
         }
      }

      /// <summary>
      /// Gets the child rows of the TableOptionsPropertyRow associated with this row.
      /// </summary>
      /// <remarks>
      /// <para>All the rows in <see cref="Table"/> where the DataSetId Column value equals the DataSetId Column value in this <see cref="DataSetRow"/>.</para>
      /// <para> Foreign key constraint <see cref="MelbeBex.BusinessModel.BcfForeignKey{DataSetRow, TableOptionsPropertyRow}">TableOptionsPropertyPerDataSetFK</see> in the <see cref="MelbeBex.BusinessModel.BcfRelation{DataSetRow, TableOptionsPropertyRow}">TableOptionsPropertyInDataSetRelation</see> relation defines the semantics of this relationship.</para>
      /// </remarks>
      /// <value>Child rows of the TableOptionsPropertyRow associated with this row.</value>
      [PublicAPI]
      public BcfChildRelationCell<TableOptionsPropertyRow> TableOptionsPropertyRows
      {
         get
         {
            // The rows are matched on DataSetId through TableOptionsPropertyInDataSetRelation.
            return (BcfChildRelationCell<TableOptionsPropertyRow>)GetChildRows((Table.DataSet.TableOptionsPropertyInDataSetRelation));
         }
      }

      /// <summary>
      /// Gets the child rows of the RuleOptionsPropertyRow associated with this row.
      /// </summary>
      /// <remarks>
      /// <para>All the rows in <see cref="Table"/> where the DataSetId Column value equals the DataSetId Column value in this <see cref="DataSetRow"/>.</para>
      /// <para> Foreign key constraint <see cref="MelbeBex.BusinessModel.BcfForeignKey{DataSetRow, RuleOptionsPropertyRow}">RuleOptionsPropertyPerDataSetFK</see> in the <see cref="MelbeBex.BusinessModel.BcfRelation{DataSetRow, RuleOptionsPropertyRow}">RuleOptionsPropertyInDataSetRelation</see> relation defines the semantics of this relationship.</para>
      /// </remarks>
      /// <value>Child rows of the RuleOptionsPropertyRow associated with this row.</value>
      [PublicAPI]
      public BcfChildRelationCell<RuleOptionsPropertyRow> RuleOptionsPropertyRows
      {
         get
         {
            // The rows are matched on DataSetId through RuleOptionsPropertyInDataSetRelation.
            return (BcfChildRelationCell<RuleOptionsPropertyRow>)GetChildRows((Table.DataSet.RuleOptionsPropertyInDataSetRelation));
         }
      }

      /// <summary>
      /// Gets the child rows of the RelationOptionsPropertyRow associated with this row.
      /// </summary>
      /// <remarks>
      /// <para>All the rows in <see cref="Table"/> where the DataSetId Column value equals the DataSetId Column value in this <see cref="DataSetRow"/>.</para>
      /// <para> Foreign key constraint <see cref="MelbeBex.BusinessModel.BcfForeignKey{DataSetRow, RelationOptionsPropertyRow}">RelationOptionsPropertyPerDataSetFK</see> in the <see cref="MelbeBex.BusinessModel.BcfRelation{DataSetRow, RelationOptionsPropertyRow}">RelationOptionsPropertyInDataSetRelation</see> relation defines the semantics of this relationship.</para>
      /// </remarks>
      /// <value>Child rows of the RelationOptionsPropertyRow associated with this row.</value>
      [PublicAPI]
      public BcfChildRelationCell<RelationOptionsPropertyRow> RelationOptionsPropertyRows
      {
         get
         {
            // The rows are matched on DataSetId through RelationOptionsPropertyInDataSetRelation.
            return (BcfChildRelationCell<RelationOptionsPropertyRow>)GetChildRows((Table.DataSet.RelationOptionsPropertyInDataSetRelation));
         }
      }

      #endregion

      #region Utility Methods

      /// <summary>
      /// Implements BCF business rules related to updating rows in DataSetTable using an <see cref="Pocos.IDataSetPoco"/>.
      /// </summary>
      /// <param name="source"></param>
      /// <returns>An updated row</returns>
      [PublicAPI]
      public  DataSetRow UpdateRow(Pocos.IDataSetPoco source)
      {
         
         // The null check comes before any write, so a null source leaves every column of this row
         // unchanged.
         if( source == null )
         {
             throw new ArgumentNullException("source");
         }
         
         DataSetTable table = this.Table;

         // DataSetId is written here even though the DataSetId property has no setter. UpdateRow
         // is the only member shown that changes the key, and the child rows in the relation
         // accessors are matched on it.
         SetValue(table.ColumnDataSetId,source.DataSetId);
         // Each column is written in its own SetValue call. If one call throws, the columns
         // written before it keep their new values, because nothing in this method undoes them.
         SetValue(table.ColumnName,source.Name);
         SetValue(table.ColumnDataSetCodeFilePath,source.DataSetCodeFilePath);
         SetValue(table.ColumnDataSetNamespace,source.DataSetNamespace);
         SetValue(table.ColumnDataSetSetupCodeFilePath,source.DataSetSetupCodeFilePath);
         SetValue(table.ColumnDataSetSetupNamespace,source.DataSetSetupNamespace);
         SetValue(table.ColumnFormsViewManagerCodeFilePath,source.FormsViewManagerCodeFilePath);
         SetValue(table.ColumnFormsViewManagerNamespace,source.FormsViewManagerNamespace);
         SetValue(table.ColumnPocoCodeFilePath,source.PocoCodeFilePath);
         SetValue(table.ColumnPocoNamespace,source.PocoNamespace);
         SetValue(table.ColumnDataSetBaseClassName,source.DataSetBaseClassName);
         SetValue(table.ColumnTableBaseClassName,source.TableBaseClassName);
         SetValue(table.ColumnRowBaseClassName,source.RowBaseClassName);
         SetValue(table.ColumnValidateCsClassNames,source.ValidateCsClassNames);
         SetValue(table.ColumnValidateVbClassNames,source.ValidateVbClassNames);
         SetValue(table.ColumnWpfViewManagerNamespace,source.WpfViewManagerNamespace);
         SetValue(table.ColumnFormsRowViewBaseClassName,source.FormsRowViewBaseClassName);
         SetValue(table.ColumnFormsTableViewBaseClassName,source.FormsTableViewBaseClassName);
         SetValue(table.ColumnFormsViewManagerBaseClassName,source.FormsViewManagerBaseClassName);
         SetValue(table.ColumnWpfViewManagerCodeFilePath,source.WpfViewManagerCodeFilePath);
         SetValue(table.ColumnWpfViewManagerBaseClassName,source.WpfViewManagerBaseClassName);
         SetValue(table.ColumnWpfRowViewBaseClassName,source.WpfRowViewBaseClassName);
         SetValue(table.ColumnWpfTableViewBaseClassName,source.WpfTableViewBaseClassName);
         SetValue(table.ColumnGeneratePoco,source.GeneratePoco);
         SetValue(table.ColumnCheckPocoIsSerializable,source.CheckPocoIsSerializable);
         SetValue(table.ColumnGenerateDataSetSetupComments,source.GenerateDataSetSetupComments);
         SetValue(table.ColumnGenerateTypedDataSet,source.GenerateTypedDataSet);
         SetValue(table.ColumnGenerateTypedDataSetCtor,source.GenerateTypedDataSetCtor);
         SetValue(table.ColumnGenerateTypedDataSetComments,source.GenerateTypedDataSetComments);
         SetValue(table.ColumnGenerateFormsViewManager,source.GenerateFormsViewManager);
         SetValue(table.ColumnGenerateWpfViewManager,source.GenerateWpfViewManager);
         SetValue(table.ColumnGenerateFormsViewManagerComments,source.GenerateFormsViewManagerComments);
         SetValue(table.ColumnGenerateWpfViewManagerComments,source.GenerateWpfViewManagerComments);
         SetValue(table.ColumnObjectModelCollectionClassNameFormat,source.ObjectModelCollectionClassNameFormat);
         SetValue(table.ColumnObjectModelItemClassNameFormat,source.ObjectModelItemClassNameFormat);
         SetValue(table.ColumnObjectModelCollectionPropertyNameFormat,source.ObjectModelCollectionPropertyNameFormat);
         SetValue(table.ColumnViewModelCollectionClassNameFormat,source.ViewModelCollectionClassNameFormat);
         SetValue(table.ColumnColumnPropertyNameFormat,source.ColumnPropertyNameFormat);
         SetValue(table.ColumnViewModelItemClassNameFormat,source.ViewModelItemClassNameFormat);
         SetValue(table.ColumnViewModelCollectionPropertyNameFormat,source.ViewModelCollectionPropertyNameFormat);
         SetValue(table.ColumnGetChildRowsMethodNameFormat,source.GetChildRowsMethodNameFormat);
         SetValue(table.ColumnAddChildRowsMethodNameFormat,source.AddChildRowsMethodNameFormat);
         SetValue(table.ColumnParentRowPropertyNameFormat,source.ParentRowPropertyNameFormat);
         SetValue(table.ColumnDataSetClassName,source.DataSetClassName);
         SetValue(table.ColumnDataSetSetupClassName,source.DataSetSetupClassName);
         SetValue(table.ColumnViewManagerClassName,source.ViewManagerClassName);
         SetValue(table.ColumnRelationPropertyNameFormat,source.RelationPropertyNameFormat);
         SetValue(table.ColumnSummary,source.Summary);
         SetValue(table.ColumnCoreProject,source.CoreProject);
         // Namespaces is passed as the source's array reference. Whether the column keeps that
         // same instance is up to SetValue.
         SetValue(table.ColumnNamespaces,source.Namespaces);
         SetValue(table.ColumnDataSetTypesSameAsCore,source.DataSetTypesSameAsCore);
         SetValue(table.ColumnDataSetProject,source.DataSetProject);
         SetValue(table.ColumnFormsTypesSameAsDataSet,source.FormsTypesSameAsDataSet);
         SetValue(table.ColumnFormsProject,source.FormsProject);
         SetValue(table.ColumnWpfTypesSameAsDataSet,source.WpfTypesSameAsDataSet);
         SetValue(table.ColumnWpfProject,source.WpfProject);
         SetValue(table.ColumnParentRowViewPropertyNameFormat,source.ParentRowViewPropertyNameFormat);
         SetValue(table.ColumnChildViewPropertyNameFormat,source.ChildViewPropertyNameFormat);
         SetValue(table.ColumnSupportUndoPersistence,source.SupportUndoPersistence);
         SetValue(table.ColumnFaultMessageBaseTypeCode,source.FaultMessageBaseTypeCode);
         SetValue(table.ColumnDtoNameSuffix,source.DtoNameSuffix);
         // Only columns with a public setter, plus DataSetId, are copied from the poco. The
         // read-only columns are never written here: the CsCode texts, GenerateAnyViewManager,
         // ViewModelNameFormatsEnabled, ModelStructure, TableCount, the FullName and Context
         // columns, Workspace, FaultMessageBaseType and the OptionsExt columns.
         SetValue(table.ColumnRulePropertyNameFormat,source.RulePropertyNameFormat);

         // Returns this row, not a new one, so calls can be chained.
         return this;
      }

      /// <summary>
      /// Creates a new <see cref="Pocos.IDataSetPoco"/> and copies field values in this row to it.
      /// </summary>
      /// <typeparam name="TPoco"></typeparam>
      /// <returns>An updated poco</returns>
      [PublicAPI]
      public  TPoco ToPoco<TPoco>() where TPoco : Pocos.IDataSetPoco, new()
      {
         // The new() constraint makes TPoco need a public parameterless constructor. Every field
         // it ends up with comes from UpdatePoco.
         TPoco poco = new TPoco();
         UpdatePoco(poco);
         return poco;
      }

      /// <summary>
      /// Copies field values from this row to a <see cref="Pocos.IDataSetPoco"/>.
      /// </summary>
      /// <param name="target"></param>
      /// <returns>An updated row</returns>
      [PublicAPI]
      public  DataSetRow UpdatePoco(Pocos.IDataSetPoco target)
      {
         // The null check comes before any read, so a null target throws before anything is
         // copied.
         if( target == null )
         {
             throw new ArgumentNullException("target");
         }

         DataSetTable table = this.Table;

         // The column set matches UpdateRow exactly, so a row-to-poco-to-row round trip keeps
         // every column that UpdateRow writes. Read-only columns do not reach the poco.
         target.DataSetId = GetValue(table.ColumnDataSetId);
         target.Name = GetValue(table.ColumnName);
         target.DataSetCodeFilePath = GetValue(table.ColumnDataSetCodeFilePath);
         target.DataSetNamespace = GetValue(table.ColumnDataSetNamespace);
         target.DataSetSetupCodeFilePath = GetValue(table.ColumnDataSetSetupCodeFilePath);
         target.DataSetSetupNamespace = GetValue(table.ColumnDataSetSetupNamespace);
         target.FormsViewManagerCodeFilePath = GetValue(table.ColumnFormsViewManagerCodeFilePath);
         target.FormsViewManagerNamespace = GetValue(table.ColumnFormsViewManagerNamespace);
         target.PocoCodeFilePath = GetValue(table.ColumnPocoCodeFilePath);
         target.PocoNamespace = GetValue(table.ColumnPocoNamespace);
         target.DataSetBaseClassName = GetValue(table.ColumnDataSetBaseClassName);
         target.TableBaseClassName = GetValue(table.ColumnTableBaseClassName);
         target.RowBaseClassName = GetValue(table.ColumnRowBaseClassName);
         target.ValidateCsClassNames = GetValue(table.ColumnValidateCsClassNames);
         target.ValidateVbClassNames = GetValue(table.ColumnValidateVbClassNames);
         target.WpfViewManagerNamespace = GetValue(table.ColumnWpfViewManagerNamespace);
         target.FormsRowViewBaseClassName = GetValue(table.ColumnFormsRowViewBaseClassName);
         target.FormsTableViewBaseClassName = GetValue(table.ColumnFormsTableViewBaseClassName);
         target.FormsViewManagerBaseClassName = GetValue(table.ColumnFormsViewManagerBaseClassName);
         target.WpfViewManagerCodeFilePath = GetValue(table.ColumnWpfViewManagerCodeFilePath);
         target.WpfViewManagerBaseClassName = GetValue(table.ColumnWpfViewManagerBaseClassName);
         target.WpfRowViewBaseClassName = GetValue(table.ColumnWpfRowViewBaseClassName);
         target.WpfTableViewBaseClassName = GetValue(table.ColumnWpfTableViewBaseClassName);
         target.GeneratePoco = GetValue(table.ColumnGeneratePoco);
         target.CheckPocoIsSerializable = GetValue(table.ColumnCheckPocoIsSerializable);
         target.GenerateDataSetSetupComments = GetValue(table.ColumnGenerateDataSetSetupComments);
         target.GenerateTypedDataSet = GetValue(table.ColumnGenerateTypedDataSet);
         target.GenerateTypedDataSetCtor = GetValue(table.ColumnGenerateTypedDataSetCtor);
         target.GenerateTypedDataSetComments = GetValue(table.ColumnGenerateTypedDataSetComments);
         target.GenerateFormsViewManager = GetValue(table.ColumnGenerateFormsViewManager);
         target.GenerateWpfViewManager = GetValue(table.ColumnGenerateWpfViewManager);
         target.GenerateFormsViewManagerComments = GetValue(table.ColumnGenerateFormsViewManagerComments);
         target.GenerateWpfViewManagerComments = GetValue(table.ColumnGenerateWpfViewManagerComments);
         target.ObjectModelCollectionClassNameFormat = GetValue(table.ColumnObjectModelCollectionClassNameFormat);
         target.ObjectModelItemClassNameFormat = GetValue(table.ColumnObjectModelItemClassNameFormat);
         target.ObjectModelCollectionPropertyNameFormat = GetValue(table.ColumnObjectModelCollectionPropertyNameFormat);
         target.ViewModelCollectionClassNameFormat = GetValue(table.ColumnViewModelCollectionClassNameFormat);
         target.ColumnPropertyNameFormat = GetValue(table.ColumnColumnPropertyNameFormat);
         target.ViewModelItemClassNameFormat = GetValue(table.ColumnViewModelItemClassNameFormat);
         target.ViewModelCollectionPropertyNameFormat = GetValue(table.ColumnViewModelCollectionPropertyNameFormat);
         target.GetChildRowsMethodNameFormat = GetValue(table.ColumnGetChildRowsMethodNameFormat);
         target.AddChildRowsMethodNameFormat = GetValue(table.ColumnAddChildRowsMethodNameFormat);
         target.ParentRowPropertyNameFormat = GetValue(table.ColumnParentRowPropertyNameFormat);
         target.DataSetClassName = GetValue(table.ColumnDataSetClassName);
         target.DataSetSetupClassName = GetValue(table.ColumnDataSetSetupClassName);
         target.ViewManagerClassName = GetValue(table.ColumnViewManagerClassName);
         target.RelationPropertyNameFormat = GetValue(table.ColumnRelationPropertyNameFormat);
         target.Summary = GetValue(table.ColumnSummary);
         target.CoreProject = GetValue(table.ColumnCoreProject);
         // The poco receives whatever array GetValue returns for Namespaces.
         target.Namespaces = GetValue(table.ColumnNamespaces);
         target.DataSetTypesSameAsCore = GetValue(table.ColumnDataSetTypesSameAsCore);
         target.DataSetProject = GetValue(table.ColumnDataSetProject);
         target.FormsTypesSameAsDataSet = GetValue(table.ColumnFormsTypesSameAsDataSet);
         target.FormsProject = GetValue(table.ColumnFormsProject);
         target.WpfTypesSameAsDataSet = GetValue(table.ColumnWpfTypesSameAsDataSet);
         target.WpfProject = GetValue(table.ColumnWpfProject);
         target.ParentRowViewPropertyNameFormat = GetValue(table.ColumnParentRowViewPropertyNameFormat);
         target.ChildViewPropertyNameFormat = GetValue(table.ColumnChildViewPropertyNameFormat);
         target.SupportUndoPersistence = GetValue(table.ColumnSupportUndoPersistence);
         target.FaultMessageBaseTypeCode = GetValue(table.ColumnFaultMessageBaseTypeCode);
         target.DtoNameSuffix = GetValue(table.ColumnDtoNameSuffix);
         target.RulePropertyNameFormat = GetValue(table.ColumnRulePropertyNameFormat);

         // Returns this row rather than the target, so ToPoco keeps its own reference to the poco
         // it created.
         return this;
      }

      #endregion
   }
}
