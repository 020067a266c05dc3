using System;

namespace JetBrains.Annotations
{
	/// <summary>
	///     Indicates that the marked method is assumed not to change the object state.
	/// </summary>
	/// <remarks>
	///     In fact, CLR has no means of specifying that the method is pure in this aspect (e.g. some unique ID generator
	///     or some number incrementer may be treated as pure). Anyway, we use the term <c>pure</c> for simplicity.
	/// </remarks>
	[AttributeUsage(AttributeTargets.Method)]
	internal sealed class PureAttribute : Attribute
	{
	}
}
