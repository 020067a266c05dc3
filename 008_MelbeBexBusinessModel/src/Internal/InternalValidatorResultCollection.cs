/*
 * Keys validator results by their validator cell and adds a TryGetValue that works whether or not
 * the base lookup dictionary exists.
 */
using System.Collections.ObjectModel;
using System.Linq;
namespace MelbeBex.BusinessModel.Internal
{
	internal sealed class InternalValidatorResultCollection
		: KeyedCollection<BcfValidatorCell, BcfValidatorResult>
	{
		protected override BcfValidatorCell GetKeyForItem(BcfValidatorResult item)
		{
			return item.CellContent.ValidatorCell;
		}

		internal bool TryGetValue(BcfValidatorCell address, out BcfValidatorResult value)
		{
			// With the default constructor, the base class creates the dictionary on the first
			// add, so the scan below only runs while the collection is empty.
			if (this.Dictionary != null)
			{
				return this.Dictionary.TryGetValue(address, out value);
			}
			value = this.FirstOrDefault(entry => entry.CellContent.ValidatorCell.Equals(address));
			return value != null;
		}
	}
}
