/*
 * Defines the message type the validators return. It extends BcfValidatorMessage with three
 * category flags, code generation, reliability and performance, which are fixed at construction,
 * plus a settable Fatal flag.
 */
using MelbeBex.BusinessModel;
using System;

namespace BcfEditor.Core.Validators
{
  public class ProjectValidatorMessage : BcfValidatorMessage
  {
    private readonly bool codeGenerationField;

    private readonly bool reliabilityField;

    private readonly bool performanceField;

    /// <summary>
    /// This overload also passes a cell predicate to the base message. Both overloads take the
    /// flags in the same order, so (false, true, false) marks a reliability-only message.
    /// </summary>
    public ProjectValidatorMessage(Func<BcfCell, bool> tagFilter, bool codeGeneration, bool reliability, bool performance, string messageOrFormatString, params object[] formatParameters)
      : base(tagFilter, messageOrFormatString, formatParameters)
    {
      this.codeGenerationField = codeGeneration;
      this.reliabilityField = reliability;
      this.performanceField = performance;
    }

    public ProjectValidatorMessage(bool codeGeneration, bool reliability, bool performance, string message, params object[] formatParameters)
      : base(message, formatParameters)
    {
      this.codeGenerationField = codeGeneration;
      this.reliabilityField = reliability;
      this.performanceField = performance;
    }

    public bool CodeGeneration => this.codeGenerationField;

    public bool Reliability => this.reliabilityField;

    public bool Performance => this.performanceField;

    public bool Fatal { get; set; }
  }
}
