/*
 * Holds a table's columns in index order with a name-to-index lookup. The first count entries are
 * the defined columns, exposed through Defined. Entries after them appear in the debugger view as
 * optimizer generated.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
	[DebuggerTypeProxy(typeof(DebuggerProxy))]
	[DebuggerDisplay("Total = {" + nameof(Count) + "}; " +
	                 "Optimizer Generated = {" + nameof(Count) + " - Defined." + nameof(Count) + "}")]
	public sealed class BcfColumnCollection : BcfReadOnlyArrayList<BcfColumn>
	{
		internal static readonly BcfColumnCollection Empty = new BcfColumnCollection(BcfArrayHelper.Empty<BcfColumn>(), 0);

		[NotNull]
		private readonly Dictionary<string, short> _nameDictionary;

		internal BcfColumnCollection(BcfColumn[] array, int count) : base(array)
		{
			// ToDictionary throws ArgumentException on duplicate names, so names must be unique.
			// Each column's Index must equal its array position, because lookups read this[index].
			_nameDictionary = this.ToDictionary(column => column.Name, column => column.Index);
			// When every entry is defined, Defined is this same instance. For example, an array of
			// 5 columns with count 3 gives a new collection of the first 3, and that inner
			// collection is its own Defined.
			Defined = array.Length == count ? this : new BcfColumnCollection(this.Take(count).ToArray(), count);
		}

		[NotNull]
		public BcfColumnCollection Defined { get; }

		[NotNull]
		public BcfColumn this[[NotNull] string columnName]
		{
			[DebuggerStepThrough]
			get
			{
				if (columnName == null)
					throw new ArgumentNullException(nameof(columnName));

				if (!TryGetColumn(columnName, out BcfColumn column))
					throw new ArgumentException($"No column with the name '{columnName}' found.", nameof(columnName));

				return column;
			}
		}

		[ContractAnnotation("columnName:null => false,column:null;false <= column:null;true <= column:notnull", true)]
		public bool TryGetColumn(string columnName, out BcfColumn column)
		{
			// A null name gives false instead of the exception the string indexer throws.
			if (columnName != null && _nameDictionary.TryGetValue(columnName, out short index))
			{
				column = this[index];
				return true;
			}

			column = null;
			return false;
		}

		[ContractAnnotation("null=>null; notnull=>canbenull")]
		public BcfColumn TryGetColumn(string columnName)
		{
			TryGetColumn(columnName, out BcfColumn column);
			return column;
		}

		[ContractAnnotation("null=>false")]
		public bool Contains(string columnName) => columnName != null && _nameDictionary.ContainsKey(columnName);

		[ExcludeFromCodeCoverage]
		private class DebuggerProxy
		{
			public DebuggerProxy(BcfColumnCollection list)
			{
				Total = list.ToList();
				// Skips the defined prefix, leaving only the columns beyond count.
				OptimizerGenerated = list.Skip(list.Defined.Count).ToList();
			}

			public List<BcfColumn> Total { get; }

			public List<BcfColumn> OptimizerGenerated { get; }
		}
	}
}
