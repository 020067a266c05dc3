/*
 * Equality comparer under which two references are equal only when they point to the same object;
 * hashing uses the object's own GetHashCode.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;


namespace MelbeBex.BusinessModel.Internals
{
  internal class ReferenceComparer<T> : IEqualityComparer<T> where T : class
  {
    public static ReferenceComparer<T> Default = new ReferenceComparer<T> ();

    public bool Equals (T x, T y)
    {
      return ReferenceEquals (x, y);
    }

    public int GetHashCode (T obj)
    {
      return obj.GetHashCode ();
    }
  }
}
