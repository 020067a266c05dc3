using System;

namespace JetBrains.Annotations
{
	/// <summary>
	///     Indicates that the integral value is provided by the specified symbol(s).
	///     Example of value providers are constant fields.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter
		| AttributeTargets.Field
		| AttributeTargets.Property)]
	internal sealed class ValueProviderAttribute : Attribute
	{
		/// <summary>
		/// Name of the symbol that provides the allowed integral values, such as a constant field.
		/// </summary>
		public ValueProviderAttribute(string name)
		{
			this.Name = name;
		}

		[NotNull] public string Name { get; private set; }
	}
}
