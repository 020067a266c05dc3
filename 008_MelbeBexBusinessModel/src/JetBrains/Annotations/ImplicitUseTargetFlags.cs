// ReSharper disable once CheckNamespace
namespace JetBrains.Annotations
{
    using System;

    /// <summary>Specifies what is considered to be the usage location.</summary>
    [Flags]
    internal enum ImplicitUseTargetFlags
    {
        /// <summary>By default, the attribute specify 'itself' as the target.</summary>
        Default = 1 << 0,

        /// <summary>Source is the method, type or constructor where the attribute is applied.</summary>
        Itself = 1 << 0,

        /// <summary>Use when source is type and you want to mark all of its members as used.</summary>
        Members = 1 << 1,

        /// <summary>ORs Itself and Members.</summary>
        WithMembers = Itself | Members,
    }
}
