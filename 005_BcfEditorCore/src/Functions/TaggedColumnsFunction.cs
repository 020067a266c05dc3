/*
 * Builds a readable list of tagged columns for one table. Each tagged id is looked up in the
 * linked column arrays, and names from other tables get their table prefix.
 */
using System;
using System.Collections.Generic;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
  sealed class TaggedColumnsFunction : BcfFunctionBase<string>
  {
    [BcfMandatory]
    public Guid[] AllLinkedColumnIds { get; set; }
    
    [BcfMandatory]
    public string[] AllLinkedColumnNames { get; set; }
    
    [BcfMandatory]
    public string[] AllLinkedTableNames { get; set; }

    [BcfMandatory]
    public string TableName { get; set; }
    
    [BcfMandatory]
    public bool[] Tagged { get; set; }
    
    [BcfMandatory]
    public Guid?[] TaggedColumnIds { get; set; }

    public override string Compute()
    {
      if (TaggedColumnIds == null) return null;
      var list = new List<string>();
      // Tagged is indexed alongside TaggedColumnIds. Rows without an id are skipped, and with no
      // tagged rows the result is an empty string.
      for (int i = 0; i < TaggedColumnIds.Length; i++)
      {
        if (!Tagged[i] || !TaggedColumnIds[i].HasValue) continue;
        var name = Translate(TaggedColumnIds[i].Value);
        if (name != null) list.Add(name);
      }
      return string.Join("; ", list);
    }

    private string Translate(Guid columnId)
    {
      // The three AllLinked arrays are parallel, so one index gives both the table name and the
      // column name for the id.
      var index = Array.IndexOf(AllLinkedColumnIds, columnId);
      if (index < 0) return null;
      var tableName = AllLinkedTableNames[index];
      var columnName = AllLinkedColumnNames[index];
      // Example: in table Order, Amount stays "Amount" while Id in Customer becomes "Customer.Id",
      // and the two are joined as "Amount; Customer.Id".
      if (tableName == TableName) return columnName;
      return tableName + "." + columnName;
    }

  }
}
