/*
 * Declares internal code-analysis attribute classes in the JetBrains.Annotations namespace. None
 * of them acts at run time: each is a plain marker or stores its constructor arguments in
 * properties with private setters, and AttributeUsage limits where each may be applied. Every one
 * is excluded from code coverage except the three member-less markers AssertionMethod, LinqTunnel
 * and NoEnumeration.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace JetBrains.Annotations
{
  [ExcludeFromCodeCoverage]
  [AttributeUsage(AttributeTargets.Parameter)]
  internal sealed class InvokerParameterNameAttribute : Attribute
  {
  }

  /// <summary>
  /// Marked with itself, so any class it marks must derive from Attribute; AllowMultiple lets one
  /// class name several required base types.
  /// </summary>
  [ExcludeFromCodeCoverage]
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
  [BaseTypeRequired(typeof(Attribute))]
  internal sealed class BaseTypeRequiredAttribute : Attribute
  {
    public BaseTypeRequiredAttribute([NotNull] Type baseType)
    {
      BaseType = baseType;
    }

    [NotNull]
    public Type BaseType { get; private set; }
  }

  [ExcludeFromCodeCoverage]
  [AttributeUsage(AttributeTargets.All)]
  internal sealed class UsedImplicitlyAttribute : Attribute
  {
    /// <summary>
    /// The shorter constructors fill in the missing flag with Default and chain to the two-flag
    /// constructor, the only one that sets the properties.
    /// </summary>
    public UsedImplicitlyAttribute()
      : this(ImplicitUseKindFlags.Default, ImplicitUseTargetFlags.Default)
    {
    }

    public UsedImplicitlyAttribute(ImplicitUseKindFlags useKindFlags)
      : this(useKindFlags, ImplicitUseTargetFlags.Default)
    {
    }

    public UsedImplicitlyAttribute(ImplicitUseTargetFlags targetFlags)
      : this(ImplicitUseKindFlags.Default, targetFlags)
    {
    }

    public UsedImplicitlyAttribute(ImplicitUseKindFlags useKindFlags, ImplicitUseTargetFlags targetFlags)
    {
      UseKindFlags = useKindFlags;
      TargetFlags = targetFlags;
    }

    public ImplicitUseKindFlags UseKindFlags { get; private set; }

    public ImplicitUseTargetFlags TargetFlags { get; private set; }
  }

  [ExcludeFromCodeCoverage]
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.GenericParameter)]
  internal sealed class MeansImplicitUseAttribute : Attribute
  {
    /// <summary>
    /// The same constructor chain as UsedImplicitly, with Default standing in for any flag left
    /// out.
    /// </summary>
    public MeansImplicitUseAttribute()
      : this(ImplicitUseKindFlags.Default, ImplicitUseTargetFlags.Default)
    {
    }

    public MeansImplicitUseAttribute(ImplicitUseKindFlags useKindFlags)
      : this(useKindFlags, ImplicitUseTargetFlags.Default)
    {
    }

    public MeansImplicitUseAttribute(ImplicitUseTargetFlags targetFlags)
      : this(ImplicitUseKindFlags.Default, targetFlags)
    {
    }

    public MeansImplicitUseAttribute(ImplicitUseKindFlags useKindFlags, ImplicitUseTargetFlags targetFlags)
    {
      UseKindFlags = useKindFlags;
      TargetFlags = targetFlags;
    }

    /// <summary>
    /// UsedImplicitly keeps analysis from reporting these properties as unused.
    /// </summary>
    [UsedImplicitly]
    public ImplicitUseKindFlags UseKindFlags { get; private set; }

    [UsedImplicitly]
    public ImplicitUseTargetFlags TargetFlags { get; private set; }
  }

  [ExcludeFromCodeCoverage]
  [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property)]
  internal sealed class CollectionAccessAttribute : Attribute
  {
    /// <summary>
    /// The access kind is given once here; the private setter is not used anywhere else in this
    /// class.
    /// </summary>
    public CollectionAccessAttribute(CollectionAccessType collectionAccessType)
    {
      CollectionAccessType = collectionAccessType;
    }

    public CollectionAccessType CollectionAccessType { get; private set; }
  }

  /// <summary>
  /// No members and no constructor arguments; its presence on a method is all it says.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method)]
  internal sealed class AssertionMethodAttribute : Attribute
  {
  }

  [AttributeUsage(AttributeTargets.Parameter)]
  [ExcludeFromCodeCoverage]
  internal sealed class AssertionConditionAttribute : Attribute
  {
    /// <summary>
    /// The stored condition kind applies to the parameter this attribute marks.
    /// </summary>
    public AssertionConditionAttribute(AssertionConditionType conditionType)
    {
      ConditionType = conditionType;
    }

    public AssertionConditionType ConditionType { get; private set; }
  }

  [AttributeUsage(AttributeTargets.Method)]
  internal sealed class LinqTunnelAttribute : Attribute
  {
  }

  [AttributeUsage(AttributeTargets.Parameter)]
  internal sealed class NoEnumerationAttribute : Attribute
  {
  }
}
