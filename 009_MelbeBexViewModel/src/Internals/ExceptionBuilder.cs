/*
 * Builds the argument and invalid-operation exceptions used by the view model's binding code.
 * Messages are in English, and the formatted ones use the current culture. The argument exceptions
 * name the offending parameter where one exists.
 */
using System;
using System.Globalization;

namespace MelbeBex.ViewModel.Internals
{
	internal class ExceptionBuilder
	{
		public static ArgumentException PropertyNotFound(string propertyName, Type type)
		{
			return new ArgumentException(
				string.Format(CultureInfo.CurrentCulture, "property '{0}' not found in {1} properties", propertyName, type),
				"propertyName");
		}

		public static InvalidOperationException CreateBindingSourceReturnedNull()
		{
			return new InvalidOperationException("CreateBindingSource() must not return null");
		}

		public static ArgumentException ParentBindingSourceNotFound()
		{
			return new ArgumentException("parent binding source not found");
		}

		public static ArgumentException UnknownDataMember(string dataMember)
		{
			return new ArgumentException(string.Format(CultureInfo.CurrentCulture, "unknown datamember '{0}'", dataMember), "dataMember");
		}
	}
}
