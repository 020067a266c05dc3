/*
 * Describes the "NsImport" data set layout for the base setup class: one "Namespaces" table
 * holding a string Name column and two bool columns, Imported and Known. The constructor passes
 * itself to a static initializer, so every new instance gets the same layout.
 */
using System.Collections.Generic;
using MelbeBex.BusinessModel.Design;

namespace BcfEditor.Views.NamespaceImportHelper
{
    /// <summary>
    /// Setup of the namespace import data set.
    /// </summary>
    public class NsImportDataSetSetup :
        MelbeBex.BusinessModel.Design.BcfDataSetSetup
    {
 // ========================================================================
 #region Construction

  private const string DATA_SET_NAME = "NsImport";

  /// <summary>
  /// The view factory in NsImportViewManager registers its views under the same literal
  /// "Namespaces" and column names, so renames here must be matched there.
  /// </summary>
  private const string NAMESPACES_TABLE_NAME = "Namespaces";
  private const string NAME_COLUMN_NAME = "Name";

  private const string IMPORTED_COLUMN_NAME = "Imported";

  private const string KNOWN_COLUMN_NAME = "Known";

 /// <summary>
 /// Initializes a new instance of this type.
 /// </summary>
 public NsImportDataSetSetup()
 {
  InitSetup(this);
 }

 #endregion

 // ========================================================================
 #region Setup

    /// <summary>
    /// Sets up the tables.
    /// </summary>
 private static void InitSetup(NsImportDataSetSetup dss)
 {
  dss.Name = DATA_SET_NAME;
  // Assigns a fresh list, replacing any tables the base class already held.
  dss.Tables = new List<BcfTableSetup>
  {
   new BcfTableSetup<NsImportTableOptions>
   {
    Name = NAMESPACES_TABLE_NAME,
    Columns = new List<BcfColumnSetup>
    {
     new BcfReferenceTypeColumnSetup<string, NsImportColumnOptions>
     {
      // Rows start with an empty name rather than null.
      Name = NAME_COLUMN_NAME,
      DefaultValue = string.Empty
     },
     new BcfNotNullableValueTypeColumnSetup<bool, NsImportColumnOptions>
     {
      Name = IMPORTED_COLUMN_NAME,
      DefaultValue = false
     },
     new BcfNotNullableValueTypeColumnSetup<bool, NsImportColumnOptions>
     {
      Name = KNOWN_COLUMN_NAME,
      DefaultValue = false
     }
    }
   }
  };
 }

    #endregion
  }
}
