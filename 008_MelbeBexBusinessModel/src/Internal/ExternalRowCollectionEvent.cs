/*
 * Row-collection change event carrying its change arguments.
 */
namespace MelbeBex.BusinessModel.Internal
{
	internal sealed class ExternalRowCollectionEvent : ExternalEventBase<BcfRowCollection, BcfRowCollectionChangedEventArgs>
	{
		public ExternalRowCollectionEvent(System.EventHandler<BcfRowCollectionChangedEventArgs> handler, BcfRowCollection sender, BcfRowCollectionChangedEventArgs eventArgs)
			: base(handler, sender, eventArgs)
		{
		}

		internal override bool Suppress()
		{
			// Collections not owned by a row always raise; owned ones are skipped while that row
			// is not Valid.
			return Sender.PropertyOfRow != null && Sender.PropertyOfRow.RowState != BcfRowState.Valid;
		}
	}
}
