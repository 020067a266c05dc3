/*
 * Lets callers test rows on one column without knowing its value type: Create rejects a null
 * column or predicate and returns a RowFilter<T>, which keeps both and exposes the column untyped.
 */
using System;
using MelbeBex.BusinessModel;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Windows
{
	/// <summary>
	/// Tests rows against one column; the typed predicate sees only that column's value.
	/// </summary>
	public abstract class BcfRowFilter
	{
		[NotNull]
		public static BcfRowFilter Create<T>([NotNull] BcfColumn<T> column, [NotNull] Func<T, bool> predicate)
		{
			if (column == null)
			{
				throw new ArgumentNullException(nameof(column));
			}
			if (predicate == null)
			{
				throw new ArgumentNullException(nameof(predicate));
			}
			return new RowFilter<T>(column, predicate);
		}

		public abstract BcfColumn Column { get; }
		internal abstract bool Matches(BcfRow row);
	}

	internal class RowFilter<T> : BcfRowFilter
	{
		private readonly BcfColumn<T> _column;
		private readonly Func<T, bool> _predicate;

		public RowFilter(BcfColumn<T> column, Func<T, bool> predicate)
		{
			_column = column;
			_predicate = predicate;
		}

		public override BcfColumn Column { get { return _column; } }
		/// <summary>
		/// Reads the row's value for the stored column on every call and returns the predicate's
		/// answer as is.
		/// </summary>
		internal override bool Matches(BcfRow row) { return _predicate(row.GetValue(_column)); }
	}
}
