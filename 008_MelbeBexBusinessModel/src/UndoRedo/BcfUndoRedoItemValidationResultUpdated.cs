/*
 * Undo-redo record for a change of a data set's validation result. Undo calls
 * ValidationResultUpdatedInternal with the old result first and the new one second, and Redo swaps
 * the two arguments. Both results and the data set are fixed at construction.
 */
namespace MelbeBex.BusinessModel.UndoRedo
{
    public sealed class BcfUndoRedoItemValidationResultUpdated : IBcfUndoRedoItem
    {
        private readonly BcfValidatorResult oldResultField;

        private readonly BcfValidatorResult resultField;

        private readonly BcfDataSet dataSetField;

        internal BcfUndoRedoItemValidationResultUpdated(BcfDataSet dataSet, BcfValidatorResult result, BcfValidatorResult oldResult) {
            dataSetField = dataSet;
            resultField = result;
            oldResultField = oldResult;
        }

        public BcfDataSet DataSet {
            get { return dataSetField; }
        }

        public BcfValidatorResult Result {
            get { return resultField; }
        }

        public BcfValidatorResult OldResult {
            get { return oldResultField; }
        }

        void IBcfUndoRedoItem.Undo() {
            DataSet.ValidationResultUpdatedInternal(OldResult, Result);
        }

        void IBcfUndoRedoItem.Redo() {
            DataSet.ValidationResultUpdatedInternal(Result, OldResult);
        }
    }
}
