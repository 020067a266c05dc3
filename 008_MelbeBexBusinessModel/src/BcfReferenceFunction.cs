namespace MelbeBex.BusinessModel
{
	/// <summary>Function returning the value of its reference parameter.</summary>
	/// <typeparam name="TProperty">Type of the referenced value.</typeparam>
	public sealed class BcfReferenceFunction<TProperty> : BcfFunctionBase<TProperty>
	{
		/// <summary>
		/// Mandatory, so the function is only computed once a reference value has been bound.
		/// </summary>
		[BcfMandatory]
		public TProperty Reference { get; set; }

		public override TProperty Compute()
		{
			return Reference;
		}

		/// <summary>
		/// Always false, so this function is never computed in parallel.
		/// </summary>
		public override bool CanExecuteParallel
		{
			get { return false; }
		}
	}
}
