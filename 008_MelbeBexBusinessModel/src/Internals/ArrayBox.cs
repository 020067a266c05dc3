namespace MelbeBex.BusinessModel.Internals
{
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using System.Diagnostics;
   using System.Linq;

   using JetBrains.Annotations;

   /// <summary>
   /// Boxes an array and provides read-only access as IList and IEnumerable.
   /// </summary>
   /// <typeparam name="T">The type of a list item.</typeparam>
   [DebuggerDisplay("Count = {Count}")]
   internal class ArrayBox<T> : BcfReadOnlyArrayList<T>
   {
      /// <summary>
      /// The empty list singleton.
      /// </summary>
      public static readonly ArrayBox<T> Empty = new ArrayBox<T>(EmptyArray<T>.Value, true, null);

      /// <summary>
      /// The flags as stored.
      /// </summary>
      private int _flags;

      /// <summary>
      /// The comparer used to determine uniqueness of entries.
      /// </summary>
      private readonly IEqualityComparer<T> _comparer;

      /// <summary>
      /// Set while uniqueness has not yet been checked.
      /// </summary>
      private const int DistinctUncheckedMask = 1;

      /// <summary>
      /// Set once a scan has found duplicates and a reduced list has been built.
      /// </summary>
      private const int ItemsNotUniqueMask = 1 << 1;

      /// <summary>
      /// Reduced list of distinct entries.
      /// </summary>
      private ArrayBox<T> _distinctList;

      /// <summary>
      /// Initializes a new instance of the <strong>ArrayBox</strong> class.
      /// </summary>
      /// <remarks>
      /// The uniqueness of entries is verified on the first call to <see cref="Distinct"/>.
      /// If your array is already uniquified, use the other constructor.
      /// </remarks>
      /// <param name="array">An array of items.</param>
      public ArrayBox(T[] array) : this(array, false, null)
      {
      }

      /// <summary>
      /// Initializes a new instance of the <strong>ArrayBox</strong> class.
      /// </summary>
      /// <param name="array">An array of items.</param>
      /// <param name="ensuresDistinct">True if you know that the array has distinct values.</param>
      /// <param name="comparer">An alternate comparer for determining uniquness. If null, Equals is used.</param>
      public ArrayBox(T[] array, bool ensuresDistinct, IEqualityComparer<T> comparer)
         : base(array)
      {
         // A comparer matters only for the later scan, so it is dropped when the caller already
         // guarantees distinct items.
         this._comparer = ensuresDistinct ? null : comparer;
         if (!ensuresDistinct)
         {
            // Defers the uniqueness scan until Distinct is first called.
            this.SetFlag(true, DistinctUncheckedMask);
         }
      }

      /// <summary>
      /// Sets a bit in the flags based on mask.
      /// </summary>
      /// <param name="value">The new value.</param>
      /// <param name="flagMask">The mask.</param>
      private void SetFlag(bool value, int flagMask)
      {
         if (value)
         {
            this._flags |= flagMask;
         }
         else
         {
            this._flags &= ~flagMask;
         }
      }

      /// <summary>
      /// Gets a bit from the flags.
      /// </summary>
      /// <param name="flagMask">The flags.</param>
      /// <returns>True if the flag is set.</returns>
      private bool GetFlag(int flagMask)
      {
         return (this._flags & flagMask) != 0;
      }

      #region Public Members

      /// <summary>
      /// Gets a possbly reduced version of this list which contains only unique items.
      /// </summary>
      /// <returns>An array box of unique items. If this box already contained unique items, it returns this.</returns>
      [NotNull]
      public ArrayBox<T> Distinct()
      {
         // The scan happens at most once; afterwards the flags and the cached list answer
         // directly.
         if (this.GetFlag(DistinctUncheckedMask))
         {
            // A null comparer makes HashSet use the default equality comparer for T.
            HashSet<T> work = new HashSet<T>(this._comparer);
            foreach (T t in this)
            {
               work.Add(t);
            }

            // Equal counts mean the array had no duplicates, so this instance is itself the
            // distinct list; for example 3 items giving a set of 3 clears the flag.
            if (work.Count == this.Count)
            {
               this.SetFlag(false, DistinctUncheckedMask);
            }
            else
            {
               // The reduced list is built from the set, so its order follows the set's
               // enumeration, not the original array.
               this._distinctList = new ArrayBox<T>(work.ToArray(), true, null);
               // Replaces all flags at once: the unchecked bit is cleared and the not-unique bit
               // set, so EnsuresDistinct stays false for this instance.
               this._flags = ItemsNotUniqueMask;
            }
         }

         // Returns the cached reduced list when duplicates were found, otherwise this instance.
         return this._distinctList ?? this;
      }

      /// <summary>
      /// Gets a value indicating whether this instance is distinct.
      /// If true, it is guaranteed there are no duplicates.
      /// If false, Distinct() will actually have to perform a scan to determine whether there are duplicates.
      /// </summary>
      public bool EnsuresDistinct
      {
         get
         {
            // True only when uniqueness was guaranteed or a scan found no duplicates; a box that
            // held duplicates stays false even after Distinct.
            return (this._flags & (DistinctUncheckedMask | ItemsNotUniqueMask)) == 0;
         }
      }

      #endregion
   }
}
