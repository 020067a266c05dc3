/*
 * Warns, under both reliability and performance, when a relation's column id is in the precomputed
 * set of non-unique column ids.
 */
using MelbeBex.BusinessModel;
using System;
using System.Collections.Generic;

namespace BcfEditor.Core.Validators
{
  internal sealed class RelationColumnUniqueValidator : BcfValidatorBase
  {
    [BcfMandatory]
    public string RelationColumnName { get; set; }

    [BcfMandatory]
    public Guid? RelationColumnId { get; set; }

    [BcfMandatory]
    public HashSet<Guid?> NonUniqueColumnIds { get; set; }

    public override BcfValidatorMessage Validate()
    {
      // A null set or a missing id skips the check. The set holds nullable Guids, so Contains
      // compares the Guid? value directly.
      if (NonUniqueColumnIds == null || !this.RelationColumnId.HasValue)
        return null;

      if (NonUniqueColumnIds.Contains(RelationColumnId))
        return new ProjectValidatorMessage(false, true, true, "key column should be unique in a relation");

      return null;
    }
  }
}
