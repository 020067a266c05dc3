/*
 * Pairs a typed column with one of its cells; Row, Table and DataSet are not stored but read
 * through the cell on each access.
 */
using System.Diagnostics;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Internals
{
	[DebuggerDisplay("Cell = {Column.Name, nq} - {Cell.OwningRow.RowId} Table = ({Cell.Table.Name, nq})")]
	internal struct CellToken<T>
	{
		[NotNull]
		public readonly BcfColumn<T> Column;
		[NotNull]
		public readonly BcfCell<T> Cell;

		/// <summary>
		/// Takes the column from the cell itself.
		/// </summary>
		public CellToken([NotNull] BcfCell<T> cell)
			: this(cell, cell.Column)
		{ }

		public CellToken([NotNull] BcfCell<T> cell, [NotNull] BcfColumn<T> column)
		{
			Cell = cell;
			Column = column;
		}

		public CellToken(BcfColumn<T> column, BcfRow row)
		{
			// The cell is looked up in the row's cells without a check.
			Cell = row.Cells.GetUnchecked(column);
			Column = column;
		}

		[NotNull]
		public BcfRow Row
		{
			get { return Cell.OwningRow; }
		}

		[NotNull]
		public BcfTable Table
		{
			get { return Row.Table; }
		}

		[NotNull]
		public BcfDataSet DataSet
		{
			get { return Table.DataSet; }
		}
	}
}
