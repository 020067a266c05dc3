/*
 * Keeps child relation cells in two separate linked lists, SetNull and SetDefault, which start
 * empty with the object and are never reassigned.
 */
namespace MelbeBex.BusinessModel.Internals
{
    #region Using Directives

    using System.Collections.Generic;
    using JetBrains.Annotations;

    #endregion

    internal class ChildRowsCellSet
    {
        [NotNull]
        internal readonly LinkedList<BcfChildRelationCell> SetNull = new LinkedList<BcfChildRelationCell>();
        [NotNull]
        internal readonly LinkedList<BcfChildRelationCell> SetDefault = new LinkedList<BcfChildRelationCell>();
    }
}
