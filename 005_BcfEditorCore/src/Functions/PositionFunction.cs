/*
 * Turns an element's index in an ascending list into a one-based position, or 0 when no list is
 * given.
 */
#region

using System.Collections.Generic;
using MelbeBex.BusinessModel;

#endregion

namespace BcfEditor.Core.Functions {
    /// <summary>
    /// Calculates the one based position of an element in a sorted list
    /// </summary>
    internal sealed class PositionFunction : BcfFunctionBase<int>
    {
        /// <summary>
        /// Sorted list of integers
        /// </summary>
        [BcfMandatory]
        public List<int> SortedList { get; set; }
        /// <summary>
        /// Element to search for
        /// </summary>
        [BcfMandatory]
        public int Element { get; set; }


        /// <summary>
        /// Example: in [3, 7, 9], the element 7 is at index 1, giving 2. A missing element makes
        /// BinarySearch return a negative complement, so the result is then 0 or below.
        /// </summary>
        public override int Compute()
        {
            // Input present?
            if( this.SortedList == null )
            {
                // Done
                return 0;
            }

            // Done
            return this.SortedList.BinarySearch( this.Element ) + 1;
        }
    }
}
