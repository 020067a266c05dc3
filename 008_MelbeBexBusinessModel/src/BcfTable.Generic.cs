/*
 * Adds strongly typed access on top of the untyped BcfTable base. BcfTable<TRow> seals the base's
 * row-creation hook so it calls the abstract CreateRow, and its row accessors cast the base
 * results to TRow. BcfTable<TRow, TOptions> adds a typed options value, read from the table setup
 * at construction, and visitor dispatch. Enumeration, Count and indexing read the table's Rows
 * collection. The typed enumerators cast that collection's Immutable snapshot to
 * RowArrayBox<TRow>, and EmptyArray and ArrayFromList here are what produce that type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
    public abstract class BcfTable<TRow, TOptions> : BcfTable<TRow>
        where TRow : BcfRow
    {
        protected BcfTable([NotNull] BcfTableBuilder builder) : base(builder)
        {
            // The options object from the setup must be a TOptions, or construction throws
            // InvalidCastException; null is accepted when TOptions is a reference type.
            Options = (TOptions)builder.TableSetup.Options;
        }

        internal BcfTable([NotNull] BcfDataSet tempDataSet, [NotNull] BcfTable originalTable, Func<BcfColumn, bool> columnPredicate) : base(tempDataSet, originalTable, columnPredicate)
        {
        }
        
        [CanBeNull]
        public TOptions Options { get; set; }

        public override object GetOptions()
        {
            return Options;
        }

        public override void SetOptions(object options)
        {
            // The same cast rule as in the constructor applies, so a value of the wrong type
            // throws here.
            Options = (TOptions)options;
        }

        internal override void Accept(BcfDataSetVisitorBase visitor)
        {
            visitor.VisitTable(this);
        }

        internal override TResult Accept<TResult, TArg>(BcfDataSetVisitorBase<TResult, TArg> visitor, TArg arg)
        {
            return visitor.VisitTable(this, arg);
        }
    }

    public abstract class BcfTable<TRow> : BcfTable, IReadOnlyList<TRow>
        where TRow : BcfRow
    {
        [NotNull]
        protected abstract TRow CreateRow([NotNull] BcfRowBuilder builder);

        internal BcfTable([NotNull] BcfDataSet tempDataSet, [NotNull] BcfTable originalTable, Func<BcfColumn, bool> columnPredicate) : base(tempDataSet, originalTable, columnPredicate)
        {
        }

        protected internal BcfTable([NotNull] BcfTableBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// Hides the base enumerator, so a foreach over a typed table yields TRow items.
        /// </summary>
        public new BcfListEnumerator<TRow> GetEnumerator()
        {
            return Rows.GetEnumerator<TRow>();
        }

        /// <summary>
        /// Both interface enumerators return a boxed IEnumerator&lt;TRow&gt; from
        /// GetEnumeratorObject.
        /// </summary>
        IEnumerator<TRow> IEnumerable<TRow>.GetEnumerator()
        {
            return GetEnumeratorObject();
        }

        [ExcludeFromCodeCoverage]
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumeratorObject();
        }
        
        internal IEnumerator<TRow> GetEnumeratorObject()
        {
            return Rows.GetEnumeratorObject<TRow>();
        }
        
        /// <summary>
        /// Sealed, so derived tables can choose their row type only by overriding CreateRow.
        /// </summary>
        internal sealed override BcfRow CreateRowInternal(BcfRowBuilder builder)
        {
            return CreateRow(builder);
        }

        public sealed override Type RowType => typeof(TRow);

        [NotNull]
        public new virtual TRow AddNewRow()
        {
            // The base returns BcfRow; the cast to TRow cannot fail while CreateRow makes every row.
            return (TRow)base.AddNewRow();
        }
        
        [NotNull]
        public new virtual TRow Load([CanBeNull] IDictionary<string, object> values, bool update = true)
        {
            // Follows the same cast reasoning as AddNewRow, and so do the other row-returning
            // wrappers below.
            return (TRow)base.Load(values, update);
        }

        [NotNull]
        public new virtual TRow CreateNewRow(bool initializeDefaultValues = true)
        {
            return (TRow)base.CreateNewRow(initializeDefaultValues);
        }

        [NotNull]
        public new virtual TRow Load([NotNull] object[] values, bool update = true)
        {
            return (TRow)base.Load(values, update);
        }

        public int Count => Rows.Count;

        [NotNull]
        public new TRow this[int index] => (TRow)Rows.Immutable[index];

        internal sealed override BcfChildRelationCell CreateRelationCell(BcfRelation relation, BcfRow owningRow)
        {
            return new BcfChildRelationCell<TRow>(relation, owningRow);
        }

        /// <summary>
        /// These must produce RowArrayBox&lt;TRow&gt;, because BcfTableRowCollection casts its
        /// snapshot to that type when it enumerates typed rows.
        /// </summary>
        internal override ArrayBox<BcfRow> EmptyArray => RowArrayBox<TRow>.Empty;

        internal override ArrayBox<BcfRow> ArrayFromList(ImmutableList<BcfRow>.Builder list)
        {
            return RowArrayBox<TRow>.Create(list);
        }

        [NotNull]
        public new TRow GetRowFromId(int rowId)
        {
            return (TRow)base.GetRowFromId(rowId);
        }

        [CanBeNull]
        public new TRow TryGetRowFromId(int? rowId)
        {
            // When the base returns null, the cast also gives null, so a missing row stays null.
            return (TRow)base.TryGetRowFromId(rowId);
        }

        [ContractAnnotation("null=>false")]
        public bool Contains(TRow row)
        {
            // Rows.Contains tests that the row belongs to this table and is in the Valid state; it
            // does not search the row list.
            return Rows.Contains(row);
        }
    }
}
