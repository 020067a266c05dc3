/*
 * Holds the data set's tables as a read-only array, plus a name-to-index map that is built once at
 * construction. The string indexer, Contains and both TryGetTable overloads resolve a name through
 * that map and then index into the array. For this to work, each table's Index must equal its
 * position in the array.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
    [DebuggerDisplay("Count = {Count}")]
    public sealed class BcfTableCollection : BcfReadOnlyArrayList<BcfTable>
    {
        [NotNull]
        private readonly Dictionary<string, short> _nameDictionary;
        
        internal BcfTableCollection(BcfTable[] array) : base(array)
        {
            // ToDictionary throws ArgumentException if two tables share a name, and it throws on a
            // null name, so either case makes construction fail.
            _nameDictionary = this.ToDictionary(table => table.Name, table => table.Index);
        }

        [NotNull]
        public BcfTable this[[NotNull] string tableName]
        {
            [DebuggerStepThrough]
            get
            {
                // A null name throws ArgumentNullException and an unknown name throws
                // ArgumentException, whereas TryGetTable returns false in both cases.
                if (tableName == null) throw new ArgumentNullException(nameof(tableName));
                if (!TryGetTable(tableName, out var t))
                {
                    throw new ArgumentException($"No table with the name '{tableName}' found.", nameof(tableName));
                }
                return t;
            }
        }

        [ContractAnnotation("tableName:null => false,table:null;false <= table:null;true <= table:notnull", forceFullStates: true)]
        public bool TryGetTable(string tableName, out BcfTable table)
        {
            if (tableName != null && _nameDictionary.TryGetValue(tableName, out var index))
            {
                // The short index widens to int and selects the base positional indexer, not this
                // string indexer.
                table = this[index];
                return true;
            }

            table = null;
            return false;
        }

        [ContractAnnotation("null=>null; notnull=>canbenull")]
        public BcfTable TryGetTable(string tableName)
        {
            return TryGetTable(tableName, out var t) ? t : null;
        }

        [ContractAnnotation("null=>false")]
        public bool Contains(string tableName)
        {
            return tableName != null && _nameDictionary.ContainsKey(tableName);
        }
    }
}
