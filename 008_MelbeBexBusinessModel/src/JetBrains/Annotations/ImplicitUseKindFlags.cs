// ReSharper disable once CheckNamespace
namespace JetBrains.Annotations
{
    using System;

    /// <summary>Describes dependency between usage location and image member.</summary>
    [Flags]
    internal enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Combines the first three flags, value 7; InstantiatedNoFixedConstructorSignature is left
        /// out. It can reference later members because enum constants may refer to each other
        /// regardless of order.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,

        /// <summary>
        /// Reference from usage as method, control property, function attribute or indexer access.
        /// </summary>
        Access = 1 << 0,

        /// <summary>Reference as storing a value into the field.</summary>
        Assign = 1 << 1,

        /// <summary>Reference as argument of object creation expressions with implemented constructors.</summary>
        InstantiatedWithFixedConstructorSignature = 1 << 2,

        /// <summary>Reference as argument of anonymous object creation expressions, structure object creation expressions or any member use through the 'new' expression with parameterless constructors.</summary>
        InstantiatedNoFixedConstructorSignature = 1 << 3,
    }
}
