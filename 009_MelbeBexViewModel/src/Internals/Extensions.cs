/*
 * Maps DBNull.Value to null and returns every other value unchanged.
 */
using System;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Internals
{
    internal static class Extensions
    {
        [CanBeNull]
        public static object ToNull(this object o)
        {
            return o == DBNull.Value ? null : o;
        }
    }
}
