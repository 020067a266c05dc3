/*
 * Builds, for one row, one child-relation cell per relation that leads from the row's table to a
 * child table, and lets callers look them up by relation object or by relation name. FromRow is
 * the entry point: a table with no child relations hands every row one shared empty collection,
 * and any other table gets a new array per row. Lookups turn a relation into its
 * ToChildRelationIndex and read that slot, so the array order must match the table's
 * ToChildRelations. Discard passes on to each cell the collection holds.
 */
namespace MelbeBex.BusinessModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using JetBrains.Annotations;
    using MelbeBex.BusinessModel.Internals;

    /// <summary>
    /// 現在の行から指定された子行コレクションへのアクセスを提供する <see cref="BcfChildRelationCell"/> の読み取り専用コレクションを表します。
    /// </summary>
    [System.Diagnostics.DebuggerTypeProxy(typeof(DebuggerProxy)), System.Diagnostics.DebuggerDisplay("Count = {Count}")]
    public sealed class BcfChildRelationCellCollection : BcfReadOnlyArrayList<BcfChildRelationCell>
    {
        /// <summary>
        /// The empty instance is made on first request and stored in Table.EmptyChildCollection, so
        /// each later row of a table with no child relations reuses it instead of allocating.
        /// </summary>
        internal static BcfChildRelationCellCollection FromRow(BcfRow owningRow)
        {
            if (owningRow.Table.ToChildRelations.Count == 0)
            {
                return owningRow.Table.EmptyChildCollection ??
                    (owningRow.Table.EmptyChildCollection = new BcfChildRelationCellCollection(owningRow.Table));
            }
            else
            {
                return new BcfChildRelationCellCollection(owningRow);
            }
        }

        /// <summary>
        /// Serves only the shared empty instance: it holds no cells but keeps the table, so name
        /// lookups and argument checks still run against the right relations.
        /// </summary>
        private BcfChildRelationCellCollection(BcfTable table)
            : base(Internals.EmptyArray<BcfChildRelationCell>.Value)
        {
            _table = table;
        }

        [NotNull]
        readonly BcfTable _table;

        private BcfChildRelationCellCollection([NotNull] BcfRow owningRow)
            : base(CreateArray(owningRow))
        {
            _table = owningRow.Table;
        }

        /// <summary>
        /// Slot i holds the cell for ToChildRelations[i], the order GetUnchecked relies on; for
        /// example a table with 3 child relations gives a 3-element array. The child table of each
        /// relation creates the cell from that relation and the owning row.
        /// </summary>
        private static BcfChildRelationCell[] CreateArray([NotNull] BcfRow owningRow)
        {
            var coll = owningRow.Table.ToChildRelations;
            var array = new BcfChildRelationCell[coll.Count];
            for (int i = 0; i < coll.Count; i++)
            {
                array[i] = coll[i].ChildTable.CreateRelationCell(coll[i], owningRow);
            }
            return array;
        }

        /// <summary>
        /// 指定された <see cref="BcfRelation"/> のリレーションの子行コレクション全体へアクセスするための <see cref="BcfChildRelationCell"/> を取得します。
        /// </summary>
        /// <param name="childRelation">対象のリレーション</param>
        /// <returns>子行へアクセス可能な <see cref="BcfChildRelationCell"/>。</returns> 
        /// <exception cref="ArgumentNullException"><paramref name="childRelation"/> is <see langword="null"/>.</exception>
        /// <exception cref="ArgumentException">指定したリレーションはこのテーブルを親とするものではない。</exception>
        /// <exception cref="ArgumentException">指定したリレーションが別のテーブルに属している。</exception>
        [NotNull]
        public BcfChildRelationCell this[[NotNull] BcfRelation childRelation]
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                // The check must come first, because GetUnchecked reads the slot at
                // ToChildRelationIndex without confirming that the relation is a child relation of
                // this table.
                _table.ValidateChildRelationArgument(childRelation);
                return GetUnchecked(childRelation);
            }
        }

        /// <summary>
        /// 指定された名前を持つ <see cref="BcfRelation"/> のリレーションの子行コレクション全体へアクセスするための <see cref="BcfChildRelationCell"/> を取得します。
        /// </summary>
        /// <param name="childRelationName">対象のリレーション名</param>
        /// <returns>子行へアクセス可能な <see cref="BcfChildRelationCell"/>。</returns> 
        /// <exception cref="ArgumentNullException"><paramref name="childRelationName"/> is <see langword="null"/>.</exception>
        /// <exception cref="ArgumentException">指定した名前を持つリレーションはこのテーブルを親とするものではない。</exception>
        [NotNull]
        public BcfChildRelationCell this[[NotNull] string childRelationName]
        {
            // The name check also resolves the name to its relation, whose index then selects the
            // cell.
            [System.Diagnostics.DebuggerStepThrough]
            get { return GetUnchecked(_table.ValidateChildRelationNameArgument(childRelationName)); }
        }

        /// <summary>
        /// Has no checks: the caller must pass a relation already known to be a child relation of
        /// _table, or the index can point at the wrong cell or beyond the array.
        /// </summary>
        internal BcfChildRelationCell GetUnchecked(BcfRelation childRelation)
        {
            return this[childRelation.ToChildRelationIndex];
        }

        /// <summary>
        /// On the shared empty instance Count is 0, so this does nothing.
        /// </summary>
        internal void Discard()
        {
            for (int i = 0; i < this.Count; i++)
            {
                this[i].Discard();
            }
        }

        /// <summary>
        /// 指定した名前のリレーションに対応する <see cref="BcfChildRelationCell"/> を返す。。
        /// </summary>
        /// <param name="relationName">リレーション名</param>
        /// <returns><paramref name="relationName"/> の名前を持つリレーションが存在しいればその <see cref="BcfChildRelationCell"/> 。存在しなければ <see langword="null"/>。</returns>
        /// <exception cref="ArgumentException">指定したリレーションはこのテーブルを親とするものではない。</exception>
        [ContractAnnotation("null=>null; notnull=>canbenull")]
        public BcfChildRelationCell TryGetCell(string relationName)
        {
            // Unlike the string indexer, an unknown name gives null here rather than an exception.
            var relation = _table.ToChildRelations.TryGetRelation(relationName);
            if (relation == null)
            {
                return null;
            }
            else
            {
                return GetUnchecked(relation);
            }
        }

        /// <summary>
        /// 指定した名前のリレーションに対応する <see cref="BcfChildRelationCell"/> の取得を試みる。
        /// </summary>
        /// <param name="relationName">リレーション名</param>
        /// <param name="cell">
        /// <paramref name="relationName"/> の名前を持つリレーションが存在しいればその <see cref="BcfChildRelationCell"/> 。
        /// 見つからなかった場合、<see langword="null"/>。
        /// </param>
        /// <returns>指定した名前を持つリレーションが存在した場合は <see langword="true"/>、
        /// 存在しなかった場合は <see langword="false"/>。</returns>
        [ContractAnnotation("relationName:null => false,cell:null;false <= cell:null;true <= cell:notnull", true)]
        public bool TryGetCell(string relationName, out BcfChildRelationCell cell)
        {
            BcfRelation relation;
            // Same lookup as the single-argument overload, but the result comes back through the
            // out parameter and a bool.
            if (!_table.ToChildRelations.TryGetRelation(relationName, out relation))
            {
                cell = null;
                return false;
            }
            cell = GetUnchecked(relation);
            return true;
        }

        /// <summary>
        /// Shows the cells to the debugger as a flat list instead of the base list's internals.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        class DebuggerProxy
        {
            public DebuggerProxy(BcfChildRelationCellCollection list)
            {
                this.ChildRowCells = list.ToList();
            }
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
            public List<BcfChildRelationCell> ChildRowCells { get; }
        }
    }
}
