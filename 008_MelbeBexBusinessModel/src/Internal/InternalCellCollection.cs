/*
 * Builds one BcfCell per column of a row, in column order, so a cell is found either by position
 * or by the column's Index, which must equal its position in the collection.
 */
namespace MelbeBex.BusinessModel.Internal
{
	internal sealed class InternalCellCollection
	{
		private readonly BcfCell[] cellsField;

        internal InternalCellCollection(BcfColumnCollection cols, BcfRow row) {
			cellsField = new BcfCell[cols.Count];
			for (var i = 0; i < cols.Count; ++i)
				cellsField[i] = new BcfCell(cols[i], row);
		}

		internal BcfCell this[int columnIndex] {
            [System.Diagnostics.DebuggerStepThrough]
			get { return cellsField[columnIndex]; }
		}

		internal BcfCell this[BcfColumn column] {
            [System.Diagnostics.DebuggerStepThrough]
			get { return this[column.Index]; }
		}
	}
}
