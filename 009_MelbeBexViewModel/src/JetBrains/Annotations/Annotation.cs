using System;
using System.Diagnostics.CodeAnalysis;

namespace JetBrains.Annotations
{
[AttributeUsage(
    AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.Delegate)]
internal sealed class CanBeNullAttribute : Attribute
{
}

[AttributeUsage(
    AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.Delegate)]
internal sealed class NotNullAttribute : Attribute
{
}

/// <summary>
/// Indicates that the marked method is an event invoker and therefore the type of the sender parameter can be inferred.
/// <para>Example of event invoker definition:</para>
/// <code><![CDATA[
/// [NotifyPropertyChangedInvocator]
/// protected virtual void OnPropertyChanged([InvokerParameterName] string propertyName = null)
/// ]]></code>
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
[ExcludeFromCodeCoverage]
internal sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
{
    public NotifyPropertyChangedInvocatorAttribute()
    {
    }

    public NotifyPropertyChangedInvocatorAttribute([CanBeNull] string parameterName)
    {
        // Optional parameter name for invokers that take the property name by another parameter;
        // null when the parameterless constructor is used.
        ParameterName = parameterName;
    }

    [CanBeNull]
    public string ParameterName { get; private set; }
}

/// <summary>
/// Indicates that the return value of method invocation must be used.
/// </summary>
/// 
/// <example><para>Methods decorated with this attribute (in contrast to pure methods) might change state,
/// but make no sense without using their return value.</para>
/// <para>Similarly to <see cref="System.Diagnostics.Contracts.PureAttribute"/>, this attribute
/// will help to detect usages of the method when the return value is not used.</para>
/// </example>
[AttributeUsage(AttributeTargets.Method)]
[ExcludeFromCodeCoverage]
internal sealed class MustUseReturnValueAttribute : Attribute
{
    public MustUseReturnValueAttribute()
    {
    }

    /// <summary>
    /// The justification is kept only as text on the attribute; nothing here reads or checks it.
    /// </summary>
    public MustUseReturnValueAttribute([NotNull] string justification)
    {
        Justification = justification;
    }

    /// <summary>
    /// Null when the parameterless constructor was used, even though the other constructor requires
    /// a non-null justification.
    /// </summary>
    [CanBeNull]
    public string Justification { get; private set; }
}

/// <summary>
/// Describes dependency between method input and output.
/// </summary>
/// 
/// <syntax>
/// <p>Function Definition Table syntax:</p>
/// <list>
///   <item>FDT      ::= FDTRow [;FDTRow]*</item>
///   <item>FDTRow   ::= Input =&gt; Output | Output &lt;= Input</item>
///   <item>Input    ::= ParameterName: Value [, Input]*</item>
///   <item>Output   ::= [ParameterName: Value]* {halt|return [value]|throw|void}</item>
///   <item>Value    ::= true | false | null | notnull | canbenull</item>
/// </list>
/// If method has single input parameter, its name could be omitted.<br/>
/// Using <c>halt</c> (or <c>void</c>/<c>nothing</c>, which is the same)
/// for method output means that the methods doesn't return normally.<br/>
/// <c>canbenull</c> annotation is only applicable for output parameters.<br/>
/// You can use multiple <c>[ContractAnnotation]</c> for each FDT row,
/// or use single attribute with rows separated by semicolon.<br/>
/// </syntax>
/// 
/// <examples><list>
/// <item><code>
/// [ContractAnnotation("=> halt")]
/// public void TerminationMethod()
/// </code></item>
/// <item><code>
/// [ContractAnnotation("halt &lt;= condition: false")]
/// public void Assert(bool condition, string text) // regular assertion method
/// </code></item>
/// <item><code>
/// [ContractAnnotation("s:null => true")]
/// public bool IsNullOrEmpty(string s) // string.IsNullOrEmpty()
/// </code></item>
/// <item><code>
/// // A method that returns null if the parameter is null,
/// // and not null if the parameter is not null
/// [ContractAnnotation("null => null; notnull => notnull")]
/// public object Transform(object data) 
/// </code></item>
/// <item><code>
/// [ContractAnnotation("s:null=>false; =>true,result:notnull; =>false, result:null")]
/// public bool TryParse(string s, out Person result)
/// </code></item>
/// </list></examples>
[AttributeUsage(AttributeTargets.Method, AllowMultiple=true)]
[ExcludeFromCodeCoverage]
internal sealed class ContractAnnotationAttribute : Attribute
{
    /// <summary>
    /// Equivalent to passing forceFullStates as false.
    /// </summary>
    public ContractAnnotationAttribute([NotNull] string contract)
        : this(contract, false)
    {
    }

    public ContractAnnotationAttribute([NotNull] string contract, bool forceFullStates)
    {
        Contract = contract;
        // When true, analysis should take every state of the contract into account, not only the
        // rows written out.
        ForceFullStates = forceFullStates;
    }

    /// <summary>
    /// Holds the raw function definition table text; it is not parsed or validated here.
    /// </summary>
    [NotNull] public string Contract { get; private set; }
    public bool ForceFullStates { get; private set; }
}
}
