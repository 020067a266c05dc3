/*
 * Creates EditorTransactions for a project data set and names them for the undo list. The
 * constructor turns off micro transactions and constraint enforcement. A name comes from the
 * builder when one is given. Otherwise it is built from the creation reason and the affected row.
 */
using BcfEditor.Core;
using BcfEditor.Core.Behaviors;
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel;

namespace BcfEditor.ViewModels.Behaviors
{
    public class EditorTransactionFactory : BcfTransactionFactoryBase<EditorTransaction, EditorTransactionInfo,
        EditorTransactionBuilder>
    {

        public EditorTransactionFactory(BcfDataSet dataSet) : base(dataSet)
        {
            MicroTransactionMode = BcfMicroTransactionMode.Disabled;
            EnforceConstraints = false;
        }

        protected override EditorTransaction CreateTransaction(BcfTransactionBuilder builder)
        {
            return new EditorTransaction((ProjectDataSet)DataSet, (EditorTransactionBuilder)builder);
        }

        public override string CreateTransactionName(BcfTransactionBuilder builder)
        {
            // Nested transactions get no name; only a transaction started with no current one is
            // named.
            if (DataSet.CurrentTransaction != null)
            {
                return null;
            }

            if (!string.IsNullOrEmpty(builder.Name))
            {
                return builder.Name;
            }

            // Uses the builder's row, or else the updated cell's owning row, to get a UI name.
            var row = builder.Row as EditorRowBase;

            if (row == null && builder.UpdateCell != null)
            {
                row = builder.UpdateCell.OwningRow as EditorRowBase;
            }

            switch (builder.Reason)
            {
                case BcfTransactionCreationReason.AddRow:
                    return $"Add 1 {builder.Row.Table.GetDisplayName()}";
                case BcfTransactionCreationReason.DeleteRow:
                    // Without an EditorRowBase the table's display name is used, so the text reads
                    // "Delete " followed by that name.
                    return "Delete " + (row?.ToUiName() ?? builder.Row.Table.GetDisplayName());
                case BcfTransactionCreationReason.CellUpdate:
                    var options = (IProjectColumnOptions)builder.UpdateCell.Column.GetOptions();
                    // Falls back to "?" when the column has no options or no header. For example,
                    // a header "Name" gives "Edit [Name] of " followed by the row's UI name.
                    var columnName = options?.ColumnOrFieldHeader ?? "?";
                    return $"Edit [{columnName}] of " + (row?.ToUiName() ?? builder.UpdateCell.OwningRow.Table.GetDisplayName());
                default:
                    return "unknown";
            }
        }
    }
}
