/*
 * Builds transactions for a data set. BuildTransaction sets the builder's DataSet to this item's
 * data set, calls the overridable CreateTransaction, and throws if the result is null.
 */
using System;

namespace MelbeBex.BusinessModel.Behaviors
{
    public class BcfDataSetTransactionFactory : BcfDataSetBehaviorItemBase
    {
        internal BcfTransaction BuildTransaction(BcfTransactionBuilder builder)
        {
            builder.DataSet = DataSet;
            var transaction = CreateTransaction(builder);
            if (transaction == null)
            {
                throw Internal.ExceptionBuilder.TransactionNotCreated();
            }
            
            return transaction;
        }

        /// <summary>
        /// Override this to return a derived transaction. Returning null makes BuildTransaction
        /// throw TransactionNotCreated.
        /// </summary>
        protected virtual BcfTransaction CreateTransaction(BcfTransactionBuilder builder)
        {
            if (builder == null)
            {
                throw new ArgumentNullException("builder");
            }
            return new BcfTransaction(builder);
        }
    }
}
