using System;
using System.Diagnostics.CodeAnalysis;


namespace JetBrains.Annotations {

  /// <summary>
  /// Indicates that the return value of method invocation must be used.
  /// </summary>
  [AttributeUsage (AttributeTargets.Method)]
  [ExcludeFromCodeCoverage]
  internal sealed class MustUseReturnValueAttribute : Attribute {
    /// <summary>
    /// Plain form, used when no reason needs recording for why the result must be consumed.
    /// </summary>
    public MustUseReturnValueAttribute () { }
    public MustUseReturnValueAttribute ([NotNull] String justification) {
      Justification = justification;
    }
    /// <summary>
    /// Gets the justification.
    /// </summary>
    /// <value>The justification.</value>
    [CanBeNull]
    public String Justification {
      // Set only through the constructor; stays null when the parameterless constructor was used.
      get;
      private set;
    }
  }
}
