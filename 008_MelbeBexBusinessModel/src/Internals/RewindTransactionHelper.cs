/*
 * Serves a non-main transaction through a snapshot: construction takes the snapshot and turns on
 * compensation collection, commit and rollback commit or restore it, and failure marks the
 * transaction failed.
 */
namespace MelbeBex.BusinessModel.Internals {
	internal sealed class RewindTransactionHelper : ITransactionHelper {
		private readonly BcfTransaction _transaction;

		public RewindTransactionHelper(BcfTransaction transaction) {
			transaction.CreateSnapshotAndEnableCollectsCompensation();
			_transaction = transaction;
		}

		public void CommitImp() {
			_transaction.CommitSnapshot();
		}

		public void RollbackImp() {
			_transaction.RestoreSnapshot();
		}

		public bool IsMainTransactionImp {
			get { return false; }
		}

		public void FailedNoRollbackImp() {
			_transaction.Failed();
		}
	}
}
