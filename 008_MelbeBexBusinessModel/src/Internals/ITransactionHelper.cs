/*
 * Implementation hooks for commit, rollback, failure without rollback and the main-transaction
 * check.
 */
namespace MelbeBex.BusinessModel.Internals
{
    internal interface ITransactionHelper
	{
		void CommitImp();

		void RollbackImp();

        bool IsMainTransactionImp { get; }

        void FailedNoRollbackImp();
    }
}
