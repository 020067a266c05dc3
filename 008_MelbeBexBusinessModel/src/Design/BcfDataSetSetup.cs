/*
 * Mutable description of a whole data set, holding table and relation setups, a name, flags and
 * serialization surrogate converters keyed by type. Two optional delegates are resolved against a
 * concrete BcfDataSet by internal getters; the transaction factory getter falls back to
 * DefaultTransactionFactory. NeedsNullableLink uses the table and relation lists to decide whether
 * a parent-only access path ends at a non-nullable struct column.
 */
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeBex.BusinessModel.Internals;
using MelbeBex.BusinessModel.UndoRedo;

namespace MelbeBex.BusinessModel.Design
{
    public class BcfDataSetSetup
	{
        [CanBeNull]
        public IList<BcfTableSetup> Tables { get; set; }

        [CanBeNull]
        public IList<BcfRelationSetup> Relations { get; set; }

        [CanBeNull]
        public string Name { get; set; }

        public void AddSerializationSurrogateConverter<T>([NotNull] BcfSurrogateConverter<T> converter)
        {
            // Storing a converter for an existing T replaces the earlier one. Values are kept as
            // object so converters of different T fit in one dictionary.
            SerializationSurrogateConverters[typeof(T)] = converter ?? throw new ArgumentNullException(nameof(converter));
        }

        [CanBeNull]
        public Func<BcfDataSet, IBcfTransactionFactory> CreateTransactionFactory { get; set; }

        [NotNull]
        internal IBcfTransactionFactory GetTransactionFactory(BcfDataSet dataSet) =>
            CreateTransactionFactory?.Invoke(dataSet) ?? new DefaultTransactionFactory(dataSet);

        public bool AsyncValueCalculationEnabled { get; set; }

        public bool AsyncRuleCalculationEnabled { get; set; }

        public Func<BcfDataSet, BcfUndoSerializationService> CreateUndoSerializationService { get; set; }

        [CanBeNull]
        internal BcfUndoSerializationService GetUndoSerializationService(BcfDataSet dataSet) =>
            CreateUndoSerializationService?.Invoke(dataSet);
        
        

		/// <summary>
		/// Returns true only when the path has at least one relation step, every step goes to the
		/// parent, and the source column is a non-nullable struct. That column is looked up in the
		/// ParentTable of the last step's relation. For example, steps to parent A and then to
		/// parent B are resolved through B's relation.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		public bool NeedsNullableLink([NotNull] BcfParameterAccessPath accessPath)
		{
            // A null path yields false rather than an exception, despite the NotNull annotation.
            if (accessPath is null)
				return false;

			if (accessPath.RelationStepCount == 0
			    || accessPath.RelationSteps.Any(rs => !rs.ToParent))
				return false;

            // The name lookups below need both lists, so a null list throws instead of returning
            // false.
            if (Tables is null)
                throw new InvalidOperationException($"{nameof(Tables)} property is null.");

			if (Relations is null)
				throw new InvalidOperationException($"{nameof(Relations)} property is null.");

			// Every lookup takes the first match by name; an unmatched name throws
			// ArgumentException.
			var lastStep = accessPath.RelationSteps.Last();
			var lastRelation = Relations.FirstOrDefault(r => r.Name == lastStep.RelationName) ?? 
									throw new ArgumentException($"Relation '{lastStep.RelationName}' not found", nameof(accessPath));

			var table = Tables.FirstOrDefault(t => t.Name == lastRelation.ParentTable) ?? 
						throw new ArgumentException($"Table '{lastRelation.ParentTable}' not found", nameof(accessPath));

			var column = table.Columns.FirstOrDefault(c => c.Name == accessPath.SourceColumnName) ?? 
							throw new ArgumentException($"Column '{accessPath.SourceColumnName}' not found", nameof(accessPath));

			return column.ValueTypeIsNotNullableStruct;
		}

        /// <summary>
        /// Keyed by the T given to AddSerializationSurrogateConverter; each value is a
        /// BcfSurrogateConverter&lt;T&gt;.
        /// </summary>
        internal readonly Dictionary<Type, object> SerializationSurrogateConverters = new Dictionary<Type, object>();

        public bool AllowOptimize { get; set; } = true;
    }
}
