using System;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Behaviors
{
	///<summary>Parameter behavior providing the arrays of a parameter.</summary>
	public interface IBcfParameterArraySource
	{
		/// <summary>Create an array of the specified length.</summary>
		/// <param name="length">Length of the array.</param>
		/// <returns>The new array.</returns>
		[NotNull]
		Array CreateArray(int length);

		/// <summary>Get the empty array.</summary>
		/// <returns>The empty array or <see langword="null"/>.</returns>
		[CanBeNull]
		Array GetEmptyArray();
	}
}
