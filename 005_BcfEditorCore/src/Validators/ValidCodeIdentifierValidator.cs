/*
 * Validates a possibly dotted name by checking only its last segment. It first tests the segment
 * as a language-independent identifier, then, when IsClassName is set, against the C# and Visual
 * Basic rules of the CodeDOM providers as each flag requests.
 */
using MelbeBex.BusinessModel;
using Microsoft.CSharp;
using Microsoft.VisualBasic;
using System;
using System.CodeDom.Compiler;

namespace BcfEditor.Core.Validators
{
  internal sealed class ValidCodeIdentifierValidator : BcfValidatorBase
  {
    /// <summary>
    /// One provider per language is shared by all instances.
    /// </summary>
    private static CSharpCodeProvider csProviderField = new CSharpCodeProvider();
    private static VBCodeProvider vbProviderField = new VBCodeProvider();

    [BcfMandatory]
    public string Value { get; set; }

    [BcfProperty]
    public bool IgnoreIfStartsWithDot { get; set; }

    [BcfProperty]
    public bool IsClassName { get; set; }

    [BcfProperty]
    public bool ValidateCsClassName { get; set; }

    [BcfProperty]
    public bool ValidateVbClassName { get; set; }

    public override BcfValidatorMessage Validate()
    {
      // Null or empty values pass without any check.
      if (string.IsNullOrEmpty(this.Value))
        return null;

      // don't validate aliases
      if (IgnoreIfStartsWithDot && Value.StartsWith("."))
        return null;

      var lastIndexOfDot = Value.LastIndexOf(".", StringComparison.InvariantCulture);
      var className = Value;
      if (lastIndexOfDot != -1)
      {
        // Example: 'Acme.Models.Order' checks 'Order'. A trailing dot, as in 'Acme.', leaves an
        // empty segment, which fails the next check. A value without a dot is checked whole.
        className = lastIndexOfDot < Value.Length - 1 ? Value.Substring(lastIndexOfDot + 1) : string.Empty;
      }

      // This check applies to every value, not only to class names.
      if (!CodeGenerator.IsValidLanguageIndependentIdentifier(className))
        return new ProjectValidatorMessage(false, true, false, "invalid language independent identifier");

      if (IsClassName)
      {
        // The C# check runs before the Visual Basic one, so a name invalid in both reports only
        // the C# message.
        if (this.ValidateCsClassName && !csProviderField.IsValidIdentifier(className))
          return new ProjectValidatorMessage(false, true, false, "invalid identifier (c#)");

        if (ValidateVbClassName && !vbProviderField.IsValidIdentifier(className))
          return new ProjectValidatorMessage(false, true, false, "invalid identifier (vb)");
      }

      return null;
    }
  }
}
