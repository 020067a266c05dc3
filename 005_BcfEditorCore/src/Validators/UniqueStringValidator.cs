/*
 * Flags a value that is found in the precomputed set of non-unique strings with a code-generation
 * message.
 */
using MelbeBex.BusinessModel;
using System.Collections.Generic;

namespace BcfEditor.Core.Validators
{
  internal sealed class UniqueStringValidator : BcfValidatorBase
  {
    [BcfMandatory]
    public string Value { get; set; }

    [BcfMandatory]
    public HashSet<string> NotUniqueSortedList { get; set; }

    [BcfProperty]
    public object Tag1 { get; set; }

    [BcfProperty]
    public object Tag2 { get; set; }

    public override BcfValidatorMessage Validate()
    {
      // The null-conditional yields null for a missing set, and comparing to true treats that as
      // no problem.
      if (NotUniqueSortedList?.Contains(Value) == true)
        return new ProjectValidatorMessage(true, false, false, "not unique");

      return null;
    }
  }
}
