/*
 * Defines the fault message type the rules return. It extends BcfFaultMessage with three
 * category flags, code generation, reliability and performance, which are fixed at construction,
 * plus a settable Fatal flag.
 */
using MelbeBex.BusinessModel;
using System;

namespace BcfEditor.Core
{
  public class ProjectFaultMessage : BcfFaultMessage
  {
    private readonly bool codeGenerationField;

    private readonly bool reliabilityField;

    private readonly bool performanceField;

    /// <summary>
    /// This overload also passes a cell predicate to the base message. Both overloads take the
    /// flags in the same order, so (false, true, false) marks a reliability-only message.
    /// </summary>
    public ProjectFaultMessage(Func<BcfCell, bool> tagFilter, bool codeGeneration, bool reliability, bool performance, string messageOrFormatString, params object[] formatParameters)
      : base(tagFilter, messageOrFormatString, formatParameters)
    {
      this.codeGenerationField = codeGeneration;
      this.reliabilityField = reliability;
      this.performanceField = performance;
    }

    public ProjectFaultMessage(bool codeGeneration, bool reliability, bool performance, string message, params object[] formatParameters)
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

    public static ProjectFaultMessage Mandatory()
    {
      return new ProjectFaultMessage(true, false, false, "mandatory");
    }

    public static ProjectFaultMessage NotUnique()
    {
      return new ProjectFaultMessage(true, false, false, "not unique");
    }

    /// <summary>
    /// The name repeats among the members of the generated class named.
    /// </summary>
    public static ProjectFaultMessage NotUniqueMember(string className)
    {
      return new ProjectFaultMessage(true, false, false, "not unique in class {0}", className);
    }
  }
}
