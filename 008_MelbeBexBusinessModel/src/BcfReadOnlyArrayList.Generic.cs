/*
 * Wraps an array as a fixed-size, read-only list. It implements IReadOnlyList, IList<T> and IList,
 * and every mutating member of those interfaces throws NotSupportedException. Reads, searches and
 * copies go straight to the array without copying it. Wrap maps null or empty input to the shared
 * Empty instance. foreach on the concrete type binds to the public GetEnumerator and gets a
 * BcfArrayEnumerator, interface callers get an enumerator object, and the overloads taking
 * IBcfMutableEnumerable hand that list to the enumerator as well.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
  [PublicAPI]
  [DebuggerDisplay("Count = {Count}")]
  public class BcfReadOnlyArrayList<T> : IReadOnlyList<T>, IList<T>, IList
  {
    /// <summary>
    /// Is the one instance returned by Wrap for null or empty arrays, so all empty wrappers share
    /// it.
    /// </summary>
    public static readonly BcfReadOnlyArrayList<T> Empty = new BcfReadOnlyArrayList<T>(EmptyArray<T>.Value);

    /// <summary>
    /// Is the wrapped array itself, not a copy; internal code such as KeyIndex construction passes
    /// it on directly, so the array must not be changed after wrapping.
    /// </summary>
    [NotNull]
    internal readonly T[] InnerArray;

    public static BcfReadOnlyArrayList<T> Wrap([CanBeNull] T[] array)
    {
      // Null and zero-length arrays both yield Empty; any other array is wrapped as is.
      return (array == null || array.Length == 0) ? Empty : new BcfReadOnlyArrayList<T>(array);
    }

    protected BcfReadOnlyArrayList([NotNull] T[] array)
    {
      // Rejects null here, because Wrap is not the only caller and subclasses pass arrays straight
      // to this constructor.
      InnerArray = array ?? throw new ArgumentNullException(nameof(array));
    }

    IEnumerator<T> IEnumerable<T>.GetEnumerator() => GetEnumeratorObject();

    [NotNull]
    public IEnumerator<T> GetEnumeratorObject() => ArrayEnumerator<T>.Create(InnerArray);

    [NotNull]
    public IEnumerator<T> GetEnumeratorObject(IBcfMutableEnumerable list)
    {
      return MutableArrayEnumerator<T>.Create(InnerArray, list);
    }

    IEnumerator IEnumerable.GetEnumerator() => InnerArray.GetEnumerator();

    public BcfArrayEnumerator<T> GetEnumerator() => new BcfArrayEnumerator<T>(InnerArray);

    internal BcfListEnumerator<T> GetEnumerator(IBcfMutableEnumerable list)
    {
      return new BcfListEnumerator<T>(InnerArray, list);
    }

    void ICollection.CopyTo(Array array, int index) => InnerArray.CopyTo(array, index);
    public int Count => InnerArray.Length;
    object ICollection.SyncRoot => throw new NotSupportedException();
    bool ICollection.IsSynchronized => true;
    void ICollection<T>.Add(T item) => throw new NotSupportedException();
    int IList.Add(object value) => throw new NotSupportedException();
    /// <summary>
    /// The type test keeps the cast from throwing. With T as int, a null or a string yields false,
    /// while with T as string a null is searched for as a normal element.
    /// </summary>
    bool IList.Contains(object value) => (value is T || (value == null && default(T) == null)) && Contains((T)value);
    void IList.Clear() => throw new NotSupportedException();
    /// <summary>
    /// Values that cannot be a T report -1, like a missing item, instead of throwing.
    /// </summary>
    int IList.IndexOf(object value) => (value is T || (value == null && default(T) == null)) ? IndexOf((T)value) : -1;
    void IList.Insert(int index, object value) => throw new NotSupportedException();
    void IList.Remove(object value) => throw new NotSupportedException();
    void IList.RemoveAt(int index) => throw new NotSupportedException();
    object IList.this[int index] { get => this[index]; set => throw new NotSupportedException(); }
    bool IList.IsReadOnly => true;
    bool IList.IsFixedSize => true;
    void ICollection<T>.Clear() => throw new NotSupportedException();
    /// <summary>
    /// Array.IndexOf compares with the element type's default equality, so the lookup is linear in
    /// Count.
    /// </summary>
    public bool Contains(T item) => Array.IndexOf(InnerArray, item) != -1;
    public void CopyTo(T[] array, int arrayIndex) => InnerArray.CopyTo(array, arrayIndex);
    bool ICollection<T>.Remove(T item) => throw new NotSupportedException();
    bool ICollection<T>.IsReadOnly => true;
    void IList<T>.Insert(int index, T item) => throw new NotSupportedException();
    void IList<T>.RemoveAt(int index) => throw new NotSupportedException();
    T IList<T>.this[int index] { get => this[index]; set => throw new NotSupportedException(); }

    public int IndexOf(T item) => Array.IndexOf(InnerArray, item);
    public T this[int index] => InnerArray[index];
  }
}
