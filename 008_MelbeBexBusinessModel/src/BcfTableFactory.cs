/*
 * Chooses the concrete table class for each table name. CreateTable looks up the setup's name
 * among the registered delegates and falls back to BcfTableUntyped when none is found. Name
 * matching uses the dictionary's default string comparer, so it is ordinal and case-sensitive.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
    public sealed class BcfTableFactory
    {
        [NotNull]
        private readonly Dictionary<string, Func<BcfTableBuilder, BcfTable>> _registeredConstructors = new Dictionary<string, Func<BcfTableBuilder, BcfTable>>();

        internal BcfTable CreateTable([NotNull] BcfTableBuilder builder)
        {
            string tableName = builder.TableSetup.Name;

            if (_registeredConstructors.TryGetValue(tableName, out var constructor))
            {
                return constructor(builder);
            }

            return new BcfTableUntyped(builder);
        }

        public void Register([NotNull] string tableName, [NotNull] Func<BcfTableBuilder, BcfTable> tableConstructor)
        {
            if (tableName == null) throw new ArgumentNullException(nameof(tableName));
            // A later registration for the same name replaces the earlier one, and a null delegate
            // throws before anything is stored.
            _registeredConstructors[tableName] = tableConstructor ?? throw new ArgumentNullException(nameof(tableConstructor));
        }
    }
}
