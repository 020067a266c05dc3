/*
 * Pairs a cell with a proposed value; both are fixed, so CopyToken makes a new token for the same
 * cell with another value, and the accessors read through the copied CellToken.
 */
using System.Diagnostics;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Internals
{
	[DebuggerDisplay("Cell = {Column.Name, nq} - {Cell.OwningRow.RowId} Table = ({Cell.Table.Name, nq}) ProposedValue = {ProposedValue}")]
	internal class CellValueToken<T>
	{
		public readonly CellToken<T> CellToken;
		public readonly T ProposedValue;

		internal CellValueToken(CellToken<T> cellToken, T value)
		{
			CellToken = cellToken;
			ProposedValue = value;
		}

		internal CellValueToken<T> CopyToken(T value)
		{
			return new CellValueToken<T>(CellToken, value);
		}

		[NotNull]
		public BcfCell<T> Cell
		{
			get { return CellToken.Cell; }
		}

		[NotNull]
		public BcfColumn<T> Column
		{
			get { return CellToken.Column; }
		}

		[NotNull]
		public BcfRow Row
		{
			get { return CellToken.Row; }
		}

		[NotNull]
		public BcfTable Table
		{
			get { return CellToken.Table; }
		}

		[NotNull]
		public BcfDataSet DataSet
		{
			get { return CellToken.DataSet; }
		}
	}
}
