/*
 * Method attribute with an optional parameter name; the parameterless constructor leaves
 * ParameterName null, and it can't change after construction.
 */
using System;
using System.Diagnostics.CodeAnalysis;


namespace JetBrains.Annotations {

  [AttributeUsage (AttributeTargets.Method)]
  [ExcludeFromCodeCoverage]
  internal sealed class NotifyPropertyChangedInvocatorAttribute : Attribute {
    public NotifyPropertyChangedInvocatorAttribute () { }
    public NotifyPropertyChangedInvocatorAttribute (String parameterName) {
      ParameterName = parameterName;
    }
    public String ParameterName {
      get;
      private set;
    }
  }
}
