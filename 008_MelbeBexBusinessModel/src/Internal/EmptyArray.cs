using System;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Internal
{
	/// <summary>
	/// Empty array of an element type.
	/// </summary>
	/// <typeparam name="TElement">Type of the array elements.</typeparam>
	internal static class EmptyArray<TElement>
	{
		/// <summary>
		/// The shared empty array of <typeparamref name="TElement"/>.
		/// </summary>
		[NotNull]
		internal static readonly TElement[] Value = new TElement[0];
	}
}
