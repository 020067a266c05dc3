/*
 * Checks that every column id listed on a relation belongs to the table at that relation end.
 * Otherwise it reports a code-generation and reliability message.
 */
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel;
using System;
using System.Linq;

namespace BcfEditor.Core.Validators
{
  internal sealed class RelationColumnValidator : BcfValidatorBase
  {
    [BcfMandatory]
    public Guid? RelationEndTableId { get; set; }

    [BcfProperty]
    public Guid?[] RelationColumnIds { get; set; }

    [BcfProperty]
    public object Tag1 { get; set; }

    [BcfProperty]
    public object Tag2 { get; set; }

    public override BcfValidatorMessage Validate()
    {
      if (!RelationEndTableId.HasValue || RelationColumnIds == null)
        return null;

      if (RelationColumnIds.Length == 0)
        return null;

      // Null column ids are dropped, so only assigned ids are compared.
      var relationColumnIds = RelationColumnIds
        .Where(c => c.HasValue)
        .Select(c => c.Value);

      // CurrentRow must be a RelationRow. The end table is looked up with First, which throws if
      // no table in the data set has that id.
      var tablesColumn = ((RelationRow)CurrentRow).RelationsInDataSetRow.GetTablesInDataSetRows()
        .First(t => t.TableId == this.RelationEndTableId.Value)
        .GetColumnsInTableRows();

      // Example: ids {A, B} against table columns {A, C}: B is absent, so the message is returned.
      var missing = relationColumnIds.Any(cid => !tablesColumn.Select(c => c.ColumnId).Contains(cid));
      if (missing)
        return new ProjectValidatorMessage(true, true, false, "table column mismatch");

      return null;
    }
  }
}
