/*
 * Checks that every mandatory property declared on Type appears among the assigned PropertyNames.
 * If any is missing, it reports a reliability message worded with SubjectName.
 */
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;
using System;
using System.Collections.Generic;

namespace BcfEditor.Core.Validators
{
  public sealed class MandatoryPropertiesAssignedValidator : BcfValidatorBase
  {
    [BcfMandatory]
    public CompiledType Type { get; set; }

    [BcfMandatory]
    public string[] PropertyNames { get; set; }

    [BcfMandatory]
    public string SubjectName { get; set; }

    [BcfProperty]
    public object Tag1 { get; set; }

    [BcfProperty]
    public object Tag2 { get; set; }

    public override BcfValidatorMessage Validate()
    {
      if (!Type.IsValid())
        return null;
      // A null PropertyNames counts as an empty set, so any mandatory name then produces the
      // message.
      var currentPropertyNames = new HashSet<string>(PropertyNames ?? new string[] { });
      // Exceptions thrown while reading names from the type are swallowed, so a failing lookup
      // yields null.
      try
      {
        var mandatoryPropertyNames = new HashSet<string>(Type.GetBcfPropertyNames(true, false));
        // Example: mandatory {A, B} against assigned {A, C} is not a subset and produces the
        // message; extra assigned names never matter.
        if (!mandatoryPropertyNames.IsSubsetOf(currentPropertyNames))
          return new ProjectValidatorMessage(false, true, false, $"mandatory {SubjectName} not assigned");
      }
      catch (Exception)
      {
      }

      return null;
    }
  }
}
