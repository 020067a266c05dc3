/*
 * Supplies the next value for a struct-typed column and learns from values already present. The
 * base class routes both the IBcfSequence<T> and IBcfSequence<T?> calls onto one abstract
 * Accept/Next pair that receives the column as an IBcfValueColumn. The integer and decimal
 * sequences keep a running counter: Next advances it by the step, Accept pushes it past any
 * observed value lying further in the step's direction, and Reset rewinds it so that the following
 * Next yields the start.
 */
using System;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
	public abstract class BcfValueSequenceBase<T> : IBcfSequence<T>, IBcfSequence<T?> where T : struct
	{
		public abstract void Accept([NotNull] IBcfValueColumn<T> valueColumn, T? value);

		public abstract T Next([NotNull] IBcfValueColumn<T> valueColumn);

		public abstract void Reset();

		void IBcfSequence<T>.Accept([NotNull] BcfColumn<T> column, T value)
		{
			Accept(column.AsValueColumn<T>(), value);
		}

		void IBcfSequence<T?>.Accept([NotNull] BcfColumn<T?> column, T? value)
		{
			Accept(column.AsValueColumn<T>(), value);
		}

		T IBcfSequence<T>.Next([NotNull] BcfColumn<T> column)
		{
			return Next(column.AsValueColumn<T>());
		}

		/// <summary>
		/// Next always produces a value, so the nullable result is never null.
		/// </summary>
		T? IBcfSequence<T?>.Next([NotNull] BcfColumn<T?> column)
		{
			return Next(column.AsValueColumn<T>());
		}
	}

	public class BcfSimpleValueSequence<T> : BcfValueSequenceBase<T> where T : struct
	{
		[NotNull]
		private readonly Func<T> _next;

		public BcfSimpleValueSequence([NotNull] Func<T> next)
		{
			_next = next ?? throw new ArgumentNullException(nameof(next));
		}

		/// <summary>
		/// Observed values are ignored, since every result comes from the supplied function.
		/// </summary>
		public override void Accept(IBcfValueColumn<T> valueColumn, T? value)
		{
		}

		public override T Next(IBcfValueColumn<T> valueColumn)
		{
			return _next();
		}

		public override void Reset()
		{
		}
	}

	public sealed class BcfIntegerSequence : BcfValueSequenceBase<int>
	{
		private int _current;

		private readonly int _start;
		private readonly int _step;

		public BcfIntegerSequence(int start = 0, int step = 1)
		{
			if (step == 0)
				throw new ArgumentException("Zero is not a valid step.", "step");
			_start = start;
			_step = step;
			Reset();
		}

		public override int Next(IBcfValueColumn<int> valueColumn)
		{
			_current += _step;
			return _current;
		}

		/// <summary>
		/// Only values ahead of the counter move it. With step 1 and counter 3, accepting 7 makes
		/// the next value 8, while accepting 2 or null changes nothing. A negative step mirrors
		/// this.
		/// </summary>
		public override void Accept(IBcfValueColumn<int> valueColumn, int? value)
		{
			if (!value.HasValue)
				return;

			if (_step > 0 && value > _current)
				_current = value.Value;
			if (_step < 0 && value < _current)
				_current = value.Value;
		}

		public override void Reset()
		{
			// Sits one step before the start so the first Next returns the start: start 10 and
			// step 5 leave 5 here, and Next then gives 10.
			_current = _start - _step;
		}
	}

	public sealed class BcfDecimalSequence : BcfValueSequenceBase<decimal>
	{
		private decimal _current;

		private readonly decimal _start;
		private readonly decimal _step;

		public BcfDecimalSequence(decimal start = 0M, decimal step = 1M)
		{
			if (step == 0M)
				throw new ArgumentException("Zero is not a valid step.", "step");
			_start = start;
			_step = step;
			Reset();
		}

		public override decimal Next(IBcfValueColumn<decimal> valueColumn)
		{
			_current += _step;
			return _current;
		}

		public override void Accept(IBcfValueColumn<decimal> valueColumn, decimal? value)
		{
			if (!value.HasValue)
				return;

			if (_step > 0 && value > _current)
				_current = value.Value;
			if (_step < 0 && value < _current)
				_current = value.Value;
		}

		public override void Reset()
		{
			_current = _start - _step;
		}
	}
}
