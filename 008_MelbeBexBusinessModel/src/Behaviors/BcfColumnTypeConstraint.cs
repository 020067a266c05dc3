/*
 * Accepts null or any value whose runtime type is T or derives from it. For T = long, a boxed int
 * 5 is rejected.
 */
namespace MelbeBex.BusinessModel.Behaviors
{
	public sealed class BcfColumnTypeConstraint<T> :
		BcfColumnBehaviorItemBase, IBcfColumnTypeConstraint
	{
		#region IBcfColumnTypeConstraint メンバ

		public bool IsValid(object value)
		{
			return value == null || value is T;
		}

		#endregion
	}
}
