/*
 * Holds one transaction together with a set of integer marks taken at a savepoint, plus packed
 * flag bits that are read back by mask.
 */
namespace MelbeBex.BusinessModel.Internals
{
	/// <summary>
	/// To hold a savepoint reference.
	/// </summary>
	internal class MicroSavePoint
	{
		public MicroSavePoint( BcfTransaction transaction, int compensationRepository, int dirtyValueCells, int dirtyFaultIds, int flags,
                               int suspectParentRowCells, int suspectChildRowsCells)
		{
			Transaction = transaction;
			CompensationRepository = compensationRepository;
			DirtyValueCells = dirtyValueCells;
			DirtyFaultIds = dirtyFaultIds;
			_flags = flags;
			SuspectParentRowCells = suspectParentRowCells;
			SuspectChildRowsCells = suspectChildRowsCells;
		}

		public readonly int CompensationRepository;
		public readonly int DirtyValueCells;
		public readonly int DirtyFaultIds;
		private readonly int  _flags;
		public readonly int  SuspectParentRowCells;
		public readonly int SuspectChildRowsCells;
		public readonly BcfTransaction Transaction;

		/// <summary>
		/// True when any bit of mask is set; for example, flags 0b0101 with mask 0b0100 gives true,
		/// and with mask 0b0010 it gives false.
		/// </summary>
		public bool  GetFlag( int  mask )  => ( _flags & mask ) != 0;
	}
}
