/*
 * Exposes validator results as a read-only list, while internal methods insert, remove and replace
 * entries in the keyed inner list that it wraps. Every change is reported through
 * ValidatorCellContentCollectionChanged. The event is not raised directly: it is packaged with its
 * arguments and handed to the owning data set's CollectExternalEvent. Lookups go by validator
 * cell, meaning a row and validator pair.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using MelbeBex.BusinessModel.Internal;
namespace MelbeBex.BusinessModel
{
	public sealed class BcfValidatorResultCollection : ReadOnlyCollection<BcfValidatorResult>
	{
		public event EventHandler<BcfValidatorResultCollectionChangedEventArgs> ValidatorCellContentCollectionChanged;

		private readonly InternalValidatorResultCollection innerListField;

		private readonly BcfDataSet dataSetField;

		internal BcfValidatorResultCollection(BcfDataSet dataSet)
			: base(new InternalValidatorResultCollection())
		{
			// Items returns the list passed to the base constructor, so this cast always succeeds.
			// It keeps a typed handle for the keyed operations.
			this.innerListField = (InternalValidatorResultCollection)Items;
			this.dataSetField = dataSet;
		}

		private void OnValidatorCellContentCollectionChangedInternal(BcfValidatorResultCollectionChangedEventArgs e)
		{
			// The handler is copied to a local before the null check. If there are no subscribers,
			// nothing is queued with the data set.
			var eventHandler = ValidatorCellContentCollectionChanged;
			if (eventHandler != null)
			{
				this.dataSetField.CollectExternalEvent(new ExternalValidatorResultCollectionEventBase(eventHandler, this, e));
			}
		}

		internal void RemoveInfoAt(BcfValidatorResult result)
		{
			// The index is that of the stored entry with the same validator cell, which may be a
			// different instance from result. An absent cell throws KeyNotFoundException from the
			// keyed indexer.
			var index = this.innerListField.IndexOf(this.innerListField[result.CellContent.ValidatorCell]);
			this.innerListField.RemoveAt(index);
			OnValidatorCellContentCollectionChangedInternal(
				new BcfValidatorResultCollectionChangedEventArgs(
					result,
					BcfValidatorResultCollectionChangeAction.Remove));
		}

		internal void InsertInfo(BcfValidatorResult result)
		{
			// A result whose validator cell is already present makes the keyed Add throw
			// ArgumentException, and then no event is raised.
			this.innerListField.Add(result);
			OnValidatorCellContentCollectionChangedInternal(
				new BcfValidatorResultCollectionChangedEventArgs(
					result,
					BcfValidatorResultCollectionChangeAction.Insert));
		}

		internal void UpdateInfo(BcfValidatorResult result)
		{
			// Replacing at the same index keeps the list order stable. An Update event is raised
			// only when the tagged cells differ in sequence or the cell content differs. For
			// example, an equal message on the same cell with the same tagged cells produces no
			// event.
			var index = this.innerListField.IndexOf(this.innerListField[result.CellContent.ValidatorCell]);
			var oldResult = this[index];
			this.innerListField.RemoveAt(index);
			this.innerListField.Insert(index, result);

			if (!oldResult.CellsTagged.SequenceEqual(result.CellsTagged)
				|| !oldResult.CellContent.Equals(result.CellContent))
			{
				OnValidatorCellContentCollectionChangedInternal(
					new BcfValidatorResultCollectionChangedEventArgs(
						result,
						BcfValidatorResultCollectionChangeAction.Update));
			}
		}

		private BcfValidatorResult this[BcfValidatorCell address]
		{
			get { return this.innerListField[address]; }
		}

		public bool Contains(BcfValidatorCell address)
		{
			if (address == null)
			{
				throw new ArgumentNullException("address");
			}

			return this.innerListField.Contains(address);
		}

		internal bool TryGetValue(BcfValidatorCell address, out BcfValidatorResult value)
		{
			return this.innerListField.TryGetValue(address, out value);
		}

		public bool Contains(BcfRow validatingRow, BcfValidatorBase validator)
		{
			if (validatingRow == null)
			{
				throw new ArgumentNullException("validatingRow");
			}
			if (validator == null)
			{
				throw new ArgumentNullException("validator");
			}

			return this.Contains(new BcfValidatorCell(validatingRow, validator));
		}

		public BcfValidatorResult GetResult(BcfValidatorCell address)
		{
			if (address == null)
			{
				throw new ArgumentNullException("address");
			}

			// Two lookups are made: Contains first, so an unknown address returns null instead of
			// throwing from the indexer.
			if (this.Contains(address))
			{
				return this[address];
			}
			else
			{
				return null;
			}
		}

		public BcfValidatorResult GetResult(BcfRow validatingRow, BcfValidatorBase validator)
		{
			if (validatingRow == null)
			{
				throw new ArgumentNullException("validatingRow");
			}
			if (validator == null)
			{
				throw new ArgumentNullException("validator");
			}

			return this.GetResult(new BcfValidatorCell(validatingRow, validator));
		}
	}
}
