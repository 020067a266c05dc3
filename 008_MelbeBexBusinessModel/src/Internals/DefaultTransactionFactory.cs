/*
 * Plugs BcfTransaction, BcfTransactionInfo and BcfTransactionBuilder into the generic factory
 * base; each transaction is built from the base's DataSet and the given builder.
 */
namespace MelbeBex.BusinessModel.Internals
{
    #region Using Directives

    using MelbeBex.BusinessModel.UndoRedo;
    using JetBrains.Annotations;

    #endregion

    internal class DefaultTransactionFactory : BcfTransactionFactoryBase<BcfTransaction, BcfTransactionInfo, BcfTransactionBuilder>
    {
        public DefaultTransactionFactory([NotNull] BcfDataSet dataSet)
            : base(dataSet)
        { }

        protected override BcfTransaction CreateTransaction(BcfTransactionBuilder builder)
        {
            return new BcfTransaction(DataSet, builder);
        }
    }
}
