/*
 * Keys items by their model Name with invariant case-insensitive comparison. Names that differ
 * only in case therefore collide, and adding the second one throws ArgumentException.
 */
using System;
using System.Collections.ObjectModel;

using MelbeBex.BusinessModel;

// ReSharper disable once CheckNamespace
namespace BcfEditor.Core {
    public class CaseInsensitiveKeyedCollection<TItem> : KeyedCollection<string, TItem>
        where TItem : IBcfModelObject 
    {
        public CaseInsensitiveKeyedCollection() : base(StringComparer.InvariantCultureIgnoreCase) { }

        protected override string GetKeyForItem(TItem item) {
            return item.Name;
        }
    }
}
