/*
 * Records the addition or removal of a validation result so it can be undone and redone. Each item
 * asks the data set to apply the opposite operation on undo and the same operation on redo.
 */
using MelbeBex.BusinessModel.Internal;

namespace MelbeBex.BusinessModel.UndoRedo
{
	public sealed class BcfUndoRedoItemValidationResultAdded : IBcfUndoRedoItem
	{
		private readonly BcfDataSet dataSetField;
		private readonly BcfValidatorResult resultField;

		internal BcfUndoRedoItemValidationResultAdded(BcfDataSet dataSet, BcfValidatorResult result)
		{
			dataSetField = dataSet;
			resultField = result;
		}

		public BcfValidatorResult Result
		{
			get { return resultField; }
		}

		public BcfDataSet DataSet
		{
			get { return dataSetField; }
		}

		#region IBcfUndoRedoItem メンバ

		void IBcfUndoRedoItem.Undo()
		{
			// Undoing an addition removes the same result instance.
			DataSet.ValidationResultRemovedInternal(Result);
		}

		void IBcfUndoRedoItem.Redo()
		{
			DataSet.ValidationResultAddedInternal(Result);
		}

		#endregion
	}

	public sealed class BcfUndoRedoItemValidationResultRemoved : IBcfUndoRedoItem
	{
		private readonly BcfDataSet dataSetField;
		private readonly BcfValidatorResult resultField;

		internal BcfUndoRedoItemValidationResultRemoved(BcfDataSet dataSet, BcfValidatorResult result)
		{
			dataSetField = dataSet;
			resultField = result;
		}

		public BcfValidatorResult Result
		{
			get { return resultField; }
		}

		public BcfDataSet DataSet
		{
			get { return dataSetField; }
		}

		#region IBcfUndoRedoItem メンバ

		void IBcfUndoRedoItem.Undo()
		{
			// Undoing a removal adds the same result instance back.
			DataSet.ValidationResultAddedInternal(Result);
		}

		void IBcfUndoRedoItem.Redo()
		{
			DataSet.ValidationResultRemovedInternal(Result);
		}

		#endregion
	}
}
