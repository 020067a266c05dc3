/*
 * Change event of a validator result collection, passing the change arguments through the shared
 * base raise logic.
 */
namespace MelbeBex.BusinessModel.Internal
{
	// ReSharper disable once RedundantNameQualifier
	internal sealed class ExternalValidatorResultCollectionEvent : ExternalEventBase<BcfValidatorResultCollection, BcfValidatorResultCollectionChangedEventArgs>
	{
		public ExternalValidatorResultCollectionEvent(System.EventHandler<BcfValidatorResultCollectionChangedEventArgs> handler, BcfValidatorResultCollection sender, BcfValidatorResultCollectionChangedEventArgs eventArgs)
			: base(handler, sender, eventArgs)
		{
		}

		internal override bool Suppress()
		{
			// Never suppressed: it raises regardless of any row state.
			return false;
		}
	}
}
