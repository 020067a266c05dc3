using System;
using JetBrains.Annotations;

// ReSharper disable once CheckNamespace
namespace JetBrains.Annotations
{
	/// <summary>
	/// Marks a member whose value is a collection or task whose items may be null, as opposed to
	/// the value itself.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Delegate | AttributeTargets.Field)]
	internal sealed class ItemCanBeNullAttribute : Attribute
	{

	}


	/// <summary>
	/// This attribute is intended to mark publicly available API
	/// which should not be removed and so is treated as used.
	/// </summary>
	[System.Diagnostics.Conditional("DEBUG")]
	internal sealed class PublicAPIAttribute : Attribute
	{
		public PublicAPIAttribute()
		{ }

		public PublicAPIAttribute([NotNull] string comment)
		{
			Comment = comment;
		}

		public string Comment
		{
		    get;
		    private set;
		}
	}

	/// <summary>
	/// Indicates that a delegate parameter is invoked before the method returns.
	/// <remarks>
	/// A parameter annotated with this attribute is safe to be passed a temp delegate object.
	/// </remarks>
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter)]
	internal sealed class InstantHandleAttribute : Attribute
	{

	}
}
