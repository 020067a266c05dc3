/*
 * Declares internal attribute classes with no behavior, which this assembly's code places on
 * fields, parameters, methods and delegates to mark nullness and call contracts; because they are
 * internal, they are visible only inside this assembly.
 */
using System;

// ReSharper disable InconsistentNaming

// ReSharper disable once CheckNamespace
namespace JetBrains.Annotations
{
#pragma warning disable 1591
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.Delegate)]
    internal sealed class CanBeNullAttribute : Attribute { }
    /// <summary>
    /// Used throughout this assembly, for example on the enumerators' array fields and the
    /// list-comparison delegates.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.Delegate)]
    internal sealed class NotNullAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Method)]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    internal sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
        public NotifyPropertyChangedInvocatorAttribute() { }
        /// <summary>
        /// The parameterless constructor leaves ParameterName null.
        /// </summary>
        public NotifyPropertyChangedInvocatorAttribute(string parameterName) => ParameterName = parameterName;
        public string ParameterName { get; private set; }
    }
    [AttributeUsage(AttributeTargets.Method)]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    internal sealed class MustUseReturnValueAttribute : Attribute
    {
        public MustUseReturnValueAttribute() { }
        /// <summary>
        /// The parameterless constructor leaves Justification null, which is why the property is
        /// marked CanBeNull.
        /// </summary>
        public MustUseReturnValueAttribute([NotNull] string justification) => Justification = justification;
        [CanBeNull] public string Justification { get; private set; }
    }
    /// <summary>
    /// AllowMultiple lets one method carry several contracts.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    internal sealed class ContractAnnotationAttribute : Attribute
    {
        /// <summary>
        /// Chains to the two-argument constructor with forceFullStates false, so Contract is always
        /// set in one place.
        /// </summary>
        public ContractAnnotationAttribute([NotNull] string contract) : this(contract, false) { }
        public ContractAnnotationAttribute([NotNull] string contract, bool forceFullStates)
        {
            Contract = contract;
            ForceFullStates = forceFullStates;
        }
        /// <summary>
        /// Both properties have private setters and are assigned only by the constructor.
        /// </summary>
        [NotNull] public string Contract { get; private set; }
        public bool ForceFullStates { get; private set; }
    }
}
