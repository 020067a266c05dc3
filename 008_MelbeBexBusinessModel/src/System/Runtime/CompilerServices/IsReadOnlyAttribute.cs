#pragma warning disable 1591

// This defines a dummy type IsReadOnlyAttribute in the System.Runtime.CompilerServices namespace.
// This allows us to use readonly struct, readonly references, and readonly member
// in language version 7.2 and above while still targeting frameworks that do not
// themselves use these features in public APIs. This avoids leaking the use
// of these features to consumers.

namespace System.Runtime.CompilerServices
{
    using JetBrains.Annotations;

    /// <summary>
    /// Marks the type as used, since only the compiler refers to it when emitting readonly
    /// metadata, never source code.
    /// </summary>
    [UsedImplicitly]
    internal sealed class IsReadOnlyAttribute : Attribute
    {
    }
}
#pragma warning restore 1591
