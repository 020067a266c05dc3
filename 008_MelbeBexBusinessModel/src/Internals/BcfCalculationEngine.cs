/*
 * Reads a typed column value from rows reached by walking relation steps from a calculating row,
 * and keeps the records that tie optimizer columns and relations to those steps. CreateRootStep
 * and then CreateRelationStep build the chain of steps from the access path. Any step towards
 * child rows makes the parameter return arrays. LinkWithOptimizedColumn records a found optimizer
 * column in a LinkRegister, whose dictionaries key on object identity. The value getters resolve
 * rows through ParameterHelper and read the stored column from each row, and KeyValue turns key
 * column values into a hashable tuple.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Internals
{
	/// <summary>
	/// Pairs a parameter with the relation step at which its optimizer column was found; the step
	/// is null when the column was found directly in the table passed to LinkWithOptimizedColumn.
	/// </summary>
	internal struct ColumnStep
	{
		public ColumnStep(LinkedParameter parameter,RelationStepBase relationStep)
		{
			Parameter = parameter;
			RelationStep = relationStep;
		}

		public LinkedParameter Parameter { get; }
		public RelationStepBase RelationStep { get; }
	}

	/// <summary>
	/// The hash is computed once in the constructor, so the Values array must not be altered
	/// afterwards or lookups of equal keys would miss.
	/// </summary>
	internal struct KeyValue : IEquatable<KeyValue>
	{
		internal readonly object[] Values;
		private readonly int _hashCode;

		/// <summary>
		/// Reads one value per key column, in key column order, so two rows with equal key cells
		/// give equal keys.
		/// </summary>
		public KeyValue(BcfColumn[] keyColumns, BcfRow row)
		{
			var values = new object[keyColumns.Length];

			for (int i = 0; i < keyColumns.Length; i++)
			{
				values[i] = row.Cells.GetUnchecked(keyColumns[i]).GetValueObject();
			}

			Values = values;
			_hashCode = Util.GetItemsHashCode(values);
		}

		/// <summary>
		/// Converts each raw value with the column at the same index, so keyColumns needs at least
		/// as many entries as keyValues. The first value that fails conversion raises
		/// ArgumentException with its index, e.g. index=1 for the second value.
		/// </summary>
		public KeyValue(BcfColumn[] keyColumns, object[] keyValues)
		{
			var values = new object[keyValues.Length];

			for (int i = 0; i < keyValues.Length; i++)
			{
				if (keyColumns[i].TryConvertAndFormatInternal(keyValues[i], out values[i]))
				{
					continue;
				}

				throw new ArgumentException(
					string.Format("Failed to convert the keyvalue('{0}';index={1}) to columntype '{2}'.",
						keyValues[i] ?? "{null}", i, keyColumns[i].ValueType));
			}
			_hashCode = Util.GetItemsHashCode(values);
			Values = values;
		}

		public override int GetHashCode()
		{
			return _hashCode;
		}

		[ExcludeFromCodeCoverage]
		public bool Equals(KeyValue other)
		{
			// The cached hashes act as a cheap reject before the values are compared pairwise with
			// their default equality.
			return _hashCode == other._hashCode &&
			       Values.SequenceEqual(other.Values);
		}

		[ExcludeFromCodeCoverage]
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj))
			{
				return false;
			}
			return obj is KeyValue && Equals((KeyValue)obj);
		}
	}

	/// <summary>
	/// All three dictionaries compare keys by reference, so two distinct but equal columns or
	/// relations get separate entries.
	/// </summary>
	internal class LinkRegister
	{
		public Dictionary<BcfColumn, LinkedList<ColumnStep>> Columns =
			new Dictionary<BcfColumn, LinkedList<ColumnStep>>(ReferenceComparer<BcfColumn>.Default);

		/// <summary>
		/// Get-or-create: the first request for a column adds an empty list, so callers never
		/// receive null.
		/// </summary>
		private LinkedList<ColumnStep> Get(BcfColumn column)
		{
			LinkedList<ColumnStep> steps;
			if (Columns.TryGetValue(column, out steps))
			{
				return steps;
			}

			steps = new LinkedList<ColumnStep>();
			Columns.Add(column, steps);
			return steps;
		}

		/// <summary>
		/// Appends, so steps keep their registration order; registering the same pair twice gives
		/// two entries.
		/// </summary>
		public void AddColumnStep([NotNull] BcfColumn column, [NotNull] LinkedParameter parameter, [CanBeNull] RelationStepBase relationStep)
		{
			var steps = Get(column);
			steps.AddLast(new ColumnStep(parameter, relationStep));
		}

		public Dictionary<BcfRelation, LinkedList<RelationStepBase>> ParentSteps =
			new Dictionary<BcfRelation, LinkedList<RelationStepBase>>(ReferenceComparer<BcfRelation>.Default);

		public Dictionary<BcfRelation, LinkedList<RelationStepBase>> ChildSteps =
			new Dictionary<BcfRelation, LinkedList<RelationStepBase>>(ReferenceComparer<BcfRelation>.Default);

		/// <summary>
		/// Same get-or-create rule as Get, for relations; GetChildSteps keeps its own separate
		/// dictionary.
		/// </summary>
		public LinkedList<RelationStepBase> GetParentSteps(BcfRelation relation)
		{
			LinkedList<RelationStepBase> steps;
			if (ParentSteps.TryGetValue(relation, out steps))
			{
				return steps;
			}

			steps = new LinkedList<RelationStepBase>();
			ParentSteps.Add(relation, steps);
			return steps;
		}

		public LinkedList<RelationStepBase> GetChildSteps(BcfRelation relation)
		{
			LinkedList<RelationStepBase> steps;
			if (ChildSteps.TryGetValue(relation, out steps))
			{
				return steps;
			}

			steps = new LinkedList<RelationStepBase>();
			ChildSteps.Add(relation, steps);
			return steps;
		}
	}

	internal abstract class RelationalLinkedParameter : LinkedParameter
	{
		/// <summary>
		/// Set only when LinkWithOptimizerColumnInTable finds the named column; otherwise it stays
		/// null.
		/// </summary>
		private BcfColumn _optimizerColumn;

		public RelationalLinkedParameter(BcfCalculator calculator,Design.IBcfLinkedParameterSetup setup) : base(calculator, setup)
		{
			AccessPath = setup.ParameterAccessPath;
		}

		[NotNull]
		public override Design.BcfParameterAccessPath AccessPath { get; }


		/// <summary>
		/// Gives one cell per reached row when the parameter returns arrays, else at most one cell;
		/// no reachable row gives an empty sequence. The array case is lazy and reads cells only
		/// when enumerated.
		/// </summary>
		internal override IEnumerable<BcfCell> GetCells(BcfRow calculatingRow)
		{
			if (ReturnsArray)
			{
				ArrayBox<BcfRow> rows = ParameterHelper.GetRows2(calculatingRow, this);
				if (rows == null || rows.Count == 0)
				{
					return Enumerable.Empty<BcfCell>();
				}
				return rows.Select(r => r.Cells.GetUnchecked(ColumnInternal));
			}
			else
			{
				BcfRow row = ParameterHelper.GetRow2(calculatingRow, this);
				if (row == null)
				{
					return Enumerable.Empty<BcfCell>();
				}

				return new[] { row.GetCell(ColumnInternal) };
			}
		}

		[CanBeNull]
		internal RelationStepBase RootStep { get; set; }


		/// <summary>
		/// With isOptimizerFunc, a column is sought only for paths of two or more steps, in the
		/// table the root step leads to (its child table for a to-many step, else its parent
		/// table), under the name at path index 1; RootStep must already be set. Otherwise the name
		/// at index 0 is sought in the given table with no step. A missing column registers
		/// nothing.
		/// </summary>
		internal void LinkWithOptimizedColumn(BcfTable table, LinkRegister linkRegister, bool isOptimizerFunc)
		{
			if (isOptimizerFunc)
			{
				if (AccessPath.RelationStepCount > 1)
				{
					RelationStepBase step = RootStep;
					BcfTable stepTable = step.ToMany ? step.Relation.ChildTable : step.Relation.ParentTable;

					LinkWithOptimizerColumnInTable(stepTable, AccessPath.GetOptimizerColumnName(1), step, linkRegister);
				}
			}
			else
			{
				LinkWithOptimizerColumnInTable(table, AccessPath.GetOptimizerColumnName(0), null, linkRegister);
			}
		}

		private void LinkWithOptimizerColumnInTable(BcfTable table, string optimizerColumnName,
			RelationStepBase relationStep, LinkRegister linkRegister)
		{
			BcfColumn optimizerColumn;
			if (table.Columns.TryGetColumn(optimizerColumnName, out optimizerColumn))
			{
				linkRegister.AddColumnStep(optimizerColumn, this, relationStep);
				_optimizerColumn = optimizerColumn;
				HasOptimizerColumn = true;
			}
		}

		internal BcfColumn OptimizerColumn
		{
			get { return _optimizerColumn; }
		}

		// For an item of a tuple parameter: the access path begins with the tuple's relation steps,
		// and the item's own steps follow them.

		internal int ItemStepCount
		{
			// Example: a path of three steps whose owning tuple parameter has one step gives two
			// item steps.
			get { return AccessPath.RelationStepCount - OwningTupleParameter.RelationStepCount; }
		}

		[CanBeNull]
		internal BcfColumn ItemOptimizerColumn { get; set; }

		internal int ItemOptimizerStepCount { get; set; }

		internal bool HasItemOptimizerColumn
		{
			get { return ItemOptimizerColumn != null; }
		}

		/// <summary>
		/// Builds the first step from path index 0; a step that does not go to a parent goes to
		/// child rows, which sets ReturnsArray.
		/// </summary>
		internal RelationStepBase CreateRootStep([NotNull] BcfDataSet dataSet, LinkRegister linkRegister)
		{
			Design.BcfRelationStep relationStep = AccessPath.RelationSteps[0];
			string relationName = relationStep.RelationName;
			bool isForward = !relationStep.ToParent;
			BcfRelation relation = dataSet.Relations[relationName];

			if (isForward)
			{
				ReturnsArray = true;
			}

			return new RootRelationStep(relation, isForward, this, linkRegister);
		}

		/// <summary>
		/// Chains the step at stepIndex under parentStep and carries its DistinctRows setting.
		/// Nothing here clears ReturnsArray, so one child-direction step anywhere in the chain
		/// makes the whole parameter multi-row.
		/// </summary>
		internal RelationStepBase CreateRelationStep([NotNull] BcfDataSet dataSet, int stepIndex, [NotNull] RelationStepBase parentStep, LinkRegister linkRegister)
		{
			Design.BcfRelationStep relationStep = AccessPath.RelationSteps[stepIndex];
			string relationName = relationStep.RelationName;
			bool isForward = !relationStep.ToParent;
			BcfRelation relation = dataSet.Relations[relationName];

			if (isForward)
			{
				ReturnsArray = true;
			}

			return new RelationStep(relation, isForward, relationStep.DistinctRows, parentStep, linkRegister);
		}

		internal override string SourceColumnName
		{
			get { return AccessPath.SourceColumnName; }
		}
	}

	internal sealed class RelationalLinkedParameter<TValue> : RelationalLinkedParameter, IBcfParameter<TValue>
    {
	    [CanBeNull]
	    private BcfColumn<TValue> Column;

	    internal RelationalLinkedParameter(BcfCalculator calculator, Design.BcfLinkedParameterSetup<TValue> setup)
			: base(calculator,setup)
		{
		}

	    [ExcludeFromCodeCoverage]
	    public TValue GetValue(BcfRow calculatingRow)
	    {
		    // Checks run in order: a valid calculating row, then single-row mode, then a column. A
		    // row that cannot be reached yields default(TValue), e.g. 0 for int.
		    EnforceValidCalculatingRow(calculatingRow);

	        if (ReturnsArray)
	        {
	            throw new InvalidOperationException("Parameter is linked with multiple rows. Use GetValueArray(calculatingRow) or GetValueEnumerable(calculatingRow).");
	        }

	        if (Column == null)
	        {
	            throw new InvalidOperationException("Operation is invalid on optimizer parameter");
	        }

	        BcfRow row = ParameterHelper.GetRowFromRelationStep(RootStep, calculatingRow);
	        if (row == null)
	        {
	            return default(TValue);
	        }
	        return Column.GetValueUnchecked(row);
		}

        /// <summary>
        /// Skips every check of GetValue and resolves the row through GetRow2 instead of the root
        /// step.
        /// </summary>
        public TValue GetValueUnchecked(BcfRow calculatingRow)
        {
            BcfRow row =  ParameterHelper.GetRow2(calculatingRow, this);
            if (row == null)
            {
                return default(TValue);
            }
            return Column.GetValueUnchecked(row);
        }

	    [NotNull]
	    private TValue[] GetValueArray(ArrayBox<BcfRow> rows)
	    {
		    // No rows gives EmptyArray<TValue>.Value, the same instance on every call, so callers
		    // must not write into it.
		    if (rows == null || rows.Count == 0)
		    {
			    return EmptyArray<TValue>.Value;
		    }
		    var array = new TValue[rows.Count];
		    for (int i = 0; i < array.Length; i++)
		    {
			    array[i] = Column.GetValueUnchecked(rows[i]);
		    }
		    return array;
		}

	    [ExcludeFromCodeCoverage]
	    public TValue Value
	    {
		    get
		    {
			    // Both accessors always throw; values are read per calculating row through the
			    // getters.
			    throw new InvalidOperationException("Method not supported on parameters having CanSetValue = false.");
		    }
		    set
		    {
			    throw new InvalidOperationException("Method not supported on parameters having CanSetValue = false.");
		    }
	    }

	    public TValue[] GetValueArray(BcfRow calculatingRow)
	    {
		    EnforceValidCalculatingRow(calculatingRow);

		    // Refuses single-row parameters, then walks the chain from RootStep; values are copied
		    // into a new array at call time.
		    if (!ReturnsArray)
		    {
			    throw new InvalidOperationException("Parameter is not linked with multiple rows. Use GetParameterValue(calculatingRow).");
		    }
		    ArrayBox<BcfRow> rows = ParameterHelper.GetRowsFromRelationStep(RootStep, calculatingRow);
		    return GetValueArray(rows);
		}

	    public TValue[] GetValueArrayUnchecked(BcfRow calculatingRow)
	    {
			ArrayBox<BcfRow> rows = ParameterHelper.GetRows2(calculatingRow, this);
			return GetValueArray(rows);
	    }

		[NotNull]
	    private IEnumerable<TValue> GetValueEnumerable(ArrayBox<BcfRow> rows)
	    {
			// Lazy: column values are read when the sequence is enumerated, not when it is
			// returned.
			if (rows == null || rows.Count == 0)
			{
				return EmptyArray<TValue>.Value;
			}

			return rows.Select(r => Column.GetValueUnchecked(r));
		}

	    public IEnumerable<TValue> GetValueEnumerable(BcfRow calculatingRow)
	    {
		    EnforceValidCalculatingRow(calculatingRow);

		    if (!ReturnsArray)
		    {
			    throw new InvalidOperationException("Parameter is not linked with multiple rows. Use GetParameterValue(calculatingRow).");
		    }

		    ArrayBox<BcfRow> rows = ParameterHelper.GetRowsFromRelationStep(RootStep, calculatingRow);
		    return GetValueEnumerable(rows);
		}

	    public IEnumerable<TValue> GetValueEnumerableUnchecked(BcfRow calculatingRow)
	    {
		    ArrayBox<BcfRow> rows = ParameterHelper.GetRows2(calculatingRow, this);
		    return GetValueEnumerable(rows);
		}

	    internal override BcfColumn ColumnInternal
	    {
		    get { return Column; }
		    // The cast throws InvalidCastException when the assigned column holds another value
		    // type.
		    set { Column = (BcfColumn<TValue>)value; }
	    }

		#region values of source rows and tuple items

		public TValue[] GetValueArray(IEnumerable<BcfRow> sourceRows) => this.GetSourceValues<TValue>(sourceRows).ToArray();

		public IEnumerable<TValue> GetValueEnumerable(IEnumerable<BcfRow> sourceRows) => this.GetSourceValues<TValue>(sourceRows);

		public TValue[] GetValueArrayUnchecked(BcfReadOnlyArrayList<BcfRow> sourceRows) => this.GetSourceValues<TValue>(sourceRows).ToArray();

		public IEnumerable<TValue> GetValueEnumerableUnchecked(BcfReadOnlyArrayList<BcfRow> sourceRows) => this.GetSourceValues<TValue>(sourceRows);

		/// <summary>
		/// This parameter is not a tuple item, so every item accessor throws the exception built by
		/// NotATupleItem.
		/// </summary>
		public TValue GetItemValue(BcfRow tupleSourceRow) => throw NotATupleItem();

		public TValue GetItemValueUnchecked(BcfRow tupleSourceRow) => throw NotATupleItem();

		public TValue[] GetItemValueArray(BcfRow tupleSourceRow) => throw NotATupleItem();

		public TValue[] GetItemValueArrayUnchecked(BcfRow tupleSourceRow) => throw NotATupleItem();

		public IEnumerable<TValue> GetItemValueEnumerable(BcfRow tupleSourceRow) => throw NotATupleItem();

		public IEnumerable<TValue> GetItemValueEnumerableUnchecked(BcfRow tupleSourceRow) => throw NotATupleItem();

		/// <summary>
		/// Goes through the checked getters and boxes an array for a multi-row parameter, else the
		/// single value.
		/// </summary>
		internal override object GetValueObject(BcfRow calculatingRow) => this.ReturnsArray ? (object)this.GetValueArray(calculatingRow) : this.GetValue(calculatingRow);

		internal override void Accept(BcfDataSetVisitorBase visitor)
		{
			visitor.VisitParameter(this);
		}

		internal override TResult Accept<TResult, TArg>(BcfDataSetVisitorBase<TResult, TArg> visitor, TArg arg)
		{
			return visitor.VisitParameter(this, arg);
		}

		#endregion
	}
}
