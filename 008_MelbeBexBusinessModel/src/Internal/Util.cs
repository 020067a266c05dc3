/*
 * Shared helpers: a size threshold for dictionaries, unwrapping of nullable types, picking exactly
 * one behavior item of a type from a list, and refreshing key indexes after cells change.
 */
using MelbeBex.BusinessModel.Design;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace MelbeBex.BusinessModel.Internal
{
    static class Util
    {
        /// <summary>
        /// gibt die Anzahl zurück so dass ein Dictionary sinnvoll wirkt.
        /// </summary>
        [DebuggerStepThrough]
        internal static int CountToDictionaryThreshold(int count)
        {
            // Never returns less than 10: count 4 gives 10, count 10 gives 9, count 25 gives 24.
            return count >= 10 ? count - 1 : 10;
        }



        internal static Type GetEffectiveType(Type dataType)
        {
            // Unwraps Nullable<T> to T, e.g. int? gives int; every other type, reference types
            // included, comes back unchanged.
            if (dataType.IsGenericType && dataType.GetGenericTypeDefinition() == typeof(Nullable<>))
            {

                return dataType.GetGenericArguments()[0]; // keys can be notnullable but null values are allowed;

            }
            return dataType;
        }

        internal static TBehaviorItem GetUniqueBehaviorItem<TBehaviorItem>(IEnumerable list, bool mandatory, string itemName) where TBehaviorItem : class
        {
            TBehaviorItem tmp;
            try
            {
                // SingleOrDefault throws InvalidOperationException when two or more items match,
                // which is remapped to BehaviorItemNotUnique; zero matches yields null.
                tmp = list.OfType<TBehaviorItem>().SingleOrDefault();
            }
            catch (InvalidOperationException)
            {
                throw ExceptionBuilder.BehaviorItemNotUnique(itemName);
            }
            // Missing items are rejected only when mandatory; otherwise the caller receives null.
            if (mandatory && tmp == null)
            {
                throw ExceptionBuilder.BehaviorItemMissing(itemName);
            }
            return tmp;
        }


        internal static void UpdateIndex(IEnumerable<BcfCell> cells)
        {
            // Remembers which indexes were refreshed per row, so several changed cells of one row
            // in columns sharing an index cause one Update; e.g. two cells of a two-column key
            // trigger one call.
            var set = new Dictionary<BcfRow, HashSet<KeyIndex>>();
            foreach (var celliter in cells)
            {
                HashSet<KeyIndex> indexSet = null;
                if (!set.TryGetValue(celliter.Row, out indexSet))
                {
                    indexSet = new HashSet<KeyIndex>();
                    set[celliter.Row] = indexSet;

                }
                foreach (var index in celliter.Column.KeyIndexes)
                {
                    if (indexSet.Add(index))
                    {
                        index.Update(celliter.Row);
                    }
                }
            }
        }

    }
}
