/*
 * Provides the typed column layer. BcfColumn<T> holds optional per-column handlers: converter,
 * formatter, trigger, value constraint, equality comparer, content comparison, sequence and
 * discard action. InitFlags packs the column index and the presence of each handler into one flag
 * word, and each handler setter updates its own bit afterwards. The class also supplies the
 * conversion, formatting, constraint and trigger steps used when cell values are set. BcfColumn<T,
 * TOptions> adds Table, Name and an options object, and it must assign Table before calling
 * InitFlags.
 */
using System;
using System.Collections.Generic;
using MelbeBex.BusinessModel.Design;
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
	public abstract class BcfColumn<T> : BcfColumn
	{
		[CanBeNull]
		private BcfTrigger<T> _trigger;
		[CanBeNull]
		private IEqualityComparer<T> _equalityComparer;
		[CanBeNull]
		private BcfConvert<T> _converter;
		[CanBeNull]
		private BcfFormat<T> _formatter;
		[CanBeNull]
		private BcfValueConstraint<T> _valueConstraint;
		[CanBeNull]
		private Func<T, T, bool> _contentEqualityComparison;
		[CanBeNull]
		private IBcfSequence<T> _sequence;

		internal BcfColumn(BcfColumnSetup<T> setup)
		{
			DefaultValue = setup.DefaultValue;
			DiscardAction = setup.DiscardAction;
			_sequence = setup.Sequence;

			_converter = setup.Converter;
			_formatter = setup.Formatter;

			_trigger = setup.Trigger;

			_equalityComparer = setup.EqualityComparer;
			_valueConstraint = setup.ValueConstraint;

			_contentEqualityComparison = setup.ContentEqualityComparison;
		}

		/// <summary>
		/// Copies only DefaultValue and Sequence from the original. All other handler fields stay
		/// null, so their flag bits stay clear in the matching InitFlags overload.
		/// </summary>
		internal BcfColumn(BcfTable table, BcfColumn<T> original, short index)
		{
			DefaultValue = original.DefaultValue;

			_sequence = original.Sequence;
		}

		/// <summary>
		/// Index bits are masked into the low part of the word, and each optional feature ORs in
		/// its own bit. Reads Table.DataSet, so Table must already be set.
		/// </summary>
		internal void InitFlags(short index, bool allowNull, BcfColumnSetup setup)
		{
			var flags = index & IndexMask;

			if (DiscardAction != null)
			{
				flags |= HasDiscardActionMask;
			}

			if (setup.IncludeInUndo)
			{
				flags |= IncludeInUndoMask;
			}

			if (setup.ShouldPersist)
			{
				flags |= ShouldPersistMask;
			}

			if (_trigger != null)
			{
				flags |= HasTriggerMask;
			}

			if (_valueConstraint != null)
			{
				flags |= HasValueConstraintsMask;
			}

			if (allowNull)
			{
				flags |= AllowNullMask;
			}

			if (Table.DataSet.GetSerializationSurrogateConverter<T>() != null)
			{
				flags |= HasSurrogateMask;
			}

			if (setup.IsOptimizerColumn)
			{
				flags |= IsOptimizerColumnMask;
			}

			if (_formatter != null)
			{
				flags |= HasFormatterMask;
			}

			if (_converter != null)
			{
				flags |= HasConverterMask;
			}

			if (_sequence != null)
			{
				flags |= HasSequenceMask;
			}

			SetFlags(flags);
		}

		/// <summary>
		/// Undo and persist bits come from the original column. Unlike the setup overload, this one
		/// sets no surrogate or optimizer bit.
		/// </summary>
		internal void InitFlags(short index, bool allowNull, BcfColumn original)
		{
			var flags = index & IndexMask;

			if (DiscardAction != null)
			{
				flags |= HasDiscardActionMask;
			}

			if (original.IncludeInUndo)
			{
				flags |= IncludeInUndoMask;
			}

			if (original.ShouldPersist)
			{
				flags |= ShouldPersistMask;
			}

			if (_trigger != null)
			{
				flags |= HasTriggerMask;
			}

			if (_valueConstraint != null)
			{
				flags |= HasValueConstraintsMask;
			}

			if (allowNull)
			{
				flags |= AllowNullMask;
			}

			if (_formatter != null)
			{
				flags |= HasFormatterMask;
			}

			if (_converter != null)
			{
				flags |= HasConverterMask;
			}

			if (_sequence != null)
			{
				flags |= HasSequenceMask;
			}

			SetFlags(flags);
		}

		/// <summary>
		/// Does nothing when there is no discard action or the cell holds null.
		/// </summary>
		internal override void DiscardValue(BcfRow row)
		{
			if (HasDiscardAction)
			{
				var value = this.GetValueUnchecked(row);
				if (value != null)
				{
					DiscardValue(value);
				}
			}
		}

		/// <summary>
		/// A value equal to DefaultValue under EqualityComparer is never passed to the discard
		/// action.
		/// </summary>
		internal void DiscardValue([NotNull] T value)
		{
			if (!EqualityComparer.Equals(DefaultValue, value))
			{
				DiscardAction(this, value);
			}
		}

		internal override void DiscardValueObject([NotNull] object valueObject)
		{
			DiscardValue((T)valueObject);
		}

		[CanBeNull]
		public T GetNextFromSequenceOrDefaultValue()
		{
			// When a sequence is set, each call asks it for the next value; otherwise every call
			// returns the same DefaultValue.
			return HasSequence ? Sequence.Next(this) : DefaultValue;
		}

		internal override object GetNextFromSequenceOrDefaultValueObject()
		{
			return GetNextFromSequenceOrDefaultValue();
		}

		#region Conversion

		internal abstract bool ConvertValue(object value, out T convertedValue);

		/// <exception cref="BcfValueConstraintException">the internally used column constraint has been violated.</exception>
		internal T ConvertValue(object value)
		{
			// A failed conversion becomes a constraint exception whose message names the expected
			// type.
			if (!ConvertValue(value, out T convertedValue))
			{
				throw new BcfValueConstraintException(Sr.ExMsgValueConstraintViolated(this,
					$"Wrong Type (expected: '{typeof(T).FullName}')"));
			}
			return convertedValue;
		}

		internal void TriggerInternal(CellValueToken<T> checkedCvt, [NotNull] BcfTransaction transaction)
		{
			// With a trigger and triggers enabled, the trigger decides when the value is stored
			// through the callback. Otherwise the value is stored at once under the given
			// transaction.
			if (HasTrigger && transaction.TriggersEnabled)
			{
				Trigger(
					checkedCvt.Cell,
					checkedCvt.ProposedValue,
					(force) =>
					{
						// The callback stores the value only when forced or when the column has no
						// function. It uses the data set's transaction current at callback time,
						// not the transaction passed in.
						if (force || !checkedCvt.Column.HasFunction)
						{
							checkedCvt.SetValueInternal(checkedCvt.DataSet.CurrentTransaction);
						}
					});
			}
			else
			{
				checkedCvt.SetValueInternal(transaction);
			}
		}

		/// <exception cref="BcfValueConstraintException">the internally used column constraint has been violated.</exception>
		internal void EnforceValueConstraints(CellValueToken<T> formattedCvt)
		{
			// The not-null check runs before the custom constraint, so the constraint never sees a
			// null that the column forbids.
			EnforceNotNullConstraint(formattedCvt.ProposedValue, formattedCvt.Cell);

			if (HasValueConstraint && !ValueConstraint(this, formattedCvt.ProposedValue))
			{
				// The exception carries the table name, column name and row id, which locate the
				// rejected cell.
				throw new BcfValueConstraintException(
					Sr.ExMsgValueConstraintViolated(formattedCvt.Column, "Value Constraint"),
					Table.Name, Name, (int)formattedCvt.Row.RowIdInternal);
			}
		}

		internal abstract void EnforceNotNullConstraint(T value, BcfCell<T> cell);

		[CanBeNull]
		public BcfFunction<T> Function { get; internal set; }

		internal override BcfFunction GetFunction() => Function;

		#endregion

		#region Properties

		[CanBeNull]
		public BcfConvert<T> Converter
		{
			get => _converter;
			set
			{
				_converter = value;
				SetFlag(value != null, HasConverterMask);
			}
		}

		[CanBeNull]
		public BcfFormat<T> Formatter
		{
			get => _formatter;
			set
			{
				// Key columns reject any non-null formatter with NotSupportedException before the
				// field changes.
				if (IsKeyColumn)
				{
					EnforceFormatIsNull(value);
				}

				_formatter = value;
				SetFlag(value != null, HasFormatterMask);
			}
		}

		[CanBeNull]
		public T DefaultValue { get; set; }

		[CanBeNull]
		public BcfDiscard<T> DiscardAction { get; }

		[CanBeNull]
		public BcfTrigger<T> Trigger
		{
			get => _trigger;
			set
			{
				_trigger = value;
				SetFlag(value != null, HasTriggerMask);
			}
		}

		[NotNull]
		public IEqualityComparer<T> EqualityComparer
		{
			// A stored null means the default comparer, so the getter never returns null.
			get => _equalityComparer ?? EqualityComparer<T>.Default;
			set
			{
				if (IsKeyColumn)
				{
					EnforceDefaultEqualityComparer(value);
				}

				// null equality comparer -> default equality comparer
				if (value == EqualityComparer<T>.Default)
				{
					value = null;
				}
				_equalityComparer = value;
			}
		}

		[CanBeNull]
		public Func<T, T, bool> ContentEqualityComparison
		{
			get => _contentEqualityComparison;
			set => _contentEqualityComparison = value;
		}

		public bool CompareContent(T left, T right)
		{
			// A content comparison, when set, replaces EqualityComparer entirely for this method.
			if (_contentEqualityComparison != null)
			{
				return _contentEqualityComparison(left, right);
			}

			return EqualityComparer.Equals(left, right);
		}

		[CanBeNull]
		public BcfValueConstraint<T> ValueConstraint
		{
			get => _valueConstraint;
			set
			{
				if (IsKeyColumn)
				{
					EnforceValueConstraintIsNull(value);
				}

				_valueConstraint = value;
				SetFlag(value != null, HasValueConstraintsMask);
			}
		}

		[CanBeNull]
		public IBcfSequence<T> Sequence
		{
			get => _sequence;
			set
			{
				_sequence = value;
				SetFlag(value != null, HasSequenceMask);
				// Tells the table to reset its has-sequence evaluation after the sequence changes.
				Table.ResetHasSequenceColumnEvalueated();
			}
		}

		#endregion

		#region Column Options

		/// <summary>
		/// Throws NotSupportedException on the first option a key column may not have. A null
		/// comparer field passes, because it stands for the default.
		/// </summary>
		internal override void EnforceKeyColumnOptions()
		{
			EnforceFunctionIsNull(Function);
			EnforceFormatIsNull(Formatter);
			EnforceDefaultEqualityComparer(_equalityComparer);
			EnforceValueConstraintIsNull(ValueConstraint);
		}

		private void EnforceFunctionIsNull(BcfFunction function)
		{
			if (function != null)
			{
				throw new NotSupportedException($"Table '{Table.Name}' Column '{Name}': " +
												  "Can not compute Key columns.");
			}
		}

		private void EnforceFormatIsNull(BcfFormat<T> format)
		{
			if (format != null)
			{
				throw new NotSupportedException($"Table '{Table.Name}' Column '{Name}': " +
												  "Key-Columns do not support formatting.");
			}
		}

		private void EnforceDefaultEqualityComparer(IEqualityComparer<T> comparer)
		{
			if (comparer != null && comparer != EqualityComparer<T>.Default)
			{
				throw new NotSupportedException($"Table '{Table.Name}' Column '{Name}': " +
												  "Key-Columns do not support non default equality comparer.");
			}
		}

		private void EnforceValueConstraintIsNull(BcfValueConstraint<T> constraint)
		{
			if (constraint != null)
			{
				throw new NotSupportedException($"Table '{Table.Name}' Column '{Name}': " +
												  "Key columns do not support value constraints.");
			}
		}

		#endregion

		#region Convert, Format and Sequencing

		internal override void AcceptSequence(BcfRow row)
		{
			// Assumes a sequence is set; unlike ResetSequence there is no HasSequence check here.
			Sequence.Accept(this, this.GetValueUnchecked(row));
		}

		internal override void ResetSequence()
		{
			if (HasSequence)
			{
				Sequence.Reset();
			}
		}

		public T ConvertAndFormat(object value)
		{
			// Throws BcfValueConstraintException when conversion fails; TryConvertAndFormat
			// returns false instead.
			var convertedValue = ConvertValue(value);
			return FormatValue(convertedValue);
		}

		public T FormatValue(T value)
		{
			if (!HasFormatter)
			{
				return value;
			}

			return Formatter(this, value);
		}

		public bool TryConvertAndFormat(object value, out T result)
		{
			if (ConvertValue(value, out T convertedValue))
			{
				result = HasFormatter ? Formatter(this, convertedValue) : convertedValue;
				return true;
			}

			// On failed conversion the formatter is skipped and result is default(T).
			result = default(T);
			return false;
		}

		internal override bool TryConvertAndFormatInternal(object value, out object result)
		{
			var success = TryConvertAndFormat(value, out T convertedValue);
			result = convertedValue;
			return success;
		}

		#endregion

		#region others

		public override object GetDefaultValue() => DefaultValue;

		internal override void CheapCopy(BcfRow sourceRow, BcfRow targetRow)
		{
			// Passes both rows' cells for this column to the cell type's own copy routine.
			BcfCell<T>.CheapCopy(this,
				sourceRow.Cells.GetUnchecked<T>(this),
				targetRow.Cells.GetUnchecked<T>(this));
		}


		#endregion
	}

	public abstract class BcfColumn<T, TOptions> : BcfColumn<T>
	{
		[CanBeNull]
		public TOptions Options { get; set; }

		public override object GetOptions() => Options;

		/// <summary>
		/// A value of another type throws InvalidCastException.
		/// </summary>
		public override void SetOptions(object options)
		{
			Options = (TOptions) options;
		}

		internal BcfColumn(BcfTable table, BcfColumnSetup<T> setup,
			short index, bool allowNull, [CanBeNull] TOptions options)
			: base(setup)
		{
			// Table must be set before InitFlags, which queries Table.DataSet for a surrogate
			// converter. The base constructor has already copied the handlers from setup, so their
			// flag bits are computed correctly.
			Table = table;
			// A setup without a name fails with an ArgumentException naming the table.
			Name = setup.Name ?? throw new ArgumentException($"Table {table.Name}: Column with Name == null.");

			Options = options;

			InitFlags(index, allowNull, setup);
		}

		internal BcfColumn(BcfTable table, BcfColumn<T> original, short index)
			: base(table, original, index)
		{
			Table = table;
			Name = original.Name;

			InitFlags(index, original.AllowNull, original);
		}


		public override BcfTable Table { get; }

		public override string Name { get; }

		#region visitor

		/// <summary>
		/// Sealed first dispatch sends every column to VisitColumn; type-specific dispatch is left
		/// to Accept2 in concrete columns.
		/// </summary>
		internal sealed override void Accept1(BcfDataSetVisitorBase visitor)
		{
			visitor.VisitColumn(this);
		}

		internal sealed override TResult Accept1<TResult, TArg>(BcfDataSetVisitorBase<TResult, TArg> visitor, TArg arg)
		{
			return visitor.VisitColumn(this, arg);
		}

		internal abstract void Accept2(BcfDataSetVisitorBase visitor);

		internal abstract TResult Accept2<TResult, TArg>(BcfDataSetVisitorBase<TResult, TArg> visitor, TArg arg);

		#endregion
	}
}
