/*
 * Marks duplicate default value definitions when more than one source defines a default for the
 * same column.
 */
using System.Linq;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
  sealed class DefaultValueDefinitionCountValidator : BcfValidatorBase
  {
    [BcfMandatory(Tagging = BcfParameterTagging.Mandatory)]
    public string DefaultValue { get; set; }

    [BcfMandatory(Tagging = BcfParameterTagging.Optional)]
    public int? DefaultValueCount { get; set; }

    [BcfProperty(Tagging = BcfParameterTagging.Mandatory)]
    public string[] BehaviorNames { get; set; }

    [BcfProperty(Tagging = BcfParameterTagging.Optional)]
    public bool[] BehaviorIsDefaultValueDefinition { get; set; }

    public override BcfValidatorMessage Validate()
    {
      // Fewer than two definitions cannot clash.
      if (DefaultValueCount.GetValueOrDefault() < 2) return null;

      // Pairs each flag with the behavior name at the same index, so BehaviorNames must be at
      // least as long as the flag array; only flagged behaviors are kept.
      var behaviorDefs = BehaviorIsDefaultValueDefinition.Select((b, i) => new { IsDef = b, Name = BehaviorNames[i] }).Where(b => b.IsDef);
      // The message applies to cells holding the same string instance as DefaultValue or as a
      // flagged behavior name; the comparison is by reference, not by text.
      return new ProjectValidatorMessage(cell => ReferenceEquals(cell.Value, DefaultValue) ||
                                                               behaviorDefs.Any(t => ReferenceEquals(t.Name, cell.Value)), true, false, false, "Duplicate value definition");
    }
  }
}
