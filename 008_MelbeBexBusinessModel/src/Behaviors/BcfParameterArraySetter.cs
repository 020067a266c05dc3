/*
 * Applies an array-typed parameter value to a function instance through the supplied action.
 */
using System;

namespace MelbeBex.BusinessModel.Behaviors
{
	public sealed class BcfParameterArraySetter<TFunction, TPropertyElement> :
		BcfParameterBehaviorItemBase, IBcfParameterSetter
		where TFunction : BcfFunctionBaseInternal
	{
		private readonly Action<TFunction, TPropertyElement[]> setActionField;

		public BcfParameterArraySetter(Action<TFunction, TPropertyElement[]> setAction)
		{
			if (setAction == null)
			{
				throw new ArgumentNullException("setAction");
			}

			this.setActionField = setAction;
		}

		public Action<TFunction, TPropertyElement[]> SetAction
		{
			get { return this.setActionField; }
		}

		public void SetValue(object value, BcfFunctionBaseInternal instance)
		{
			// Both casts are unchecked before use. A wrong instance type or element type throws
			// InvalidCastException, while a null value passes through as a null array.
			SetAction.Invoke((TFunction)instance, (TPropertyElement[])value);
		}
	}
}
