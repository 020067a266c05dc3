/*
 * Builds exception objects with fixed or formatted messages for the form view-model classes. Each
 * method only constructs and returns the exception, so callers write `throw
 * ExceptionBuilder.Name(...)` themselves. Formatted messages use the current culture.
 */
using System;
using System.Globalization;

namespace MelbeBex.ViewModel.Forms.Internal
{
	internal static class ExceptionBuilder
	{
		public static NotSupportedException NotSupported()
		{
			return new NotSupportedException();
		}

		/// <summary>
		/// The property name and the type's text go into the message, and paramName becomes
		/// ArgumentException.ParamName. Example: propertyName "Total" with a type Order in
		/// namespace Shop gives "property 'Total' not found in Shop.Order properties", since
		/// Type.ToString returns the namespace-qualified name.
		/// </summary>
		public static ArgumentException PropertyNotFound(string propertyName, Type type, string paramName)
		{
			return new ArgumentException(String.Format(CultureInfo.CurrentCulture, "property '{0}' not found in {1} properties", propertyName, type), paramName);
		}

		public static InvalidOperationException CreateBindingSourceReturnedNull()
		{
			return new InvalidOperationException("CreateBindingSource() must not return null");
		}

		public static ObjectDisposedException ObjectDisposed(string objectName)
		{
			return new ObjectDisposedException(objectName);
		}

		public static ArgumentException ParentBindingSourceNotFound()
		{
			return new ArgumentException("parent binding source not found");
		}

		public static ArgumentException RelationNameNotInParentRelations()
		{
			return new ArgumentException("relationName is not in tables parent relations");
		}

		/// <summary>
		/// The given name is passed as ArgumentException's second argument, which is the parameter
		/// name. It shows up in ParamName, while the message text stays fixed.
		/// </summary>
		public static ArgumentException UniqueNameRequired(string name)
		{
			return new ArgumentException("unique name required", name);
		}

		public static ArgumentException TableNameNotInDefaultViews()
		{
			return new ArgumentException("tableName not an item of DefaultViews");
		}

		public static ArgumentException InvalidRowState()
		{
			return new ArgumentException("the specified row in in invalid state for this operation");
		}

		public static ArgumentException RowNotInTable()
		{
			return new ArgumentException("the specified row does not belongs to this table");
		}

		public static ArgumentException ColumnNameNotFound(string columnName)
		{
			return new ArgumentException(string.Format(CultureInfo.CurrentCulture, "Column '{0}' not found", columnName));
		}

		/// <summary>
		/// ParamName is always the literal "dataMember", whatever name the caller's own parameter
		/// has.
		/// </summary>
		public static ArgumentException UnknownDataMember(string dataMember)
		{
			return new ArgumentException(string.Format(CultureInfo.CurrentCulture, "unknown datamember '{0}'", dataMember), "dataMember");
		}

		public static InvalidOperationException InstanceIsLocked()
		{
			return new InvalidOperationException("instance is locked");
		}

		/// <summary>
		/// The message states that typeParam is abstract. For example, "TView" gives "TView is
		/// abstract".
		/// </summary>
		public static InvalidOperationException NonAbstractTypeExpected(string typeParam)
		{
			return new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "{0} is abstract", typeParam));
		}

		public static InvalidOperationException ViewConstructorNotFound(string tableName)
		{
			return new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "constructor not found for '{0}'", tableName));
		}
	}
}
