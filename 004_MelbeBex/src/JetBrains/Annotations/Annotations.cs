namespace JetBrains.Annotations {
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Indicates that the value of the marked element could be &lt;c&gt;null&lt;/c&gt; sometimes,
    /// so checking for &lt;c&gt;null&lt;/c&gt; is necessary before its usage.
    /// </summary>
    /// <example>
    /// [CanBeNull] public object Test() { return null; }
    /// public void UseTest() {
    ///   var p = Test();
    ///   var s = p.ToString(); // Waring: Possible &apos;System.NullReferenceException&apos;
    /// }
    /// </example>
    [AttributeUsage(
        AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Delegate |
        AttributeTargets.Field | AttributeTargets.Event)]
    internal sealed class CanBeNullAttribute : Attribute {
    }

    /// <summary>
    /// Indicates that the value of the marked element could never be &lt;c&gt;null&lt;/c&gt;.
    /// </summary>
    /// <example>
    /// [NotNull] public object Foo() {
    ///   return null; // Warning: Possible &apos;null&apos; assignment
    /// }
    /// </example>
    [AttributeUsage(
        AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Delegate |
        AttributeTargets.Field | AttributeTargets.Event)]
    internal sealed class NotNullAttribute : Attribute {
    }

    /// <summary>
    /// ReSharper properly displays NotifyPropertyChanged inheritors and transfers this annotation 
    /// for a calling methods. If your method does not call NotifyPropertyChanged directly but calls
    /// other inheritor method that raises this event - you may mark your method with this attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    [ExcludeFromCodeCoverage]
    internal sealed class NotifyPropertyChangedInvocatorAttribute : Attribute {
        /// <summary>
        /// Leaves ParameterName null; the attribute then names no property parameter.
        /// </summary>
        public NotifyPropertyChangedInvocatorAttribute()
        {}

        /// <summary>
        /// parameterName names the parameter that carries the changed property's name; it is stored
        /// without checking.
        /// </summary>
        public NotifyPropertyChangedInvocatorAttribute(string parameterName)
        {
            ParameterName = parameterName;
        }

        public string ParameterName { get; private set; }
    }

    /// <summary>
    /// Indicates that the return value of method invocation must be used.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    [ExcludeFromCodeCoverage]
    internal sealed class MustUseReturnValueAttribute : Attribute {
        /// <summary>
        /// Leaves Justification null, which is why that property is marked CanBeNull.
        /// </summary>
        public MustUseReturnValueAttribute() {}

        /// <summary>
        /// The argument is NotNull, but the constructor stores it as given and does not check it.
        /// </summary>
        public MustUseReturnValueAttribute([NotNull] string justification) {
            Justification = justification;
        }

        [CanBeNull] public string Justification { get; private set; }
    }

    /// <summary>
    /// Describes dependency between method input and output.
    /// </summary>
    /// 
    /// <syntax>
    /// <p>Function Definition Table syntax:</p>
    /// <list>
    /// <item>FDT      ::= FDTRow [;FDTRow]*</item>
    /// <item>FDTRow   ::= Input =&gt; Output | Output &lt;= Input</item>
    /// <item>Input    ::= ParameterName: Value [, Input]*</item>
    /// <item>Output   ::= [ParameterName: Value]* {halt|return [value]|throw}</item>
    /// <item>Value    ::= true | false | null | notnull | canbenull</item>
    /// </list>
    /// If method has single input parameter, it's name could be omitted.<br />
    /// Using <c>halt</c> (or <c>throw</c>) means method doesn't return and throws exception.<br />
    /// <c>value =&gt; halt</c> (or <c>void =&gt; halt</c>) - void method doesn't return control, e.g. 
    /// throws exception in most cases.<br /> 
    /// <c>null =&gt; halt</c> - [CanBeNull] method returns not null value or doesn't return.<br /> 
    /// <c>notnull =&gt; true</c> - [NotNull] method always return not null value.<br />
    /// <c>null =&gt; null</c> - [CanBeNull] method return null on null input.<br /> 
    /// Use <c>value</c> for return value or <c>halt</c> to specify that method doesn't return.<br />
    /// It&apos;s allowed to use multiple FDT rows in case of multiple input values ared used or 
    /// different behavior expected (e.g. method returns true on not null input and false on null input).<br />
    /// </syntax>
    /// 
    /// <examples><list>
    /// <item><code>[ContractAnnotation(&quot;null =&gt; null&quot;)]</code> 
    /// Method returns null only on null input.<br />
    /// </item>
    /// 
    /// <item><code>[ContractAnnotation(&quot;notnull =&gt; notnull&quot;)]</code> 
    /// Method returns not null only on not null input.<br />
    /// </item>
    /// 
    /// <item><code>[ContractAnnotation(&quot;true =&gt; true&quot;)]</code>
    /// Method returns true on true input.<br />
    /// </item>
    /// 
    /// <item><code>[ContractAnnotation(&quot;value =&gt; halt&quot;)]</code>
    /// Method always throws exception.<br />
    /// </item>
    /// 
    /// <item><code>[ContractAnnotation(&quot;s:null =&gt; notnull; s:notnull =&gt; null&quot;)]</code>
    /// Method returns null if string input is not null and returns not null if input is null.<br />
    /// </item>
    /// 
    /// <item><code>[ContractAnnotation(&quot;condition: false =&gt; value&quot;)]</code>
    /// An assertion, e.g. method returns normally if &apos;condition&apos; value is true.<br />
    /// </item>
    /// 
    /// <item><code>[ContractAnnotation(&quot;e: null =&gt; halt&quot;)]</code>
    /// Method throws exception if input e is null.<br />
    /// </item>
    /// </list></examples>
    /// 
    /// <remarks>
    /// [ContractAnnotation] attribute directly affects code analysis in ReSharper:<br />
    /// - value constraints are propagated thru calls<br />
    /// - method return value constraints are calculated by result analysis of method implementation<br />
    /// </remarks>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    [ExcludeFromCodeCoverage]
    internal sealed class ContractAnnotationAttribute : Attribute {
        /// <summary>
        /// Same as passing forceFullStates false.
        /// </summary>
        public ContractAnnotationAttribute([NotNull] string contract)
            : this(contract, false) { }

        /// <summary>
        /// contract must follow the Function Definition Table syntax described above; it is stored
        /// as given and not parsed here.
        /// </summary>
        public ContractAnnotationAttribute([NotNull] string contract, bool forceFullStates) {
            Contract = contract;
            ForceFullStates = forceFullStates;
        }

        [NotNull] public string Contract { get; private set; }
        /// <summary>
        /// Stored only; nothing in this file reads it.
        /// </summary>
        public bool ForceFullStates { get; private set; }
    }
}
