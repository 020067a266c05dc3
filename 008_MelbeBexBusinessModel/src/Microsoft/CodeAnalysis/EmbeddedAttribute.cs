// ReSharper disable CheckNamespace
namespace Microsoft.CodeAnalysis
// ReSharper restore CheckNamespace
{
    using System;
    using JetBrains.Annotations;

    /// <summary>
    /// Marker attribute for types embedded into this assembly.
    /// </summary>
    [UsedImplicitly]
    internal sealed class EmbeddedAttribute : Attribute
    {
    }
}
