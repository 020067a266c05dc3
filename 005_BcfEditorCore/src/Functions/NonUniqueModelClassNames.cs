/*
 * Collects class names that occur more than once across two parallel name arrays and two extra
 * names, skipping rows flagged in Omit. Null means there are no duplicates; otherwise the set
 * holds each repeated name once.
 */
using System.Collections.Generic;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
  sealed class NonUniqueModelClassNames : BcfFunctionBase<HashSet<string>>
  {
    [BcfMandatory(PreviousResult = true)]
    public HashSet<string> SelfReference { get; set; }

    [BcfMandatory]
    public string[] ClassNames1 { get; set; }

    [BcfMandatory]
    public string[] ClassNames2 { get; set; }

    [BcfMandatory]
    public bool[] Omit { get; set; }

    [BcfMandatory]
    public string Additional1 { get; set; }

    [BcfProperty]
    public string Additional2 { get; set; }

    public override HashSet<string> Compute()
    {
      var nonUniqueClassNames = new HashSet<string>();
      // seenBefore holds every name met so far, so a failed Add marks a repeat.
      var seenBefore = new HashSet<string>();
      if (ClassNames1 != null)
      {
        for (int i = 0; i < ClassNames1.Length; i++)
        {
          // Omit and ClassNames2 are indexed by the same i, so both must be at least as long as
          // ClassNames1. Null names are skipped.
          if (!Omit[i])
          {
            var item = ClassNames1[i];
            // Example: ClassNames1 {"A","B"} and ClassNames2 {"AList","A"} with no omissions. Row
            // one adds A and AList; row two adds B, then repeats A, so the result is {A}.
            if (item != null && !seenBefore.Add(item)) nonUniqueClassNames.Add(item);
            item = ClassNames2[i];
            if (item != null && !seenBefore.Add(item)) nonUniqueClassNames.Add(item);
          }
        }
      }
      if (Additional1 != null && !seenBefore.Add(Additional1)) nonUniqueClassNames.Add(Additional1);
      if (Additional2 != null && !seenBefore.Add(Additional2)) nonUniqueClassNames.Add(Additional2);
      if (nonUniqueClassNames.Count == 0) return null;

      // SelfReference is the previous result. When the contents match, that same instance is
      // returned again, so the result object stays the same while the duplicates do not change.
      if (SelfReference == null) return nonUniqueClassNames;
      if (nonUniqueClassNames.SetEquals(SelfReference)) return SelfReference;
      return nonUniqueClassNames;
    }
  }
}
