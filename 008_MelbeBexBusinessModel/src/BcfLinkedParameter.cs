/*
 * Parameters that read a value by following a dot-separated access path from a row through
 * relations to a column. The constructor splits the path into segments, and CreateRelationStep
 * builds a relation step for a segment, decoding its markers. A column step, kept by each typed
 * subclass as its own ColumnStep<TValue> through ColumnStepInternal, reads the final value.
 * LinkWithOptimizerColumn may find a column named by part of the path and register this parameter
 * on it, and SourceColumns reports that column together with the step's column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeBex.BusinessModel.Design;
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
    public abstract class BcfLinkedParameter
        : BcfParameter
    {
        private BcfColumn _optimizerColumn;

        internal BcfLinkedParameter(short index, BcfCalculator calculator, IBcfLinkedParameterSetup setup)
            : base(index, calculator, (BcfParameterSetup)setup)
        {
            var accessPath = setup.AccessPath;
            // Example: "A.B.C" becomes three segments, and each one may carry the markers handled
            // in CreateRelationStep.
            _accessPath = accessPath.Split('.');
            TagCells = setup.TagCells;
        }

        public bool TagCells { get; }

        internal IEnumerable<BcfCell> GetCells(object rows)
        {
            // A null input gives no cells and a single BcfRow gives one cell. Anything else must
            // be an IReadOnlyList<BcfRow>, or the cast throws. The list result is lazy and
            // resolves the column for each row as it is enumerated.
            if (rows == null)
                return Enumerable.Empty<BcfCell>();

            if (rows is BcfRow row)
                return new [] { row.Cells[ColumnStepInternal.GetColumn()] };
            
            return ((IReadOnlyList<BcfRow>)rows).Select(rr => rr.Cells[ColumnStepInternal.GetColumn()]);	
        }

        [NotNull]
        public IEnumerable<BcfColumn> SourceColumns
        {
            get
            {
                // Either column may be missing, so this yields zero, one or two columns, with the
                // optimizer column first.
                if (OptimizerColumn != null)
                    yield return OptimizerColumn;

                if (ColumnStepInternal != null)
                    yield return ColumnStepInternal.GetColumn();
            }
        }

        internal IAccessStep RootStep { get; set; }

        [NotNull]
        private readonly string[] _accessPath;


        internal abstract ColumnStep ColumnStepInternal { get; set; }

        #region Optimizer Stuf

        internal void LinkWithOptimizerColumn(BcfTable table)
        {
            // A single-segment path has no leading segments that could name an optimizer column.
            if (AccessPathLength < 2)
                return;
// ReSharper disable PossibleNullReferenceException
            if (Function?.Column.Defined == false )
// ReSharper restore PossibleNullReferenceException
            {
                // When the owning function's column is not defined, a two-segment path stays
                // unlinked. A longer path looks in the table the root relation step reaches (the
                // child table for to-many, otherwise the parent table) for the column named by the
                // segments after the first, e.g. "B.C" for "A.B.C".
                if (AccessPathLength != 2)
                {
                    var step = (RelationStep)RootStep;
                    var optimizerTable = step.ToMany ? step.Relation.ChildTable : step.Relation.ParentTable;
                    LinkWithOptimizerColumnInTable(optimizerTable, _accessPath.Skip(1), step);
                }
                return;
            }
            // Reached when Function is null or its column is defined. It looks in the given table
            // for the column named by all but the last segment, e.g. "A.B" for "A.B.C".
            LinkWithOptimizerColumnInTable(table, _accessPath.Take(_accessPath.Length - 1), null);
        }

        private void LinkWithOptimizerColumnInTable(BcfTable table, IEnumerable<string> path, RelationStep relationStep)
        {
            var pathStr = string.Join(".", path);
            var clm = table.Columns.TryGetColumn(pathStr);
            // If no column matches, any optimizer column linked earlier stays as it was.
            if (clm != null)
            {
                _optimizerColumn = clm;
                clm.AddOptimizerColumnStep(this, relationStep);
            }
        }

        internal BcfColumn OptimizerColumn => _optimizerColumn;
        #endregion Optimizer Stuf

        #region Access Path

        internal int AccessPathLength => _accessPath.Length;

        internal string LastAccessStep => _accessPath[_accessPath.Length - 1];

        internal RelationStep CreateRelationStep(BcfDataSet dataSet, int stepIndex, RelationStep parentStep)
        {
            var accStep = _accessPath[stepIndex];
            // A leading '+' sets bypass. A trailing '*' forces a to-one step and '%' a to-many
            // step; otherwise the step is to-many unless bypass is set. Examples: "+Items%" gives
            // bypass and to-many, "-Parent" gives to-many, "Parent*" gives to-one. The markers are
            // trimmed before the lookup, and an empty segment makes accStep[0] throw.
            var bypassAttribute = accStep[0] == '+';
            var lastChar = accStep[accStep.Length - 1];
            bool toMany = lastChar == '*' ? false : lastChar == '%' ? true : !bypassAttribute;
            accStep = accStep.TrimStart('+', '-').TrimEnd('*', '%');

            BcfRelation relation;
            dataSet.Relations.TryGetRelation(accStep, out relation);
            return new RelationStep(relation, bypassAttribute, toMany, parentStep);
        }

        #endregion Access Path

        internal bool IsDirectSelfReference
        {
            get
            {
                // True only when the root step is a column step that reads the same column as the
                // owning Function.
                if (RootStep is ColumnStep step)
                {
// ReSharper disable once PossibleNullReferenceException
                    if (step.GetColumn() == Function?.Column)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }

    public sealed class BcfLinkedParameter<TValue>
        : BcfLinkedParameter
    {
        internal BcfLinkedParameter(short index, BcfCalculator calculator, BcfLinkedParameterSetup<TValue> setup)
			: base(index, calculator, setup)
        {
        }

        #region Properties

        [CanBeNull]
        private ColumnStep<TValue> ColumnStep { get; set; }

        #endregion

        public TValue GetValue(BcfRow row)
        {
            // A null row gives default(TValue) without touching ColumnStep.
            return row == null ? default(TValue) : ColumnStep.GetValue(row);
        }

        [NotNull]
        public TValue[] GetValueArray(BcfArrayBox<BcfRow> rows)
        {
            // A null box gives the shared empty array; otherwise the rows' underlying
            // ImmutableArray is passed on.
            return rows == null ? EmptyArray<TValue>.Value : ColumnStep.GetValueArray(rows.Array);
        }

        [NotNull]
        public IEnumerable<TValue> GetValueEnumerable(BcfArrayBox<BcfRow> rows)
        {
            return rows == null ? Enumerable.Empty<TValue>() : ColumnStep.GetValueEnumerable(rows.Array);
        }


	    internal override ColumnStep ColumnStepInternal
        {
            get => ColumnStep;
            // Assigning a step of another value type throws InvalidCastException.
            set => ColumnStep = (ColumnStep<TValue>)value;
        }
    }

    public sealed class BcfNullableLinkedParameter<TValue>
		: BcfLinkedParameter where TValue : struct
    {
        internal BcfNullableLinkedParameter(short index, BcfCalculator calculator, BcfNullableLinkedParameterSetup<TValue> setup)
			: base(index, calculator, setup)
        {
        }

        [CanBeNull]
        private ColumnStep<TValue> ColumnStep { get; set; }

        public TValue? GetValue(BcfRow row)
        {
            // A null row gives null; otherwise the step's value is returned as TValue?.
            return row == null ? (TValue?)null : ColumnStep.GetValue(row);
        }

		internal override ColumnStep ColumnStepInternal
		{
			get => ColumnStep;
			set => ColumnStep = (ColumnStep<TValue>)value;
		}
    }
}
