/*
 * Provides a parameter's value from a fixed Value, exposed untyped to the IBcfParameterValueSource
 * interface. Value types are boxed on that path.
 */
namespace MelbeBex.BusinessModel.Behaviors
{
	public abstract class BcfParameterValueSourceBase<T>
		: BcfParameterBehaviorItemBase, IBcfParameterValueSource
	{
		protected abstract T GetParameterValue();

		#region IBcfParameterValueSource メンバ

		object IBcfParameterValueSource.GetParameterValue()
		{
			return this.GetParameterValue();
		}

		#endregion
	}

	public sealed class BcfParameterValueSource<T> : BcfParameterValueSourceBase<T>
	{
		public T Value { get; set; }

		protected override T GetParameterValue()
		{
			return Value;
		}
	}
}
