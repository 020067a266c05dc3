using System;

namespace JetBrains.Annotations
{
	/// <summary>
	///     Indicates that the marked method builds string by format pattern and (optional) arguments.
	///     Parameter, which contains format string, should be given in constructor. The format string
	///     should be in <see cref="string.Format(IFormatProvider,string,object[])"/>-like form.
	/// </summary>
	[AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method
		| AttributeTargets.Property | AttributeTargets.Delegate)]
	internal sealed class StringFormatMethodAttribute : Attribute
	{
		/// <summary>
		/// Names the parameter that holds the format string, so its arguments can be checked
		/// against the pattern.
		/// </summary>
		public StringFormatMethodAttribute(string formatParameterName)
		{
			FormatParameterName = formatParameterName;
		}

		/// <summary>
		/// Must match a parameter name of the marked member.
		/// </summary>
		public string FormatParameterName { get; private set; }
	}
}
