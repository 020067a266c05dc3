/*
 * Applies a single parameter value to a function instance by casting both arguments and invoking
 * the stored action. SetValue is virtual so subclasses can change how the value is applied.
 */
using System;
using MelbeBex.BusinessModel.Internal;

namespace MelbeBex.BusinessModel.Behaviors
{
	public class BcfParameterValueSetter<TFunction, TProperty> :
		BcfParameterBehaviorItemBase, IBcfParameterSetter
		where TFunction : BcfFunctionBaseInternal
	{
		private readonly Action<TFunction, TProperty> setActionField;

		public BcfParameterValueSetter(Action<TFunction, TProperty> setAction)
		{
			if (setAction == null)
			{
				throw new ArgumentNullException("setAction");
			}

			setActionField = setAction;
		}

		public Action<TFunction, TProperty> SetAction
		{
			get { return setActionField; }
		}

		public virtual void SetValue(object value, BcfFunctionBaseInternal instance)
		{
			// Null is mapped to default(TProperty) because unboxing null to a value type would
			// throw. For example, with TProperty = int, null becomes 0.
			if (value == null)
			{
				SetAction.Invoke((TFunction)instance, default(TProperty));
			}
			else
			{
				// A non-null value of another type throws InvalidCastException. A boxed int cast
				// to long also throws, since unboxing needs the exact type.
				SetAction.Invoke((TFunction)instance, (TProperty)value);
			}
		}
	}
}
