namespace MelbeBex.BusinessModel.Internals
{
   using System.Collections.ObjectModel;
   using System.Diagnostics.CodeAnalysis;

   /// <summary>
   /// A collection of <see cref="BcfFault"/> objects that is uniquely identified by the fault id.
   /// </summary>
   /// <complexity>H1</complexity>
   /// <remarks>
   /// <para>This class is Transactional.</para>
   /// <para>Introduced with BCF 1.9.</para>
   /// </remarks>
   internal sealed class InternalFaultCollection : KeyedCollection<BcfFaultId, BcfFault>
   {
      /// <summary>
      /// When implemented in a derived class, extracts the key from the specified element.
      /// </summary>
      /// <param name="item">The element from which to extract the key.</param>
      /// <returns>
      /// The key for the specified element.
      /// </returns>
      protected override BcfFaultId GetKeyForItem(BcfFault item)
      {
         // Faults are keyed by their id, so adding a second fault with the same id throws as
         // KeyedCollection forbids duplicate keys.
         return item.FaultId;
      }

      /// <summary>
      /// Gets the item associated with the specified key. 
      /// </summary>
      /// <param name="address">The key of the object to get.</param>
      /// <param name="value">When this method returns, contains the object that has the specified key, or the default
      /// value for the type if the operation failed.</param>
      /// <returns>
      /// True if the key was found; otherwise, false.
      /// </returns>
      [ExcludeFromCodeCoverage]
      internal bool TryGetValue(BcfFaultId address, out BcfFault value)
      {
         // KeyedCollection creates its lookup dictionary lazily, so it can still be null while the
         // collection is small or empty.
         if (this.Dictionary != null)
         {
            return this.Dictionary.TryGetValue(address, out value);
         }

         // With no dictionary the items are not searched; the method reports not found even if
         // matching items exist.
         value = null;
         return false;
      }
   }
}
