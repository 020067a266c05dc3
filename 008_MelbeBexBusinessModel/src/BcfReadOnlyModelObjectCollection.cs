/*
 * Presents a BcfModelObjectCollection as a read-only view. Key lookup, index lookup, key and value
 * tests, enumeration and count all forward to the wrapped collection, and no member here changes
 * it. The wrapper keeps a reference to the collection it was given, so each read shows that
 * collection's current state.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace MelbeBex.BusinessModel
{
    public class BcfReadOnlyModelObjectCollection<T> : IEnumerable<T>
        where T : class, IBcfModelObject
    {
        private readonly BcfModelObjectCollection<T> innerCollectionField;

        public BcfReadOnlyModelObjectCollection(BcfModelObjectCollection<T> innerCollection)
        {
            innerCollectionField = innerCollection;
        }

        public T this[string key]
        {
            get
            {
                // A null key is rejected here before the wrapped collection sees it; the integer
                // indexer has no such check and leaves bounds handling to the inner indexer.
                if (key == null)
                {
                    throw new ArgumentNullException("key");
                }
                return innerCollectionField[key];
            }
        }

        public T this[int index]
        {
            get
            {
                return innerCollectionField[index];
            }

        }


        public bool TryGetValue(string key, out T value)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            return innerCollectionField.TryGetValue(key, out value);
        }

        public bool ContainsKey(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            // Passes the string key to the inner Contains, while ContainsValue below passes a T
            // instead.
            return innerCollectionField.Contains(key);
        }

        public bool ContainsValue(T value)
        {
            return innerCollectionField.Contains(value);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return innerCollectionField.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public int Count
        {
            get
            {
                return innerCollectionField.Count;
            }
        }

    }
}
