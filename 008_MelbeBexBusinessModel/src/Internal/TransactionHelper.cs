/*
 * Wraps one BcfTransaction so callers can commit it or roll it back after a failure.
 */
using System;
namespace MelbeBex.BusinessModel.Internal
{
    internal class TransactionHelper
    {
        private readonly BcfTransaction Transaction;
        public TransactionHelper(BcfTransaction transaction)
        {
            Transaction = transaction;
        }

        public void ManageException(Exception ex)
        {
            // Skips rollback once the transaction is committed or discarded.
            if (!Transaction.IsCommitted && !Transaction.IsDiscarded)
            {
                Transaction.RollbackInternal(ex);
            }
        }

        public void ManageCommit()
        {
            Transaction.Commit();
        }
    }
}
