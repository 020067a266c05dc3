using System;

namespace MelbeBex.BusinessModel.Design
{
	public class BcfFunctionSetup
	{
		protected internal BcfFunctionSetup(BcfColumnSetup columnSetup) {
			ParametersInternal = new BcfModelObjectCollection<BcfParameterSetup>();
			// The public view wraps the same internal collection, so parameters added through
			// AddParameter appear in it.
			parametersField    = new BcfReadOnlyModelObjectCollection<BcfParameterSetup>(ParametersInternal);
			ColumnSetup        = columnSetup;
		}

		internal BcfColumnSetup ColumnSetup { set; get; }

		public Type FunctionType { get; internal set; }

		public BcfReadOnlyModelObjectCollection<BcfParameterSetup> Parameters {
			get { return parametersField; }
		}

		public BcfParameterSetup AddParameter(string parameterName) {
			// The parameter is built by the data-set setup, so this setup must already be linked
			// through its column and table to one.
			var newParameter = ColumnSetup.TableSetup.DataSetSetup.CreateParameterSetup(this);
			newParameter.Name = parameterName;
			ParametersInternal.Add(newParameter);
			return newParameter;
		}

		public BcfParameterSetup AddParameter(string parameterName, string accessPath) {
			// The name is set before the access path, following the one-argument overload.
			var newParameter = AddParameter(parameterName);
			newParameter.AccessPath = accessPath;
			return newParameter;
		}

		/// <summary>
		/// The value of the key column does not change before and after the relation are caught up on.
		/// It is a value showing whether it updates it by the parallel process by the function that has no side effects.
		/// True : It executes it in parallel.
		/// False: It does not execute it to the serial at the time.
		/// </summary>
		public bool AllowExecuteParallel { get; set; }

		private readonly BcfReadOnlyModelObjectCollection<BcfParameterSetup> parametersField;

		/// <summary>
		/// 内部用です。
		/// </summary>
		internal readonly BcfModelObjectCollection<BcfParameterSetup> ParametersInternal;
	}
}
