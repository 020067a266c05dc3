/*
 * Holds, in ascending ToParentRelationIndex order, the parent relations that a repository's row
 * views expose, together with the view property name for each one. Create builds three lookups:
 * _indexMap from a relation's ToParentRelationIndex to its list position (-1 for relations that
 * are not exposed), _nameMap from that position to the property name, and _nameDictionary from
 * relation name to position. An empty input returns the shared Empty instance, which has no
 * repository, so every repository-based lookup on it gives -1.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using MelbeBex.BusinessModel;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Windows
{
	/// <summary>
	/// Represents a read-only collection of <see cref="BcfRelation"/> objects that describe reflected parent-relations in a data set.
	/// </summary>
	[DebuggerDisplay("Count = {" + nameof(Count) + "}")]
	public sealed class BcfReflectedParentRelationCollection : BcfReadOnlyArrayList<BcfRelation>
	{
		private readonly int[] _indexMap;
		private readonly string[] _nameMap;
		[CanBeNull]
		private readonly BcfRowViewRepository _repository;
		private readonly ImmutableSortedDictionary<string, int> _nameDictionary;

		private static readonly BcfReflectedParentRelationCollection Empty = new BcfReflectedParentRelationCollection(
			BcfArrayHelper.Empty<BcfRelation>(), BcfArrayHelper.Empty<int>(), BcfArrayHelper.Empty<string>(), null);

		internal static BcfReflectedParentRelationCollection Create([NotNull] ImmutableDictionary<string, string> parentRelationNames,
		                                                            BcfRowViewRepository repository)
		{
			if (!parentRelationNames.Any())
			{
				return Empty;
			}

			// Each key is looked up as a parent relation of repository.Table. Sorting by
			// ToParentRelationIndex makes list positions follow the table's relation order.
			var list = parentRelationNames.Select(e => repository.Table.ToParentRelations[e.Key])
			                              .OrderBy(r => r.ToParentRelationIndex)
			                              .ToArray();

			// The array is sized to the highest exposed index. For example, exposed indexes 1 and
			// 4 give length 5 and the map [-1, 0, -1, -1, 1].
			var indexMap = new int[list.Max(c => c.ToParentRelationIndex) + 1];
			for (var i = 0; i < indexMap.Length; i++)
			{
				indexMap[i] = -1;
			}
			for (var i = 0; i < list.Length; i++)
			{
				indexMap[list[i].ToParentRelationIndex] = i;
			}

			var nameMap = new string[parentRelationNames.Count];
			foreach (var rel in list)
			{
				// The map value is the property name registered for the relation, read back by the
				// relation's Name.
				nameMap[indexMap[rel.ToParentRelationIndex]] = parentRelationNames[rel.Name];
			}

			return new BcfReflectedParentRelationCollection(list, indexMap, nameMap, repository);
		}

		[NotNull]
		internal string GetPropertyName([NotNull] BcfRelation parentRelation) { return _nameMap[_indexMap[parentRelation.ToParentRelationIndex]]; }

		private BcfReflectedParentRelationCollection(BcfRelation[] list, int[] indexMap, string[] nameMap, BcfRowViewRepository repository)
			: base(list)
		{
			_indexMap = indexMap;
			_nameMap = nameMap;
			_repository = repository;
			// IndexOf gives each relation's list position, so a name lookup leads straight to the
			// indexer.
			_nameDictionary = list.ToImmutableSortedDictionary(parentRelation => parentRelation.Name, IndexOf);
		}

		internal void ValidateParentRelationArgument([NotNull] BcfRelation parentRelation)
		{
			if (parentRelation == null)
			{
				throw new ArgumentNullException(nameof(parentRelation));
			}
			if (TryGetValueRepositoryIndex(parentRelation) == -1)
			{
				throw new ArgumentException(string.Format("Specified parentRelation '{0}' is not a reflected parent relation in this view.", parentRelation.Name), nameof(parentRelation));
			}
		}

		[NotNull]
		internal BcfRelation ValidateParentRelationNameArgument([NotNull] string parentRelationName)
		{
			if (parentRelationName == null)
			{
				throw new ArgumentNullException(nameof(parentRelationName));
			}
			var relation = TryGetParentRelation(parentRelationName);
			if (relation == null)
			{
				throw new ArgumentException(string.Format("Specified parentRelationName '{0}' is not found in reflected parent-relations of this view.", parentRelationName), nameof(parentRelationName));
			}
			return relation;
		}

		internal int TryGetValueRepositoryIndex([CanBeNull] BcfRelation parentRelation)
		{
			if (parentRelation == null)
			{
				return -1;
			}
			// Only relations whose child table is this repository's table count, so a relation
			// with the same index from another table is rejected.
			if (_repository == null || parentRelation.ChildTable != _repository.Table)
			{
				return -1;
			}
			// Relations whose index is above the highest exposed one fall outside the map and are
			// rejected here rather than by an exception.
			if (parentRelation.ToParentRelationIndex >= _indexMap.Length)
			{
				return -1;
			}
			return _indexMap[parentRelation.ToParentRelationIndex];
		}

		[NotNull]
		public BcfRelation this[[NotNull] string parentRelationName]
		{
			[DebuggerStepThrough]
			get { return ValidateParentRelationNameArgument(parentRelationName); }
		}

		[CanBeNull, ContractAnnotation("null=>null; notnull=>canbenull")]
		public BcfRelation TryGetParentRelation([CanBeNull] string parentRelationName)
		{
			int index;
			// A null name and an unknown name both yield null. A known name maps to its list
			// position and then to the relation at that position.
			return parentRelationName == null || !_nameDictionary.TryGetValue(parentRelationName, out index) ? null : this[index];
		}

		[ContractAnnotation("null=>false")]
		public bool Contains(string parentRelationName)
		{
			return parentRelationName != null && _nameDictionary.ContainsKey(parentRelationName);
		}
	}
}
