namespace MelbeBex.BusinessModel.Internals
{
   using System.Collections.Generic;
   using System.Diagnostics.CodeAnalysis;

   using JetBrains.Annotations;

   /// <summary>
   /// An ultra fast enumerator that enumerates an array.
   /// </summary>
   /// <typeparam name="T">The type of the items in the array.</typeparam>
   internal class ArrayEnumerator<T> : IEnumerator<T>
   {
      /// <summary>
      /// An empty array enumerator.
      /// </summary>
      internal static readonly IEnumerator<T> Empty = new ArrayEnumerator<T>(BcfArrayHelper.Empty<T>());

      /// <summary>
      /// The array to enumerate.
      /// </summary>
      private readonly T[] _array;

      /// <summary>
      /// The current index.
      /// </summary>
      private int _index;

      /// <summary>
      /// Instantiates an enumerator for an array.
      /// </summary>
      /// <param name="array">The array whose items are to be enumerated.</param>
      /// <returns>An enumerator for the array.</returns>
      [NotNull]
      public static IEnumerator<T> Create([NotNull] T[] array)
      {
         // All empty arrays share one enumerator, so Create never allocates for them.
         if (array.Length == 0)
         {
            return Empty;
         }
         return new ArrayEnumerator<T>(array);
      }

      /// <summary>
      /// Instantiates an enumerator for an array.
      /// </summary>
      /// <param name="array">The array whose items are to be enumerated.</param>
      private ArrayEnumerator(T[] array)
      {
         this._array = array;
         // Starts before the first item, so the first MoveNext moves to index 0.
         this._index = -1;
      }

      /// <summary>
      /// Disposes any resource.
      /// </summary>
      public void Dispose()
      {
      }

      /// <summary>
      /// Moves to next.
      /// </summary>
      /// <returns>
      /// True if there are still items in the array.
      /// </returns>
      public bool MoveNext()
      {
         int newIndex = this._index + 1;
         int count = this._array.Length;
         // The index stops at Length, one past the last item; further calls return false without
         // moving it.
         if (newIndex <= count)
         {
            this._index = newIndex;
            // Reaching Length returns false but still stores it, so reading Current afterwards
            // goes out of range.
            return newIndex < count;
         }

         return false;
      }

      [ExcludeFromCodeCoverage]
      public void Reset()
      {
         // Back to before the first item, as at construction.
         this._index = -1;
      }

      /// <summary>
      /// Gets the underlying array's current value.
      /// </summary>
      public T Current
      {
         get
         {
            // Reading before the first MoveNext or after the end indexes out of range and throws.
            return this._array[this._index];
         }
      }

      [ExcludeFromCodeCoverage]
      object System.Collections.IEnumerator.Current
      {
         get
         {
            return this.Current;
         }
      }
   }
}
