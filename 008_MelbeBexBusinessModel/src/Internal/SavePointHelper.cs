/*
 * Transaction helper that takes a save point on construction and, on failure, rolls back only to
 * that point while the transaction is still open.
 */
namespace MelbeBex.BusinessModel.Internal
{
	internal class SavePointHelper : TransactionHelper
	{
		private BcfSavePoint savePointField;

		public SavePointHelper(BcfTransaction transaction)  : base(transaction, false)
		{
			this.savePointField = transaction.CreateSavePoint();
		}

		/// <summary>
		/// Commits nothing itself; it only checks relation constraints when key constraints are
		/// enforced.
		/// </summary>
		public override void ManageCommit()
		{
			if (Transaction.GetEnforceKeyConstraints())
			{
				Transaction.EnforceRelationConstraints();
			}
		}
	
		public override void ManageException(System.Exception ex)
		{
			if (!Transaction.IsCommitted && ! Transaction.IsRolledBack)
			{
				try
				{
					// If restoring fails, both the restore error and the original exception go
					// into the thrown rollback exception.
					savePointField.Restore();
				}
				catch (System.Exception savepointException)
				{
					throw ExceptionBuilder.RollbackException(savepointException, ex, Transaction.DataSet);
				}
			}
		}
	}
}
