/*
 * Event data carrying one value of type T in Item.
 */
using System;
namespace BcfEditor.Util
{
  public class EventArgs<T> : EventArgs
  {
    public EventArgs(T item)
    {
      Item = item;
    }

    public T Item { get; set; }
  }
}
