/*
 * Supplies the PropertyDescriptor types and name-indexed collections through which data binding
 * reads rows and tables of a view. Column descriptors read and write a row's values through its
 * Imp. Child-view descriptors return a row's child view by relation name, and table-view
 * descriptors return the view manager's default view for a table. The two reflected collections
 * hold the columns and child relations a view exposes, each with a -1 filled map from an item's
 * table-wide index to its position here and a sorted dictionary for lookups by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;
namespace MelbeBex.ViewModel.Forms
{
	public sealed class BcfColumnPropertyDescriptor : PropertyDescriptor
	{
		private readonly Type _propertyType;
		internal BcfColumnPropertyDescriptor([NotNull] BcfColumn column)
			: base(column.Name, BcfArrayHelper.Empty<Attribute>())
		{
			Column = column;
			// A data type implementing IList, such as any array type, is reported as object; every
			// other type is reported unchanged.
			_propertyType
				= Column.DataType.GetInterfaces().Any(i => i == typeof(IList))
					? typeof(object)
					: Column.DataType;
		}
		[NotNull]
		public BcfColumn Column { get; }
		public override Type ComponentType => typeof(BcfRowView);
		/// <summary>
		/// Columns that have a function are read-only to binding.
		/// </summary>
		public override bool IsReadOnly => Column.HasFunction;
		public override Type PropertyType => _propertyType;
		public override bool CanResetValue(object component)
			=> false;
		public override object GetValue(object component)
		{
			if (component == null)
				throw new ArgumentNullException(nameof(component));
			// The component must be a BcfRowView; any other type fails the cast with
			// InvalidCastException.
			return ((BcfRowView)component).Imp.GetValue(Column);
		}
		public override void ResetValue(object component)
		{
		}
		public override void SetValue(object component, object value)
		{
			if (component == null)
				throw new ArgumentNullException(nameof(component));
			((BcfRowView)component).Imp.SetValue(Column, value);
		}
		public override bool ShouldSerializeValue(object component)
			=> false;
	}
	public sealed class BcfChildViewPropertyDescriptor : PropertyDescriptor
	{
		private readonly Type _childViewType;
		internal BcfChildViewPropertyDescriptor(
			[NotNull] BcfRelation relation,
			[NotNull] string propertyName,
			[NotNull] Type childViewType)
			: base(propertyName, new Attribute[0])
		{
			if (childViewType == null)
				throw new ArgumentNullException(nameof(childViewType));
			Relation = relation;
			_childViewType = childViewType;
		}
		[NotNull]
		public BcfRelation Relation { get; }
		public override Type ComponentType => typeof(BcfRowView);
		public override bool IsReadOnly => true;
		public override Type PropertyType => _childViewType;
		public override bool CanResetValue(object component)
			=> false;
		public override object GetValue(object component)
		{
			if (component == null)
				throw new ArgumentNullException(nameof(component));
			// The child view is looked up by relation name on each call and is not cached in the
			// descriptor.
			return ((BcfRowView)component).GetChildView(Relation.Name);
		}
		public override void ResetValue(object component)
		{
		}
		public override void SetValue(object component, object value)
		{
		}
		public override bool ShouldSerializeValue(object component)
			=> false;
	}
	public sealed class BcfTableViewPropertyDescriptor : PropertyDescriptor
	{
		[NotNull]
		private readonly BcfRowViewRepository _repository;
		internal BcfTableViewPropertyDescriptor([NotNull] BcfRowViewRepository repository)
			: base(repository.Table.Name, new Attribute[] { new BrowsableAttribute(true) })
		{
			_repository = repository;
		}
		[NotNull]
		public BcfTableViewBase TableView => _repository.ViewManager.DefaultViews[_repository.Table.Name];
		public override Type ComponentType => typeof(BcfViewManager);
		public override bool IsReadOnly => true;
		public override Type PropertyType => TableView.GetType();
		public override bool CanResetValue(object component)
			=> false;
		/// <summary>
		/// The component argument is ignored; every component gets the same table view.
		/// </summary>
		public override object GetValue(object component)
			=> TableView;
		public override void ResetValue(object component)
		{
		}
		public override void SetValue(object component, object value)
		{
		}
		public override bool ShouldSerializeValue(object component)
			=> false;
	}
	[DebuggerDisplay("Count = {" + nameof(Count) + "}")]
	public sealed class BcfReflectedColumnCollection : BcfReadOnlyArrayList<BcfColumn>
	{
		// index map from position column to index, value is -1 if this view doesn't have corrsponding column.
		private readonly int[] _indexMap;
		[CanBeNull]
		private readonly BcfRowViewRepository _repository;
		[NotNull]
		private readonly System.Collections.Immutable.ImmutableSortedDictionary<string, int> _nameDictionary;
		internal static BcfReflectedColumnCollection Create(
			string[] columnNames,
			BcfRowViewRepository repository)
		{
			// With no names, the shared Empty instance is returned; its null repository makes
			// every index lookup answer -1.
			if (columnNames.Length == 0)
				return Empty;
			BcfColumn[] list
				= columnNames
					.Select(name => repository.Table.Columns[name])
					.ToArray();
			// The map is sized by the largest column Index, and the slots of columns missing from
			// the view stay -1. For example, names resolving to columns with Index 3 and then 1
			// give [-1, 1, -1, 0].
			int[] indexs = new int[list.Max(c => c.Index) + 1];
			for (int i = 0; i < indexs.Length; i++)
				indexs[i] = -1;
			for (int i = 0; i < list.Length; i++)
				indexs[list[i].Index] = i;
			return new BcfReflectedColumnCollection(list, indexs, repository);
		}
		private BcfReflectedColumnCollection(
			[NotNull] BcfColumn[] list,
			[NotNull] int[] indexMap,
			[CanBeNull] BcfRowViewRepository repository)
			: base(list)
		{
			_indexMap = indexMap;
			_repository = repository;
			// Maps each column name to its position in this collection. Duplicate names make
			// ToImmutableSortedDictionary throw, since the same key would get two positions.
			_nameDictionary =
				((IEnumerable<BcfColumn>)this)
				.Select((c, i) => new { Name = c.Name, Index = i })
				.ToImmutableSortedDictionary(e => e.Name, e => e.Index);
		}
		internal void ValidateColumnArgument([NotNull] BcfColumn column)
		{
			if (column == null)
				throw new ArgumentNullException(nameof(column));
			if (TryGetValueRepositoryIndex(column) == -1)
			{
				throw new ArgumentException(
					string.Format("Specified column '{0}' is not reflected in this view.", column.Name),
					nameof(column));
			}
		}
		[NotNull]
		internal BcfColumn ValidateColumnNameArgument([NotNull] string columnName)
		{
			BcfColumn column = TryGetColumn(columnName);
			if (column == null)
			{
				string message = string.Format("Specified column-name '{0}' is not reflected in this view.", columnName);
				throw new ArgumentException(message, nameof(columnName));
			}
			return column;
		}
		internal int TryGetValueRepositoryIndex(BcfColumn column)
		{
			if (column == null)
				return -1;
			// Returns -1 for null, for a column of another table, for an Index past the end of the
			// map and for a column not in the view; otherwise it returns the column's position
			// here.
			if (_repository == null || column.Table != _repository.Table)
				return -1;
			if (column.Index >= _indexMap.Length)
				return -1;
			return _indexMap[column.Index];
		}
		[NotNull]
		public BcfColumn this[[NotNull] string columnName]
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				ValidateColumnNameArgument(columnName);
				// The name is validated first, so an unknown name throws ArgumentException naming
				// the column rather than a dictionary lookup failure.
				return base[_nameDictionary[columnName]];
			}
		}
		[ContractAnnotation("null=>null; notnull=>canbenull")]
		public BcfColumn TryGetColumn([CanBeNull] string columnName)
		{
			int index;
			if (columnName != null && _nameDictionary.TryGetValue(columnName, out index))
				return base[index];
			return null;
		}
		private static BcfReflectedColumnCollection Empty
			= new BcfReflectedColumnCollection(
					BcfArrayHelper.Empty<BcfColumn>(),
					BcfArrayHelper.Empty<int>(),
					null);
		[ContractAnnotation("null=>false")]
		public bool Contains(string columnName)
			=> columnName != null && _nameDictionary.ContainsKey(columnName);
	}
	[DebuggerDisplay("Count = {" + nameof(Count) + "}")]
	public sealed class BcfReflectedChildRelationCollection : BcfReadOnlyArrayList<BcfRelation>
	{
		// index maps:
		private readonly int[] _indexMap;    // from ToChildRelationIndex to index, value is -1 if this view doesn't have corrsponding relation.
		private readonly string[] _nameMap;  // from index to ToChildView's property name.
		[CanBeNull]
		private readonly BcfRowViewRepository _repository;
		private readonly System.Collections.Immutable.ImmutableSortedDictionary<string, int> _nameDictionary;
		private static readonly BcfReflectedChildRelationCollection Empty
			= new BcfReflectedChildRelationCollection(BcfArrayHelper.Empty<BcfRelation>(),
					BcfArrayHelper.Empty<int>(),
					BcfArrayHelper.Empty<string>(),
					null);
		internal static BcfReflectedChildRelationCollection Create(
			[NotNull] System.Collections.Immutable.ImmutableDictionary<string /*XmlChildRelation*/, string> childRelationNames,
			BcfRowViewRepository repository)
		{
			// Keys of childRelationNames are relation names and values are child-view property
			// names; an empty dictionary gives the shared Empty instance.
			if (childRelationNames.Any() == false)
				return Empty;
			// order by xml child-view index.
			BcfRelation[] list
				= childRelationNames
					.Select(e => repository.Table.ToChildRelations[e.Key])
					.OrderBy(r => r.ToChildRelationIndex)
					.ToArray();
			// Same -1 filled map as for columns, keyed by ToChildRelationIndex. E.g. relation
			// indexes 2 and 0 give map [0, -1, 1].
			int[] indexs = new int[list.Max(c => c.ToChildRelationIndex) + 1];
			for (int i = 0; i < indexs.Length; i++)
				indexs[i] = -1;
			for (int i = 0; i < list.Length; i++)
				indexs[list[i].ToChildRelationIndex] = i;
			// Property names are stored by position in the sorted list, so nameMap lines up with
			// the collection's own order. This needs each relation's Name to equal its key in
			// childRelationNames.
			var nameMap = new string[childRelationNames.Count];
			foreach (var e in list)
				nameMap[indexs[e.ToChildRelationIndex]] = childRelationNames[e.Name];
			return new BcfReflectedChildRelationCollection(list, indexs, nameMap, repository);
		}
		internal string GetPropertyName(BcfRelation childRelation)
			=> _nameMap[_indexMap[childRelation.ToChildRelationIndex]];
		private BcfReflectedChildRelationCollection(
			[NotNull] BcfRelation[] list,
			[NotNull] int[] indexMap,
			[NotNull] string[] nameMap,
			[CanBeNull] BcfRowViewRepository repository)
			: base(list)
		{
			_indexMap = indexMap;
			_nameMap = nameMap;
			_repository = repository;
			// IndexOf gives each relation's position in the sorted list, so name lookups return
			// positions that match _nameMap.
			_nameDictionary = list.ToImmutableSortedDictionary(childRelation => childRelation.Name,
				IndexOf);
		}
		internal void ValidateChildRelationArgument([NotNull] BcfRelation childRelation)
		{
			if (childRelation == null)
				throw new ArgumentNullException(nameof(childRelation));
			// Uses the same -1 rules as TryGetValueRepositoryIndex, so a relation with another
			// parent table is rejected too.
			if (TryGetValueRepositoryIndex(childRelation) == -1)
			{
				throw new ArgumentException(
					string.Format("Specified relation '{0}' is not a reflected child relation in this view.",
						childRelation.Name),
					nameof(childRelation));
			}
		}
		[NotNull]
		internal BcfRelation ValidateChildRelationNameArgument([NotNull] string childRelationName)
		{
			if (childRelationName == null)
				throw new ArgumentNullException(nameof(childRelationName));
			BcfRelation childRelation = TryGetChildRelation(childRelationName);
			if (childRelation == null)
			{
				var message
					= string.Format("Specified childRelationName '{0}' is not found in reflected child-relations of this view.",
						childRelationName);
				throw new ArgumentException(message, nameof(childRelationName));
			}
			return childRelation;
		}
		internal int TryGetValueRepositoryIndex(BcfRelation childRelation)
		{
			if (childRelation == null)
				return -1;
			// A relation belongs here only if its parent table is this repository's table; the
			// Empty instance, which has no repository, accepts none.
			if (_repository == null || childRelation.ParentTable != _repository.Table)
				return -1;
			if (childRelation.ToChildRelationIndex >= _indexMap.Length)
				return -1;
			return _indexMap[childRelation.ToChildRelationIndex];
		}
		/// <summary>
		/// Unlike the overload above, this one has no null, table or range check, so the index must
		/// lie within the map.
		/// </summary>
		internal int TryGetValueRepositoryIndex(int childRelationIndex)
			=> _indexMap[childRelationIndex];
		[NotNull]
		public BcfRelation this[[NotNull] string childRelationName]
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return ValidateChildRelationNameArgument(childRelationName); }
		}
		[ContractAnnotation("null=>null; notnull=>canbenull")]
		public BcfRelation TryGetChildRelation([CanBeNull] string childRelationName)
		{
			int index;
			if (childRelationName != null && _nameDictionary.TryGetValue(childRelationName, out index))
				return base[index];
			return null;
		}
		[ContractAnnotation("null=>false")]
		public bool Contains(string childRelationName)
			=> childRelationName != null && _nameDictionary.ContainsKey(childRelationName);
	}
}
