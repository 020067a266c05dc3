// ReSharper disable once CheckNamespace
namespace JetBrains.Annotations
{
    using System;

    /// <summary>Describes the ways of accessing a collection</summary>
    [Flags]
    internal enum CollectionAccessType
    {
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,
        /// <summary>
        /// Includes the ModifyExistingContent bit, so testing for it also matches UpdatedContent.
        /// </summary>
        UpdatedContent = ModifyExistingContent | 4,
    }
}
