/*
 * Gathers shared internal helpers: message builders for exceptions, an adapter that routes the
 * ITransactionHelper "Imp" members to a BcfTransaction, a stack of open transactions, and hashing
 * and execution utilities. Util.Execute and Util.ExecuteLoad run an action, commit on success and,
 * by exception type, either roll back or report a failure without rollback through the helper
 * before rethrowing. The hash helpers combine values with seed 17 and factor 23, mapping null to
 * one fixed code. ReferenceComparer backs Util.ToHashSet so that sets hold objects by identity.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Internals
{
    /// <summary>
    /// Builds the message texts for exceptions thrown in this namespace; each method only formats
    /// its arguments and throws nothing of its own, except where noted.
    /// </summary>
    internal static class Sr
    {
        public static string ExMsgRelationRuleFailed([NotNull] BcfRelation relation, bool isDeleteRule)
        {
            // isDeleteRule chooses both the word ("Delete" or "Update") and which rule of the
            // relation is shown, so the label and the rule always match.
            return String.Format("{0} {1}-Rule ({2}) failed.", relation.Name, isDeleteRule ? "Delete" : "Update", isDeleteRule ? relation.DeleteRule : relation.UpdateRule);
        }
        public static string ExMsgValueConstraintViolated([NotNull] BcfColumn column, [CanBeNull] string name)
        {
            return String.Format("Value constraint '{0}' violated on table '{1}', column '{2}'.", name, column.Table.Name, column.Name);
        }
        public static string ExMsgCalculationErrorsOccurred()
        {
            return "Calculation errors occurred. See InnerException for details.";
        }
        public static string ExMsgUnreachableCode()
        {
            return "This line of code is heuristically unreachable.";
        }
        public static string ExMsgComputeFunction([NotNull] BcfCell cell, [NotNull] Exception innerException)
        {
            // innerException is formatted whole, through its ToString, so the message carries the
            // type and stack text as well; ExMsgComputeRule below uses only ex.Message.
            return String.Format("Error on compute [{0}].[{1}] RowId = {2}. See InnerException ('{3}') for details.", cell.Table.Name, cell.Column.Name, cell.OwningRow.RowIdInternal, innerException);
        }
        public static string ExMsgComputeRule([NotNull] BcfRow row, short ruleIndex, [NotNull] Exception ex)
        {
            return String.Format("Error on compute rule with index [{0}] on table '{1}'. See InnerException ('{2}') for details.", ruleIndex, row.Table.Name, ex.Message);
        }
        public static string ExMsgRelationRuleConflict([NotNull] BcfCell cell)
        {
            return String.Format("Multiple relations try to update the same cell with different values ([{0}].[{1}] RowId = {2}.", cell.Table.Name, cell.Column.Name, cell.OwningRow.RowIdInternal);
        }
        public static string ExMsgRelationConstraintNotNullViolated(BcfParentRelationCell parentRowCell)
        {
            return String.Format("Relation {0} constraint \"parent row not null\" violated on row with RowId = {1}.", parentRowCell.ParentRelation.Name, parentRowCell.OwningRow.RowIdInternal);
        }
        public static string ExMsgRelationConstraintMinimumViolated(BcfChildRelationCell childRowsCell)
        {
            return String.Format("Relation {0} constraint \"{1} child rows minimum\" violated on row with RowId = {2}.", childRowsCell.ChildRelation.Name, childRowsCell.ChildRelation.ChildEndMinConstraint, childRowsCell.OwningRow.RowIdInternal);
        }
        public static string ExMsgRelationConstraintMaximumViolated(BcfChildRelationCell childRowsCell)
        {
            return String.Format("Relation {0} constraint \"{1} child rows maximum\" violated on row with RowId = {2}.", childRowsCell.ChildRelation.Name, childRowsCell.ChildRelation.ChildEndMaxConstraint, childRowsCell.OwningRow.RowIdInternal);
        }
        public static string ExMsgForeignKeyConstraint(BcfRelation relation, BcfRow row)
        {
            return String.Format("Foreign key constraint '{0}' violated on row with RowId = {1}.", relation.Name, row.RowIdInternal);
        }
        public static string ExMsgUniqueKeyConstraint(IEnumerable<BcfColumn> indexColumns)
        {
            // The table name comes from the first column, so indexColumns must hold at least one
            // item: First throws on an empty sequence.
            return String.Format("Unique (primary- or parent-) key constraint violated on table: '{0}' columns: '{1}'.", indexColumns.First().Table.Name, String.Join("', '", indexColumns.Select(c => c.Name)));
        }
        public static string InvalidRowState(BcfRowState rowState, BcfRowState requiredState)
        {
            // The format lists the required state first and the current state second, the reverse
            // of the parameter order.
            return String.Format("Operation requires row-state '{0}'. Current row state is '{1}'.", requiredState, rowState);
        }
        public static string InvalidRowState(BcfRowState rowState, BcfRowState requiredState1, BcfRowState requiredState2)
        {
            return String.Format("Operation requires row-state '{0}' or '{1}'. Current row state is '{2}'.", requiredState1, requiredState2, rowState);
        }
        public static string RowArgumentInvalidRowState(BcfRowState rowState, BcfRowState requiredState)
        {
            return String.Format("Specified row must have row-state '{0}'. Current state of specified row is '{1}'.", requiredState, rowState);
        }
        public static string DataSetIsLocked()
        {
            return "DataSet is Locked. Check parallel or reentrant access.";
        }
        public static string RowArgumentNotInChildTable()
        {
            return "The specified row is not in child table.";
        }
        public static string RowArgumentNotInParentTable()
        {
            return "The specified row is not in parent table.";
        }
        public static string RowNotInChildRows()
        {
            return "The specified row in not in child-rows collection.";
        }
        public static string RestoreUndoItemTypeNotRegistered(string fullName)
        {
            // nameof keeps the advised call text in step with the member names if they are
            // renamed.
            return String.Format("UndoItem constructor of state-item '{0}' not registered. Add the reconstruction function using dataset.{1}.{2}(...).", fullName, nameof(BcfDataSet.UndoSerializationService), nameof(UndoRedo.BcfUndoSerializationService.RegisterStateMapper));
        }
        public static string InvalidStateObject(string expectedTypeName, string argumentName)
        {
            return String.Format("The method expects as {0}-argument an {1}-instance; can not cast {2} to {3}.", argumentName, expectedTypeName, argumentName, expectedTypeName);
        }
        public static string ColumnNameNotFound(string columnName)
        {
            return String.Format("The column '{0}' cannot be found.", columnName);
        }
        public static string ColumnNotInTable()
        {
            return "The specified column does not belong to this table.";
        }
        public static string RelationNameNotFound(string relationName)
        {
            return String.Format("The relation {0} cannot be found.", relationName);
        }
        public static string RelationIsNotParentRelation()
        {
            return "The specified relation does not belong to this table's parent-relations.";
        }
        public static string RelationNameNotFoundInParentRelations(string parentRelationName)
        {
            return String.Format("The relation '{0}' cannot be found in table's parent-relations.", parentRelationName);
        }
        public static string RelationIsNotChildRelation()
        {
            return "The specified relation does not belong to this table's child-relations.";
        }
        public static string RelationNameNotFoundInChildRelations(string childRelationName)
        {
            return String.Format("The relation '{0}' cannot be found in table's child-relations.", childRelationName);
        }
    }
    /// <summary>
    /// Adapts one BcfTransaction to the ITransactionHelper "Imp" members; it holds no state besides
    /// the transaction.
    /// </summary>
    internal class TransactionHelper : ITransactionHelper
    {
        private readonly BcfTransaction _transaction;

        public TransactionHelper(BcfTransaction transaction)
        {
            _transaction = transaction;
        }

        public void CommitImp()
        {
            _transaction.Commit();
        }

        public void RollbackImp()
        {
            // A transaction that is already committed is left alone, so a rollback request that
            // arrives after a successful Commit has no effect.
            if (!_transaction.IsCommitted) {
                _transaction.Rollback();
            }
        }

        /// <summary>
        /// Only a transaction that is not a sub-transaction counts as the main one.
        /// </summary>
        public bool IsMainTransactionImp => !_transaction.IsSubTransaction;

        public void FailedNoRollbackImp()
        {
            // Do nothing.
        }
    }
    /// <summary>
    /// Wraps a Stack of open transactions; Peek and Pop on an empty stack throw
    /// InvalidOperationException as Stack does.
    /// </summary>
    internal class TransactionStack
    {
        [NotNull]private readonly Stack<BcfTransaction> _innerStack;

        public TransactionStack()
        {
            _innerStack = new Stack<BcfTransaction>();
        }

        public int Count => _innerStack.Count;

        public void Push([NotNull] BcfTransaction transaction)
        {
            _innerStack.Push(transaction);
        }

        public void Pop()
        {
            _innerStack.Pop();
        }

        [NotNull]public BcfTransaction Peek()
        {
            return _innerStack.Peek();
        }

        public void Discard()
        {
            // ToArray copies the items in pop order, so the loop discards the most recently pushed
            // transaction first and works on a snapshot that Discard calls cannot change under it.
            foreach (BcfTransaction item in _innerStack.ToArray()) {
                item.Discard(true);
            }
            // The stack is emptied after the loop regardless of what the Discard calls left in it.
            _innerStack.Clear();
        }

        internal bool Contains(BcfTransaction transaction)
        {
            return _innerStack.Contains(transaction);
        }
    }
    internal static class Util
    {
        public const int NullValueHashCode = 999983; // Just a very large number.
        internal const int PositiveIntPartsMask = 2147450879;
        internal const long PositiveLongPartsMask = 9223231299366420479L;

        /// <summary>
        /// gibt die Anzahl zurück so dass ein Dictionary sinnvoll wirkt.
        /// </summary>
        [DebuggerStepThrough]
        internal static int CountToDictionaryThreshold(int count)
        {
            // Below 10 the result is fixed at 10, otherwise one less than count: 5 gives 10, 10
            // gives 9, 25 gives 24.
            return count >= 10 ? count - 1 : 10;
        }

        public static int GetHashCode(int h1, int h2)
        {
            // Gives (391 + h1) * 23 + h2; for h1 = 1 and h2 = 2 that is 392 * 23 + 2 = 9018.
            return unchecked((17 * 23) + h1) * 23 + h2;
        }

        public static int GetHashCode(int h1, int h2, int h3)
        {
            // The same scheme extended by one more step: the two-value result times 23 plus h3.
            return unchecked(((17 * 23) + h1) * 23 + h2) * 23 + h3;
        }

        public static int GetHashCode(int h1, int h2, int h3, int h4)
        {
            return unchecked((((17 * 23) + h1) * 23 + h2) * 23 + h3) * 23 + h4;
        }

        public static int GetValueHashCode(object value)
        {
            // A null value maps to NullValueHashCode so null keys still hash to a fixed value.
            return value != null ? value.GetHashCode() : NullValueHashCode;
        }

        public static int GetValueHashCode(object o1, object o2)
        {
            return GetHashCode(GetValueHashCode(o1), GetValueHashCode(o2));
        }

        public static int GetValueHashCode(object o1, object o2, object o3)
        {
            return GetHashCode(GetValueHashCode(o1), GetValueHashCode(o2), GetValueHashCode(o3));
        }

        public static int GetValueHashCode(object o1, object o2, object o3, object o4)
        {
            return GetHashCode(GetValueHashCode(o1), GetValueHashCode(o2), GetValueHashCode(o3), GetValueHashCode(o4));
        }

        /// <summary>
        /// The 1 to 4 cases reuse the fixed-arity overloads; the loop below computes the same
        /// formula for any length, since two keys give (17 * 23 + h1) * 23 + h2 there as well.
        /// </summary>
        public static int GetItemsHashCode(object[] keys)
        {
            switch (keys.Length) {
                case 1:
                    return GetValueHashCode(keys[0]);
                case 2:
                    return GetValueHashCode(keys[0], keys[1]);
                case 3:
                    return GetValueHashCode(keys[0], keys[1], keys[2]);
                case 4:
                    return GetValueHashCode(keys[0], keys[1], keys[2], keys[3]);
                default:
                    // An empty array skips the loop and returns 17; a null array throws on
                    // keys.Length before the switch.
                    int result = 17;
                    for (int i = 0;i < keys.Length;i++) {
                        result = unchecked((result * 23) + GetValueHashCode(keys[i]));
                    }
                    return result;
            }
        }

        /// <summary>
        /// Commit sits inside the try, so an exception from Commit itself is also handled by the
        /// catch blocks below.
        /// </summary>
        internal static void Execute(ITransactionHelper transactionHelper, Action action)
        {
            try
            {
                action();
                transactionHelper.Commit();
            }
            catch (BcfUpdateException)
            {
                // Only a BcfUpdateException leads to a rollback; the exception is rethrown with
                // its original stack.
                transactionHelper.Rollback();
                throw;
            }
            catch
            {
                // Any other exception is reported through FailedNoRollback and rethrown;
                // TransactionHelper implements that step as a no-op.
                transactionHelper.FailedNoRollback();
                throw;
            }
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private static bool AllowRollbackLoad(Exception ex)
        {
            // Exceptions that allow a rollback during a load: update, argument, invalid-operation
            // and null-reference exceptions, derived types included, since "is" matches them too.
            return
                ex is BcfUpdateException ||
                ex is ArgumentException ||
                ex is InvalidOperationException ||
                ex is NullReferenceException;
        }

        internal static void ExecuteLoad(ITransactionHelper transactionHelper, Action action)
        {
            try {
                action();
                transactionHelper.Commit();
            } catch (Exception ex) when (AllowRollbackLoad(ex)) {
                transactionHelper.Rollback();
                throw;
            } catch {
                transactionHelper.FailedNoRollback();
                throw;
            }
        }

        /// <summary>
        /// Equality is by reference, so two distinct objects that compare equal by Equals are both
        /// kept in the set.
        /// </summary>
        public static HashSet<T> ToHashSet<T>(this IEnumerable<T> items) where T: class
        {
            return new HashSet<T>(items, ReferenceComparer<T>.Default);
        }
    }

    /// <summary>
    /// Compares by identity only; any overridden Equals on T is ignored.
    /// </summary>
    internal class ReferenceComparer<T>: IEqualityComparer<T>
        where T: class
    {
        public static ReferenceComparer<T> Default = new ReferenceComparer<T>();

        public bool Equals(T x, T y)
        {
            return ReferenceEquals(x, y);
        }

        public int GetHashCode(T obj)
        {
            // Uses the object's own hash code, which is consistent with reference equality because
            // one reference always yields one hash; a null obj throws here.
            return obj.GetHashCode();
        }
    }
} //namespace
