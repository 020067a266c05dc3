/*
 * Method attribute, repeatable on one method, that carries a contract string and a full-states
 * flag; both are fixed at construction, and the one-argument constructor sets the flag to false.
 */
using System;
using System.Diagnostics.CodeAnalysis;


namespace JetBrains.Annotations {

  [AttributeUsage (AttributeTargets.Method, AllowMultiple=true)]
  [ExcludeFromCodeCoverage]
  internal sealed class ContractAnnotationAttribute : Attribute {
    public ContractAnnotationAttribute ([NotNull] String contract) : this (contract, false) { }
    public ContractAnnotationAttribute ([NotNull] String contract, Boolean forceFullStates) {
      Contract = contract;
      ForceFullStates = forceFullStates;
    }

    [NotNull]
    public String Contract {
      get;
      private set;
    }
    public Boolean ForceFullStates {
      get;
      private set;
    }
  }
}
