/*
 * Supplies a column's default value either as a fixed Value or by calling a delegate. The typed
 * GetDefaultValue is exposed untyped through the explicit interface member, which boxes value
 * types.
 */
using System;
namespace MelbeBex.BusinessModel.Behaviors
{
	public abstract class BcfColumnDefaultValueSourceBase<T>
		: BcfColumnBehaviorItemBase, IBcfColumnDefaultValueSource
	{
		protected abstract T GetDefaultValue();

		#region IBcfColumnDefaultValueSource メンバ

		object IBcfColumnDefaultValueSource.GetDefaultValue()
		{
			return this.GetDefaultValue();
		}

		#endregion
	}

	public sealed class BcfColumnDefaultValueFunction<T> : BcfColumnDefaultValueSourceBase<T>
	{
		public Func<T> DefaultValueFunction { get; set; }

		protected override T GetDefaultValue()
		{
			// With no delegate set, the default of T is returned, for example 0 for int or null
			// for a reference type. Otherwise the delegate runs on every request, so successive
			// defaults can differ.
			if (DefaultValueFunction == null)
			{
				return default(T);
			}
			else
			{
				return DefaultValueFunction.Invoke();
			}
		}
	}

	public sealed class BcfColumnDefaultValueSource<T> : BcfColumnDefaultValueSourceBase<T>
	{
		public T Value { get; set; }

		protected override T GetDefaultValue()
		{
			return Value;
		}
	}
}
