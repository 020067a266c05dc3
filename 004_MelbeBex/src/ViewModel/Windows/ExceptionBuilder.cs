/*
 * Creates exception objects for callers to throw, one factory per failure case, each returning a
 * new instance without throwing it; messages are fixed text or, for the two string-taking methods,
 * formatted with the current culture.
 */
using System;
using System.Globalization;

namespace MelbeBex.ViewModel.Windows
{
    internal static class ExceptionBuilder
    {
        public static InvalidOperationException CannotDeleteVirtualRow()
        {
            // The message points callers to BcfTableViewBase.RemoveVirtualRowView() instead.
            return new InvalidOperationException("cannot delete virtual row. use BcfTableViewBase.RemoveVirtualRowView()");
        }

        public static ArgumentException NotVirtual()
        {
            return new ArgumentException("the specified row view is not virtual");
        }

        public static InvalidOperationException InstanceIsLocked()
        {
            return new InvalidOperationException("instance is locked");
        }

        public static InvalidOperationException NonAbstractTypeExpected(string typeParam)
        {
            // The message reads "<typeParam> is abstract".
            return new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "{0} is abstract", typeParam));
        }

        public static InvalidOperationException ViewConstructorNotFound(string tableName)
        {
            // A null tableName formats as empty text.
            return new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
                "constructor not found for '{0}'", tableName));
        }
    }
}
