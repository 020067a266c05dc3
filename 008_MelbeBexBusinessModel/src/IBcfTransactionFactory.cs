/*
 * Creates transaction builders, transactions from those builders, and transaction info objects. It
 * also holds settings for constraint enforcement, triggers and micro-transaction mode. The
 * builder's enforceConstraints argument is nullable, and CreateTransactionName may return null.
 */
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
    public interface IBcfTransactionFactory
	{
		[NotNull]
		BcfTransaction CreateTransaction(BcfTransactionBuilder transactionBuilder);

		[NotNull]
		BcfTransactionBuilder CreateTransactionBuilder(string name = null, bool? enforceConstraints = null);

        [NotNull]
        UndoRedo.IBcfTransactionInfo CreateTransactionInfoObject();

        bool EnforceConstraints { get; set; }

        bool TriggersEnabled { get; set; }

        BcfMicroTransactionMode MicroTransactionMode { get; set; }

        [CanBeNull]
        string CreateTransactionName([NotNull] BcfTransactionBuilder builder);
	}
}
