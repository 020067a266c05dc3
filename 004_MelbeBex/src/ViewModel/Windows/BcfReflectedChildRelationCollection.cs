/*
 * A read-only list of the child relations of the repository's table that row views reflect, sorted
 * by ToChildRelationIndex. _indexMap takes a relation's ToChildRelationIndex to its position,
 * _nameDictionary takes a relation name to its position, and _nameMap takes a position to its
 * property name. RowViewBase uses TryGetValueRepositoryIndex to find a relation's slot in
 * ChildViews. Create builds all three maps from a dictionary of relation name to property name.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MelbeBex.BusinessModel;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Windows
{
    /// <summary>
    /// <see cref="BcfRowView"/> で反映している被参照キーのコレクションです。
    /// </summary>
    [DebuggerDisplay(@"Count = {" + nameof(Count) + @"}")]
    public sealed class BcfReflectedChildRelationCollection : BcfReadOnlyArrayList<BcfRelation>
    {
        /// <summary>
        /// A shared empty instance. Its null repository makes TryGetValueRepositoryIndex return -1
        /// for every relation.
        /// </summary>
        private static readonly BcfReflectedChildRelationCollection Empty = new BcfReflectedChildRelationCollection(
            BcfArrayHelper.Empty<BcfRelation>(), BcfArrayHelper.Empty<int>(), BcfArrayHelper.Empty<string>(), null);

        // 各要素を同じ index の BcfRelation の _toChildRelationIndex にマップする配列.
        [NotNull]
        private readonly int[] _indexMap;

        [NotNull]
        private readonly string[] _nameMap;

        [CanBeNull]
        private readonly BcfRowViewRepository _repository;

        // name -> index
        private readonly ImmutableSortedDictionary<string, int> _nameDictionary;

        // ----------------------------------------------------
        // construction & destruction
        // ----------------------------------------------------

        internal static BcfReflectedChildRelationCollection Create(
            ImmutableDictionary<string, string> childRelationNames, BcfRowViewRepository repository)
        {
            if (!childRelationNames.Any())
                return Empty;

            // Keys are relation names resolved on the table. Sorting by ToChildRelationIndex makes
            // list positions follow table order.
            var list = childRelationNames.Select(e => repository.Table.ToChildRelations[e.Key])
                .OrderBy(r => r.ToChildRelationIndex).ToArray();
            // Sized to the largest index plus one. For example, indexes 2 and 5 give length 6,
            // with 2→0, 5→1 and all other entries -1.
            var indexMap = new int[list.Max(c => c.ToChildRelationIndex) + 1];
            for (var i = 0; i < indexMap.Length; i++)
            {
                indexMap[i] = -1;
            }
            for (var i = 0; i < list.Length; i++)
            {
                // ReSharper disable once PossibleNullReferenceException
                indexMap[list[i].ToChildRelationIndex] = i;
            }
            // Filled by position, so nameMap[i] is the property name of list[i].
            var nameMap = new string[childRelationNames.Count];
            foreach (var n in list)
            {
                nameMap[indexMap[n.ToChildRelationIndex]] = childRelationNames[n.Name];
            }
            return new BcfReflectedChildRelationCollection(list, indexMap, nameMap, repository);
        }

        // ----------------------------------------------------
        // operations (internal)
        // ----------------------------------------------------
        internal string GetPropertyName(BcfRelation childRelation)
        {
            // Maps the relation index to a position and the position to a property name. The
            // relation is expected to be reflected here.
            return this._nameMap[this._indexMap[childRelation.ToChildRelationIndex]];
        }

        private BcfReflectedChildRelationCollection([NotNull]BcfRelation[] list, [NotNull]int[] indexMap,
                [NotNull]string[] nameMap, [CanBeNull]BcfRowViewRepository repository)
            : base(list)
        {
            this._indexMap = indexMap;
            this._nameMap = nameMap;
            this._repository = repository;
            // Keyed by the relation's own Name, not its property name. The value is the relation's
            // position in this list.
            this._nameDictionary = list.ToImmutableSortedDictionary(childRelation => childRelation.Name, this.IndexOf);
        }

        internal void ValidateChildRelationArgument([NotNull]BcfRelation childRelation)
        {
            // Throws ArgumentNullException for null, and ArgumentException for a relation that is
            // not reflected here.
            if (childRelation == null)
                throw new ArgumentNullException(nameof(childRelation));

            if (this.TryGetValueRepositoryIndex(childRelation) == -1)
                throw new ArgumentException(
                    $"Specified relation '{childRelation.Name}' is not a reflected child relation in this view.",
                    nameof(childRelation));
        }

        [NotNull]
        internal BcfRelation ValidateChildRelationNameArgument([NotNull]string childRelationName)
        {
            if (childRelationName == null)
                throw new ArgumentNullException(nameof(childRelationName));

            var retval = this.TryGetChildRelation(childRelationName);
            if (retval == null)
                throw new ArgumentException(
                    $"Specified childRelationName '{childRelationName}' is not found in reflected child-relations of this view.",
                    nameof(childRelationName));
            return retval;
        }

        internal int TryGetValueRepositoryIndex(BcfRelation childRelation)
        {
            if (childRelation == null)
                return -1;

            // A relation whose parent table is not this repository's table gives -1, as does any
            // relation on the empty instance.
            if (this._repository == null || childRelation.ParentTable != this._repository.Table)
                return -1;

            // An index beyond the map gives -1 instead of throwing.
            if (childRelation.ToChildRelationIndex >= this._indexMap.Length)
                return -1;

            return this._indexMap[childRelation.ToChildRelationIndex];
        }

        /// <summary>
        /// Unlike the relation overload, this does no checks. An index outside the map throws
        /// IndexOutOfRangeException.
        /// </summary>
        internal int TryGetValueRepositoryIndex(int childRelationIndex)
        {
            return this._indexMap[childRelationIndex];
        }

        // ----------------------------------------------------
        // properties (public)
        // ----------------------------------------------------
        /// <summary>
        /// <c>childRelationName</c> で指定した名前のをもつ被参照キーを取得します。
        /// このプロパティは読み取り専用です。
        /// </summary>
        [NotNull]
        public BcfRelation this[[NotNull]string childRelationName]
        {
            // Throws for a null or unknown name, whereas TryGetChildRelation returns null.
            [DebuggerStepThrough]
            get { return this.ValidateChildRelationNameArgument(childRelationName); }
        }

        // ----------------------------------------------------
        // operations (public)
        // ----------------------------------------------------
        /// <summary>
        /// 指定した名前を持つ被参照キーの情報を取得します。
        /// </summary>
        /// <param name="childRelationName">
        /// 返す被参照キーの名前を指定します。
        /// </param>
        /// <returns>
        /// 指定した列があればその被参照キーの情報、
        /// 指定した名前を持つ被参照キーがこのビューで反映されていない場合は <c>null</c> を返します。
        /// </returns>
        [ContractAnnotation("null=>null; notnull=>canbenull")]
        public BcfRelation TryGetChildRelation([CanBeNull] string childRelationName)
        {
            int colIndex;
            // The name resolves to a position, and the base int indexer returns the relation
            // there.
            if (childRelationName != null && this._nameDictionary.TryGetValue(childRelationName, out colIndex))
                return this[colIndex];
            return null;
        }

        /// <summary>
        /// 指定した名前を持つ被参照キーがこのビューで反映されているか調べます。
        /// </summary>
        /// <param name="childRelationName">
        /// 調べる被参照キーの名前を指定します。
        /// </param>
        /// <returns>
        /// 指定した名前を持つ被参照キーがこのビューで反映されている場合に <c>true</c>、
        /// そうでない場合に <c>false</c> を返します。
        /// </returns>
        [ContractAnnotation("null=>false")]
        public bool Contains(string childRelationName)
        {
            // Looks only at relation names, not property names.
            return childRelationName != null && this._nameDictionary.ContainsKey(childRelationName);
        }
    }
}
