using JetBrains.Annotations;
using System;
using System.Runtime.CompilerServices;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// Enumerator of a list snapshot.
    /// </summary>
    /// <typeparam name="T">The type of item to yield.</typeparam>
    public struct BcfArrayEnumerator<T>
    {
        #region Private fields
        [NotNull] private readonly T[] _array;
        private int _index;
        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="BcfArrayEnumerator{T}"/> class.
        /// </summary>
        /// <param name="array">The array to get the items from.</param>
        internal BcfArrayEnumerator([NotNull] T[] array)
        {
            _array = array;
            _index = -1;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Advances the enumerator to the next element of the collection.
        /// </summary>
        /// <returns>
        /// <see langword="true" /> if the enumerator was successfully advanced to the next element; <see langword="false" /> if the enumerator has passed the end of the collection.
        /// </returns>
        public bool MoveNext()
        {
            int newIndex = _index + 1, count = _array.Length;
            if (newIndex <= count)
            {
                _index = newIndex;
                return newIndex != count;
            }
            return false;
        }
        #endregion

        #region Public properties

        /// <summary>
        ///     Gets the element at the current position of the enumerator.
        /// </summary>
        /// <returns>
        /// The element in the collection at the current position of the enumerator.
        /// </returns>
        public T Current => _array[_index];
        #endregion
    }

    /// <summary>
    /// Enumerator of a list snapshot.
    /// </summary>
    /// <typeparam name="T">The type of item to yield.</typeparam>
    public struct BcfListEnumerator<T>
    {
        #region Private fields
        [NotNull] private readonly T[] _array;
        private readonly IBcfMutableEnumerable _list;
        private int _index;
        private readonly int _version;
        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="BcfListEnumerator{T}"/> class.
        /// </summary>
        /// <param name="array">The array to get the items from.</param>
        internal BcfListEnumerator([NotNull] T[] array, IBcfMutableEnumerable list)
        {
            _array = array;
            _list = list;
            _index = -1;
            _version = list.Version;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Advances the enumerator to the next element of the collection.
        /// </summary>
        /// <returns>
        /// <see langword="true" /> if the enumerator was successfully advanced to the next element; <see langword="false" /> if the enumerator has passed the end of the collection.
        /// </returns>
        public bool MoveNext()
        {
            if (_version != _list.Version)
                throw new InvalidOperationException("Enumeration changed");

            int newIndex = _index + 1, count = _array.Length;
            if (newIndex <= count)
            {
                _index = newIndex;
                return newIndex != count;
            }
            return false;
        }
        #endregion

        #region Public properties

        /// <summary>
        ///     Gets the element at the current position of the enumerator.
        /// </summary>
        /// <returns>
        /// The element in the collection at the current position of the enumerator.
        /// </returns>
        public T Current => _array[_index];
        #endregion
    }
}
