/*
 * Connects a BcfTransaction to the ITransactionHelper callbacks: committing runs constraint
 * enforcement only when the transaction has it switched on, and every rollback path, including a
 * failure without rollback, just marks the transaction as needing rollback.
 */
namespace MelbeBex.BusinessModel.Internals {
    using System;
    using System.Diagnostics.CodeAnalysis;

    internal sealed class EnforceConstraintsTransactionHelper : ITransactionHelper {
        private readonly BcfTransaction _transaction;

        public EnforceConstraintsTransactionHelper(BcfTransaction transaction) {
            _transaction = transaction;
        }

        public void CommitImp() {
            if (_transaction.EnforceConstraints) {
                _transaction.EnforceConstraintsInternal();
            }
        }

        public void RollbackImp() {
            _transaction.MustRollback = true;
        }

        [ExcludeFromCodeCoverage]
        public Boolean IsMainTransactionImp => false;

        [ExcludeFromCodeCoverage]
        public void FailedNoRollbackImp() {
            RollbackImp();
        }
    }
}
