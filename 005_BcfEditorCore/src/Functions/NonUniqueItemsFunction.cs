/*
 * Finds the values that occur more than once in an input array. Each item is added to a set of
 * seen values, and a failed add marks a repeat. A repeat goes into the result set unless it is
 * null while IgnoreNull is set. No input or no repeats yields null. A result equal to the previous
 * run's set returns that earlier instance instead of the new one.
 */
#region

using System.Collections.Generic;
using MelbeBex.BusinessModel;

#endregion

namespace BcfEditor.Core.Functions {
    /// <summary>
    /// Collects items that occur more than once
    /// </summary>
    internal sealed class NonUniqueItemsFunction<T> : BcfFunctionBase<HashSet<T>>
    {
        /// <summary>
        /// Items to search for duplicates
        /// </summary>
        [BcfMandatory]
        public T[] Items { get; set; }
        /// <summary>
        /// HashSet calculated by this function in a previous run
        /// </summary>
        [BcfMandatory(PreviousResult = true)]
        public HashSet<T> SelfReference { get; set; }
        /// <summary>
        /// 'true', if Null will not be added to the ResultList
        /// </summary>
        [BcfProperty]
        public bool IgnoreNull { get; set; }


        /// <summary>
        /// Example: Items [a, b, a, null, null, a] give {a, null}, or {a} with IgnoreNull set. The
        /// third a is added to the result again, which the set simply absorbs.
        /// </summary>
        public override HashSet<T> Compute()
        {
            // Input present?
            if( this.Items == null )
            {
                // Done
                return null;
            }

            // HashSet for double values
            HashSet<T> doubleValues = new HashSet<T>();
            // HashSet for single values
            HashSet<T> singleValues = new HashSet<T>();

            // Search for all non distinct values
            foreach( T t in this.Items )
            {
                // Already in hash set?
                if( !singleValues.Add( t ) )
                {// Yes, duplicate

                    // Change double value hashset?
                    if( t == null )
                    {// Yes, ignore null?
                        // Only a repeated null reaches this test; a single null never enters the
                        // result whether or not IgnoreNull is set.
                        if( this.IgnoreNull )
                        {// Yes, do not add
                            // Next item
                            continue;
                        }
                    }
                    // Add in any case
                    doubleValues.Add( t );
                }
            }

            // None present?
            if( doubleValues.Count == 0 )
            {
                // Null
                return null;
            }

            // Self reference false?
            if( this.SelfReference == null )
            {
                // Done
                return doubleValues;
            }

            // Unchanged hash set?
            if( doubleValues.SetEquals( this.SelfReference ) )
            {
                // Send old list id
                return this.SelfReference;
            }
            else
            {
                // Done
                return doubleValues;
            }
        }
    }
}
