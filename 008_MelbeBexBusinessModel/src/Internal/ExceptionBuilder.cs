/*
 * Builds the exceptions raised by the business model. Each method formats a message, mostly with
 * the current culture, and returns the exception for the caller to throw rather than throwing it.
 * Several builders that receive a row, cell, relation or transaction also pass the new exception
 * and a small named context dictionary to the data set's Diagnostic callback before returning.
 * Observers therefore see the exception when it is created, even if it is caught later. The other
 * builders skip diagnostics. CalculationAggregate differs from the rest because in one case it
 * throws instead of returning.
 */
using MelbeBex.BusinessModel.Behaviors;
using MelbeBex.BusinessModel.Design;
using MelbeBex.BusinessModel.UndoRedo;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace MelbeBex.BusinessModel.Internal
{
    static class ExceptionBuilder
    {

        /// <summary>
        /// Each report gets its own dictionary, so context entries of one exception never mix with
        /// another's; keys are lower-case names such as "row" or "cell".
        /// </summary>
        private static Dictionary<string, object> CreateContext()
        {
            return new Dictionary<String, object>();
        }


        /// <summary>
        /// The message embeds row.GetRowInfo(), and the row itself goes into the context under
        /// "row".
        /// </summary>
        public static InvalidOperationException InvalidRowState(BcfRow row)
        {
            var e = new InvalidOperationException(String.Format(CultureInfo.CurrentCulture, "invalid rowstate. operation is not valid. row: {0}", row.GetRowInfo()));
            // Because the context is built inside the lambda, the dictionary is only allocated if
            // Diagnostic actually invokes the callback.
            row.Table.DataSet.Diagnostic.Invoke((BcfDataSetDiagnostics d) =>
            {
                var ctx = CreateContext();
                ctx.Add("row", row);

                d.OnExceptionCreated(e, ctx);
            });
            return e;
        }

        public static InvalidOperationException CannotUpdateComputedCell(BcfCell cell)
        {
            // The address comes from GetColumnAddress, so a column Total in table Orders appears
            // as 'Orders.Total' in the message.
            var e = new InvalidOperationException(String.Format(CultureInfo.CurrentCulture, "cannot edit the computed cell '{0}', use a setter to redirect value into a parameter column of this columns function", GetColumnAddress(cell.Column)));
            cell.Column.Table.DataSet.Diagnostic.Invoke((BcfDataSetDiagnostics d) =>
            {
                var ctx = CreateContext();
                ctx.Add("cell", cell);

                d.OnExceptionCreated(e, ctx);
            });
            return e;
        }

        public static InvalidOperationException CannotEnableUndoRedoNoRepository()
        {
            // this exception is not diagnostic related. it is not allowed to create a dataset diagnostic only as it keeps a memory leak. 
            return new InvalidOperationException("cannot enable undo/redo - repository not defined");
        }

        /// <summary>
        /// Returned without diagnostics, as it has no row, cell or transaction to report.
        /// </summary>
        public static InvalidOperationException CannotUndoRedoTransactionInProcess()
        {

            return new InvalidOperationException("cannot undo/redo while transaction in process");
        }

        /// <summary>
        /// The key is rendered through String.Format, so a null key gives the message "key: ''".
        /// </summary>
        public static KeyNotFoundException KeyNotFound(object key)
        {
            return new KeyNotFoundException(String.Format(CultureInfo.CurrentCulture, "key: '{0}'", key));
        }

        /// <summary>
        /// The message says the list needs at least one entry; paramName becomes the exception's
        /// ParamName.
        /// </summary>
        public static ArgumentException ArgumentListSizeNull(string paramName)
        {
            return new ArgumentException("list must have one entry minimum", paramName);
        }

        /// <summary>
        /// Only the row info goes into the message; no diagnostics are raised for this argument
        /// error.
        /// </summary>
        public static ArgumentException RowNotInParentTable(BcfRow row)
        {
            return new ArgumentException(String.Format(CultureInfo.CurrentCulture, "row is not in ParentTable; row: {0}", row.GetRowInfo()));
        }

        public static ArgumentException RowNotInList(BcfRow row)
        {
            return new ArgumentException(String.Format(CultureInfo.CurrentCulture, "list does not contain this row; row: {0}", row.GetRowInfo()));
        }

        /// <summary>
        /// Carries two exceptions: exception becomes InnerException (the failed compensation step)
        /// and reason is kept separately as the cause of the rollback.
        /// </summary>
        public static BcfRollbackException RollbackException(Exception exception, Exception reason)
        {
            return new BcfRollbackException("An exception caused a rollback but the rollback failed. Check InnerException for invalid compensation operation and Reason for the rollback reason.", exception, reason);
        }

        /// <summary>
        /// Wraps whatever an undo or redo step threw; the message warns that data may be left
        /// inconsistent.
        /// </summary>
        public static BcfUndoRedoException UndoRedoException(Exception ex)
        {
            return new BcfUndoRedoException("An exception was thrown within a undo or redo operation the data may be invalid", ex);
        }

        public static InvalidOperationException BehaviorNotCreated()
        {
            return new InvalidOperationException("failed to create behavior");
        }

        /// <summary>
        /// Key columns are named by their "Table.Column" address in the message.
        /// </summary>
        public static NotSupportedException ComputedRelationKeysNotSupported(BcfColumn column)
        {
            return new NotSupportedException(String.Format(CultureInfo.CurrentCulture, "{0} - computed relation keys are not supported", GetColumnAddress(column)));
        }

        /// <summary>
        /// Builds "TableName.ColumnName" by plain concatenation; the other messages in this class
        /// use it to name columns.
        /// </summary>
        public static string GetColumnAddress(BcfColumn column)
        {
            return column.Table.Name + "." + column.Name;
        }

        /// <summary>
        /// Raised for the cell whose computation looped; the cell goes into the diagnostics
        /// context.
        /// </summary>
        public static InvalidOperationException CircularReference(BcfCell cell)
        {
            var e = new InvalidOperationException(String.Format(CultureInfo.CurrentCulture, "circular reference while computing '{0}'", GetColumnAddress(cell.Column)));
            cell.Column.Table.DataSet.Diagnostic.Invoke((BcfDataSetDiagnostics d) =>
            {
                var ctx = CreateContext();
                ctx.Add("cell", cell);

                d.OnExceptionCreated(e, ctx);
            });
            return e;
        }

        public static BcfTypeConstraintException TypeConstraint(IBcfColumnTypeConstraint failedCheck, object value, BcfCell cell)
        {
            // The last placeholder adds the value's runtime type name, or an empty string for
            // null, e.g. "'Orders.Qty' type constraint 'X' rejects the value 'abc' String". The
            // constraint itself is formatted through its ToString.
            var e = new BcfTypeConstraintException(String.Format(CultureInfo.CurrentCulture, "'{0}' type constraint '{1}' rejects the value '{2}' {3}", GetColumnAddress(cell.Column), failedCheck, value, value != null ? value.GetType().Name : String.Empty));
            cell.Column.Table.DataSet.Diagnostic.Invoke((BcfDataSetDiagnostics d) =>
            {
                var ctx = CreateContext();
                ctx.Add("cell", cell);
                ctx.Add("constraint", failedCheck);
                ctx.Add("value", value);

                d.OnExceptionCreated(e, ctx);
            });
            return e;
        }

        /// <summary>
        /// Has no diagnostics and carries no context; the message points callers at parallel or
        /// reentrant access.
        /// </summary>
        public static InvalidOperationException DataSetIsLocked()
        {
            return new InvalidOperationException("Operation not accessible at this time. Check parallel or reentrant model access.");
        }


        public static InvalidOperationException TransactionNotCreated()
        {
            return new InvalidOperationException("failed to create transaction");
        }

        public static NotSupportedException KeyColumnDoesNotSupportConverters(BcfColumn invalidKeyColumn)
        {
            return new NotSupportedException(String.Format(CultureInfo.CurrentCulture, "key columns do not support converters '{0}' ", GetColumnAddress(invalidKeyColumn)));
        }

        /// <summary>
        /// The diagnostics data set comes from the relation, and both the row and the relation are
        /// put into the context.
        /// </summary>
        public static BcfRowDeleteException DeleteRowNoAction(BcfRow row, BcfRelation relation)
        {
            var e = new BcfRowDeleteException(String.Format(CultureInfo.CurrentCulture, "cannot delete row '{0}' there are child rows via relation '{1}' (OnDelete: NoAction)", row.GetRowInfo(), relation.Name));
            relation.DataSet.Diagnostic.Invoke((BcfDataSetDiagnostics d) =>
            {
                var ctx = CreateContext();
                ctx.Add("row", row);
                ctx.Add("relation", relation);
                d.OnExceptionCreated(e, ctx);
            });
            return e;
        }

        public static BcfKeyCellUpdateException ForeignKeyUpdate(BcfRelatedRowsCell cell)
        {
            // Reports the parent row and the relation name; the whole related-rows cell goes into
            // the context under "relatedrowscell".
            var e = new BcfKeyCellUpdateException(String.Format(CultureInfo.CurrentCulture, "cannot update parent key column with update rule NoAction if there are  any child rows (row: '{0}' relation: '{1}')", cell.Row.GetRowInfo(), cell.Relation.Name));
            cell.Relation.DataSet.Diagnostic.Invoke((BcfDataSetDiagnostics d) =>
            {
                var ctx = CreateContext();
                ctx.Add("relatedrowscell", cell);
                d.OnExceptionCreated(e, ctx);
            });
            return e;
        }

        public static ArgumentException ValueArrayLengthMustEqualColumnCount()
        {
            return new ArgumentException("values array length must equal column count");
        }

        /// <summary>
        /// The message reports nonUniqueRows.Length. Diagnostics take the data set from
        /// nonUniqueRows[0], so the array must hold at least one row or indexing throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static BcfRelationConstraintException UniqueConstraint(KeyIndex index, BcfRow[] nonUniqueRows)
        {
            // The index columns are joined with ", ", e.g. columns 'A, B' for a two-column index.
            var e = new BcfRelationConstraintException(String.Format(CultureInfo.CurrentCulture, "unique constraint failed in index '{0}' columns '{1}' there are {2} non unique rows",
                index.Name, String.Join(", ", index.Columns.Select(c => c.ToString())), nonUniqueRows.Length));

            nonUniqueRows[0].Table.DataSet.Diagnostic.Invoke((BcfDataSetDiagnostics d) =>
            {
                var ctx = CreateContext();
                ctx.Add("indexname", index.Name);
                ctx.Add("indexcolumns", index.Columns);
                ctx.Add("rows", nonUniqueRows);
                d.OnExceptionCreated(e, ctx);
            });
            return e;
        }

        /// <summary>
        /// The message lists the table, the relation and the row whose parent lookup failed.
        /// </summary>
        public static BcfRelationConstraintException ForeignKey(BcfRelatedRowCell cell)
        {
            var e = new BcfRelationConstraintException(String.Format(CultureInfo.CurrentCulture, "foreign key constraint failed '{0}.{1}' row '{2}'", cell.Row.Table.Name, cell.Relation.Name, cell.Row.GetRowInfo()));
            cell.Relation.DataSet.Diagnostic.Invoke((BcfDataSetDiagnostics d) =>
            {
                var ctx = CreateContext();
                ctx.Add("relatedrowcell", cell);
                d.OnExceptionCreated(e, ctx);
            });
            return e;
        }


        /// <summary>
        /// The message uses behavior.GetType().FullName, so behavior must not be null.
        /// </summary>
        public static ArgumentException BehaviorAlreadyInUse(string schemaObjectName, Object behavior)
        {
            return new ArgumentException(String.Format(CultureInfo.CurrentCulture, "behavior is already in use '{0}' type '{1}'. Behaviors cannot been reused.", schemaObjectName, behavior.GetType().FullName));
        }

        /// <summary>
        /// Used once a transaction has been rolled back; the transaction goes into the context.
        /// </summary>
        public static InvalidOperationException TransactionDiscarded(BcfTransaction transaction)
        {
            var e = new InvalidOperationException("transaction is discarded (rolled back)");
            transaction.DataSet.Diagnostic.Invoke((BcfDataSetDiagnostics d) =>
            {
                var ctx = CreateContext();
                ctx.Add("transaction", transaction);
                d.OnExceptionCreated(e, ctx);
            });
            return e;
        }

        /// <summary>
        /// Signals that nested transactions are still open above this one.
        /// </summary>
        public static InvalidOperationException TransactionNotCurrent(BcfTransaction transaction)
        {
            var e = new InvalidOperationException("transaction is not the current one - commit or rollback sub transactions first");
            transaction.DataSet.Diagnostic.Invoke((BcfDataSetDiagnostics d) =>
            {
                var ctx = CreateContext();
                ctx.Add("transaction", transaction);
                d.OnExceptionCreated(e, ctx);
            });
            return e;
        }

        /// <summary>
        /// This overload has no transaction object, so it skips diagnostics and keeps reason as
        /// InnerException.
        /// </summary>
        public static InvalidOperationException TransactionNotCurrent(Exception reason)
        {
            return new InvalidOperationException("transaction is not the current one - commit or rollback sub transactions first", reason);
        }

        /// <summary>
        /// Undo and redo accept only committed transactions; this reports an attempt on one that is
        /// not committed.
        /// </summary>
        public static InvalidOperationException TransactionNotCommitted(BcfTransaction transaction)
        {
            var e = new InvalidOperationException("transaction is not committed; undo and redo can only work on committed transactions");
            transaction.DataSet.Diagnostic.Invoke((BcfDataSetDiagnostics d) =>
            {
                var ctx = CreateContext();
                ctx.Add("transaction", transaction);
                d.OnExceptionCreated(e, ctx);
            });
            return e;
        }


        public static Exception TransactionCommitted(Exception reason)
        {
            // this exception is not diagnostic related. it is not allowed to create a dataset diagnostic only as it keeps a memory leak. 
            return new InvalidOperationException("Cannot rollback. Transaction is already committed.", reason);
        }


        public static InvalidOperationException DefaultInstanceLocked()
        {
            return new InvalidOperationException("static instance is locked");
        }

        public static InvalidOperationException FunctionAlreadyAssigned()
        {
            return new InvalidOperationException("There is already a function assigned");
        }

        /// <summary>
        /// argumentName identifies which argument came from a different setup instance.
        /// </summary>
        public static ArgumentException WrongSetupInstance(string argumentName)
        {
            return new ArgumentException("arguments must be in same setup instance", argumentName);
        }

        /// <summary>
        /// The message names the function's table, the function's runtime type name and the
        /// parameter name.
        /// </summary>
        public static ArgumentException InvalidAccessPath(BcfFunctionBaseInternal function, BcfParameterSetup parameter)
        {
            return new ArgumentException(string.Format(CultureInfo.CurrentCulture, "invalid access path in table '{0}' function type '{1}' parameter name '{2}' ", function.Table.Name, function.GetType().Name, parameter.Name));
        }

        public static ArgumentException BehaviorItemNotUnique(string itemName)
        {
            return new ArgumentException(itemName + " behavior item is not unique");
        }

        public static ArgumentException BehaviorItemMissing(string itemName)
        {
            return new ArgumentException("missing " + itemName + " behavior item");
        }

        public static InvalidOperationException UseTransactionFactory()
        {
            return new InvalidOperationException("use transaction factory to create a transaction");
        }

        public static ArgumentException ConstructorNotFound()
        {
            return new ArgumentException("constructor not found");
        }

        public static ArgumentException InvalidType()
        {
            return new ArgumentException("invalid base type for this operation");
        }

        /// <summary>
        /// The message copies the inner exception's message and adds a pointer to it. The reason,
        /// function, cell and parallel flag all go into the context.
        /// </summary>
        public static BcfCalculationException Calculation(Exception innerException, BcfFunctionBase function, BcfCell cell, bool parallel)
        {
            var e = new BcfCalculationException(innerException.Message + Environment.NewLine + "See inner exception for details.", innerException);
            cell.Column.Table.DataSet.Diagnostic.Invoke((BcfDataSetDiagnostics d) =>
            {
                var ctx = CreateContext();
                ctx.Add("reason", innerException);
                ctx.Add("function", function);
                ctx.Add("cell", cell);
                ctx.Add("parallel", parallel);
                d.OnExceptionCreated(e, ctx);
            });
            return e;
        }

        /// <summary>
        /// The validator variant takes the data set from the validating row's table, not from the
        /// validator.
        /// </summary>
        public static Exception Calculation(Exception innerException, BcfValidatorBase validator, BcfValidatorCell validatorCell, bool parallel)
        {
            var e = new BcfCalculationException(innerException.Message + Environment.NewLine + "See inner exception for details.", innerException);
            validatorCell.ValidatingRow.Table.DataSet.Diagnostic.Invoke((BcfDataSetDiagnostics d) =>
            {
                var ctx = CreateContext();
                ctx.Add("reason", innerException);
                ctx.Add("validator", validator);
                ctx.Add("validatorcell", validatorCell);
                ctx.Add("parallel", parallel);
                d.OnExceptionCreated(e, ctx);
            });
            return e;
        }

        public static BcfExternalEventReleaseException ExternalEventRelease(Exception innerException)
        {
            return new BcfExternalEventReleaseException(innerException.Message + Environment.NewLine + "See inner exception for details.", innerException);
        }

        public static InvalidOperationException InvalidExecutionPlan()
        {
            return new InvalidOperationException("execution plan error");
        }

        public static BcfKeyCellUpdateException InconsistentDeleteRulesOnCell(BcfCell cell)
        {
            var e = new BcfKeyCellUpdateException(String.Format(CultureInfo.CurrentCulture, "multiple relations with different delete-rules (SetNull; SetDefault) trying to update a single cell '{0}' row index {1} ", GetColumnAddress(cell.Column), cell.Row.Table.Rows.IndexOf(cell.Row)));
            cell.Column.Table.DataSet.Diagnostic.Invoke((BcfDataSetDiagnostics d) =>
            {
                var ctx = CreateContext();
                ctx.Add("cell", cell);
                d.OnExceptionCreated(e, ctx);
            });
            return e;
        }

        public static BcfKeyCellUpdateException InconsistentUpdateRulesOnCell(BcfCell cell)
        {
            var e = new BcfKeyCellUpdateException(String.Format(CultureInfo.CurrentCulture, "multiple relations with different update-rules (SetNull; SetDefault; Cascade) trying to update a single cell '{0}' row index {1} ", GetColumnAddress(cell.Column), cell.Row.Table.Rows.IndexOf(cell.Row)));
            cell.Column.Table.DataSet.Diagnostic.Invoke((BcfDataSetDiagnostics d) =>
            {
                var ctx = CreateContext();
                ctx.Add("cell", cell);
                d.OnExceptionCreated(e, ctx);
            });
            return e;
        }

        /// <summary>
        /// Merges the exceptions collected during a calculation. If every entry is either a
        /// BcfCalculationException with an inner exception or a TaskCanceledException, it throws a
        /// BcfCalculationException around an AggregateException of the unwrapped causes. Otherwise
        /// it returns an AggregateException with the wrappers removed.
        /// </summary>
        internal static Exception CalculationAggregate(List<Exception> innerExceptions)
        {
            // The set of cancellations lets the All check below test membership per element.
            var taskCancelExceptions = new HashSet<Exception>(innerExceptions.OfType<System.Threading.Tasks.TaskCanceledException>());

            // For an empty list All returns true, so empty input throws a BcfCalculationException
            // around an empty AggregateException.
            if (innerExceptions.All(ex => (ex is BcfCalculationException && ex.InnerException != null) || taskCancelExceptions.Contains(ex)))
            {
                // Example: wrappers around A and B plus a TaskCanceledException T throw a
                // BcfCalculationException whose inner AggregateException holds A, B and T.
                throw new BcfCalculationException("see inner AggregateException for details",
                    new AggregateException(innerExceptions.Select(e => (e is BcfCalculationException) ? e.InnerException : e)));
            }

            // Only wrappers that have an inner exception are unwrapped; wrappers without one stay
            // as they are.
            var removeWrapping = innerExceptions.OfType<BcfCalculationException>().Where(e => e.InnerException != null).ToArray();
            // Except also drops duplicates, and the unwrapped causes are appended at the end, so
            // the order changes: [W(A), X, W(B)] becomes [X, A, B].
            var innerExceptionWrappingRemoved = innerExceptions.Except(removeWrapping).Concat(removeWrapping.Select(e => e.InnerException)); // removes BcfCalculationException Wrappers. 

            return new AggregateException(innerExceptionWrappingRemoved);
        }
    }
}
