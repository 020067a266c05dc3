/*
 * A mutable holder for three 64-bit values: TrP, DaP and DaL.
 */
namespace MelbeBex.BusinessModel.UndoSerialization
{
  internal class UndoIndexFileEntry
  {
    public long TrP {
      get; set;
    }
    public long DaP {
      get; set;
    }
    public long DaL {
      get; set;
    }
  }
}
