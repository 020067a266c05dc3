/*
 * Builds a sorted copy of the input sequence using the default comparer for T. A null or empty
 * sequence yields null. When the new list equals the previous result element by element, the
 * earlier list instance is returned, so an unchanged order keeps the same result object.
 */
#region

using System.Collections.Generic;
using System.Linq;
using MelbeBex.BusinessModel;

#endregion

namespace BcfEditor.Core.Functions {
    /// <summary>
    /// Sorts the incoming sequence into a list
    /// </summary>
    internal sealed class SortedListFunction<T> : BcfFunctionBase<List<T>>
    {
        [BcfMandatory]
        public T[] Sequence { get; set; }
        [BcfMandatory(PreviousResult=true)]
        public List<T> SelfReference { get; set; }
        
        public override List<T> Compute()
        {
            // Stop if null
            if (this.Sequence == null || this.Sequence.Length == 0)
            {
                return null;
            }
            
            // Copy to new list
            List<T> newList = this.Sequence.ToList();

            // Sort
            newList.Sort();

            // Use previous result, if equal
            if( (this.SelfReference != null) && this.SelfReference.SequenceEqual( newList ) )
            {
                return this.SelfReference;
            }

            // Done
            return newList;
        }
    }
}
