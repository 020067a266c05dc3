/*
 * Kinds of change a fault repository reports: add, update, remove, reset.
 */
namespace MelbeBex.ViewModel.Internals
{
	internal enum FaultRepositoryChangeType
	{
		Add,
		Update,
		Remove,
		Reset
	}
}
