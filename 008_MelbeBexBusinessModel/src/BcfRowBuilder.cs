using System.Collections.Generic;
using JetBrains.Annotations;
using MelbeBex.BusinessModel.Internals;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// Points to the row intended to be built.
    /// </summary>
    public sealed class BcfRowBuilder
    {
        [NotNull]
        public BcfTable Table { get; }

        /// <summary>
        /// Gets the user 's default value to use.
        /// </summary>
        [CanBeNull]
        public IDictionary<string, object> DefaultValues { get; }
        
        /// <summary>
        /// Gets the values of the new row.
        /// </summary>
        [CanBeNull]
        public object[] Values { get; }

        /// <summary>
        /// Gets the row identifier.
        /// </summary>
        internal RowId RowId { get; }

        /// <summary>
        /// Gets a value indicating whether default values are initialized.
        /// </summary>
        public bool InitializeDefaultValues { get; }

        /// <summary>
        /// The arguments are stored as given with no checks, so Table's NotNull contract depends on
        /// the callers.
        /// </summary>
        internal BcfRowBuilder(BcfTable table,
            IDictionary<string, object> defaultValues,
            object[] values,
            RowId rowId, 
            bool initializeDefaultValues)
        {
            Table = table;
            DefaultValues = defaultValues;
            Values = values;
            RowId = rowId;
            // Whether DefaultValues are actually applied depends on this flag; the builder only
            // carries it.
            InitializeDefaultValues = initializeDefaultValues;
        }
    }
}
