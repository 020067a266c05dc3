/*
 * Reads a parameter's value from its configured value source, or returns null when none is
 * configured.
 */
using MelbeBex.BusinessModel.Behaviors;
namespace MelbeBex.BusinessModel.Internal
{
	internal class DefaultValueAccessor
	{
		internal readonly BcfParameter Parameter;

		private readonly IBcfParameterValueSource parameterValueSourceField;

		public DefaultValueAccessor(BcfParameter parameter)
		{
			Parameter = parameter;
			// The source is read once here, so this accessor keeps using that object even if the
			// parameter's behavior is later given another source.
			parameterValueSourceField = parameter.Behavior.ParameterValueSource;
		}

		internal object GetValue()
		{
			if (parameterValueSourceField == null)
			{
				return null;
			}
			else
			{
				// The source is asked on every call, so the value is not cached.
				return parameterValueSourceField.GetParameterValue();
			}
		}
	}
}
