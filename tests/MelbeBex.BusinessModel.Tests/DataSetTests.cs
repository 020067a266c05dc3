/*
 * Exercises the business-model data set through OrderDataSet. It checks the structure its setup
 * builds, row changes that flow through the OrderLines relation, the calculated Total and Due
 * columns and the TotalLimit rule, undo and redo, rollback and nested transactions, key and
 * relation-rule checks, and the DataChanged event. Most tests start from CreateOrder, which
 * commits one order with lines of 30 and 40, so Total is 70 and Due 75. When a change inside a
 * transaction is expected to throw, the test still commits or rolls back that transaction
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeBex.BusinessModel.Design;
using Xunit;

namespace MelbeBex.BusinessModel.Tests
{
    public class DataSetTests
    {
        /// <summary>
        /// Builds the standard fixture in a single "Add order" transaction, so calculated values
        /// such as Total are known once it returns; a custom setup lets a test change columns,
        /// rules or relation rules before the data set is built.
        /// </summary>
        private static (OrderDataSet ds, BcfRow order, BcfRow line1, BcfRow line2) CreateOrder(OrderDataSetSetup setup = null)
        {
            var ds = new OrderDataSet(setup);
            // The order must exist before its lines, because AddLine attaches each line to it as
            // parent.
            var tx = ds.BeginTransaction("Add order", null);
            var order = ds.AddOrder("A");
            var line1 = ds.AddLine(order, 30);
            var line2 = ds.AddLine(order, 40);
            tx.Commit();
            return (ds, order, line1, line2);
        }

        /// <summary>
        /// Wraps a single cell change in its own transaction named "Change " plus the column, so
        /// each call becomes one undo item with that name.
        /// </summary>
        private static void Change(BcfRow row, string column, object value)
        {
            var tx = row.Table.DataSet.BeginTransaction("Change " + column, null);
            row.SetValueObject(column, value);
            tx.Commit();
        }

        // B1
        [Fact]
        public void SetupDefinesTablesColumnsKeysAndRelations()
        {
            var ds = new OrderDataSet();

            Assert.Equal(new[] { "Order", "Line" }, ds.Tables.Select(t => t.Name));
            Assert.Equal(new[] { "OrderId", "Customer", "Total", "Due" }, ds.Order.Columns.Select(c => c.Name));
            Assert.Equal(new[] { "OrderId" }, ds.Order.PrimaryKey.Columns.Select(c => c.Name));
            // Total is calculated, which is why no test ever sets it directly.
            Assert.True(ds.Order.Columns["Total"].HasFunction);
            Assert.Single(ds.Order.Rules);
            Assert.Same(ds.Order, ds.OrderLines.ParentTable);
            Assert.Same(ds.Line, ds.OrderLines.ChildTable);
            Assert.Equal("OrderId", ds.OrderLines.ChildKeyColumns.Single().Name);
        }

        // B2
        [Fact]
        public void RowsAreAddedChangedAndDeletedThroughRelations()
        {
            var (ds, order, line1, line2) = CreateOrder();

            // Child rows come back in the order they were added here; tests that rebuild rows
            // through undo sort by LineId instead.
            Assert.Equal(new[] { line1, line2 }, order.GetChildRows(ds.OrderLines).Immutable);
            Assert.Same(order, line1.GetParentRow(ds.OrderLines));
            Assert.Equal(order.GetValueObject("OrderId"), line1.GetValueObject("OrderId"));

            // With the default Cascade update rule, a new parent key is written into every child's
            // OrderId.
            Change(order, "OrderId", 50);
            Assert.Equal(50, line2.GetValueObject("OrderId"));

            // The default Cascade delete rule removes the lines with their order; the deleted line
            // rows are still readable and report Deleted.
            var tx = ds.BeginTransaction("Delete order", null);
            order.Delete();
            tx.Commit();
            Assert.Empty(ds.Order.Rows);
            Assert.Empty(ds.Line.Rows);
            Assert.Equal(BcfRowState.Deleted, line1.RowState);
        }

        // B3
        [Fact]
        public void CalculatedColumnAndRuleFollowTheirInputs()
        {
            var (ds, order, line1, _) = CreateOrder();
            // 30 + 40 = 70, below MaxTotal, so no fault yet.
            Assert.Equal(70, order.GetValueObject("Total"));
            Assert.Empty(ds.Faults);

            // Line1 goes from 30 to 80: Total becomes 80 + 40 = 120, Due becomes 120 + 5 = 125,
            // and 120 > 100 raises the TotalLimit fault.
            Change(line1, "Amount", 80);
            Assert.Equal(120, order.GetValueObject("Total"));
            Assert.Equal(125, order.GetValueObject("Due"));
            var fault = Assert.Single(ds.Faults);
            Assert.Equal("Total exceeds 100", fault.ToString());
            // The rule tags the Total cell, so the same fault object is found from the order's
            // Total column.
            Assert.Same(fault, order.GetFaults("Total").Single());

            // 10 + 40 = 50 clears the fault both on the data set and on the cell.
            Change(line1, "Amount", 10);
            Assert.Equal(50, order.GetValueObject("Total"));
            Assert.Empty(ds.Faults);
            Assert.Empty(order.GetFaults("Total"));
        }

        // B4, memory part
        [Fact]
        public void UndoAndRedoRestoreValuesRowsAndFaults()
        {
            var (ds, order, line1, line2) = CreateOrder();
            // Makes this committed state the baseline: once everything after it is undone,
            // HasChanges is false and nothing is left to undo.
            ds.AcceptChanges();
            Change(line1, "Amount", 80);
            var tx = ds.BeginTransaction("Delete line", null);
            line2.Delete();
            tx.Commit();
            // Undo items are listed newest first.
            Assert.Equal(new[] { "Delete line", "Change Amount" }, ds.UndoRepository.UndoItems.Select(i => i.Name));
            Assert.True(ds.HasChanges);

            // Undo returns how many steps it performed; undoing the delete brings line2 back while
            // line1 still holds 80, so Total is 120 and the fault returns.
            Assert.Equal(1, ds.Undo());
            Assert.Equal(2, ds.Line.Rows.Count);
            Assert.Equal(120, order.GetValueObject("Total"));
            Assert.Single(ds.Faults);

            Assert.Equal(1, ds.Undo());
            Assert.Equal(30, line1.GetValueObject("Amount"));
            Assert.Equal(70, order.GetValueObject("Total"));
            Assert.Empty(ds.Faults);
            Assert.False(ds.HasChanges);
            Assert.False(ds.CanUndo());

            // Redoing both steps gives Total 80 from line1 alone, since line2 is deleted again.
            Assert.Equal(2, ds.Redo(2));
            Assert.Equal(80, order.GetValueObject("Total"));
            Assert.Equal(new[] { line1 }, ds.Line.Rows.ToArray());
            Assert.True(ds.HasChanges);
        }

        [Fact]
        public void KeyViolationIsRefusedAndTheChangeRewound()
        {
            var (ds, order, _, _) = CreateOrder();

            var tx = ds.BeginTransaction("Duplicate", null);
            // The new order takes the next sequence value, so its key differs from the first
            // order's.
            var copy = ds.AddOrder("B");
            var copyId = copy.GetValueObject("OrderId");
            // The key clash is refused on the set itself, and the cell keeps its previous value;
            // the transaction is still usable and is committed.
            Assert.Throws<BcfUniqueKeyConstraintException>(() => copy.SetValueObject("OrderId", order.GetValueObject("OrderId")));
            Assert.Equal(copyId, copy.GetValueObject("OrderId"));
            tx.Commit();

            Assert.Equal(new[] { order, copy }, ds.Order.Rows.ToArray());
        }

        [Fact]
        public void RollbackRestoresValuesRowsAndFaults()
        {
            var (ds, order, line1, _) = CreateOrder();

            var tx = ds.BeginTransaction("Rolled back", null);
            line1.SetValueObject("Amount", 500);
            var other = ds.AddOrder("C");
            // Compute recalculates inside the open transaction: 500 + 40 = 540, which exceeds 100
            // and raises a fault before the rollback.
            tx.Compute();
            Assert.Equal(540, order.GetValueObject("Total"));
            Assert.Single(ds.Faults);
            // Rollback reverts the amount, removes the added order (state UndoneAdded) and
            // recomputes Total and faults back to the committed values.
            tx.Rollback();

            Assert.Equal(30, line1.GetValueObject("Amount"));
            Assert.Equal(70, order.GetValueObject("Total"));
            Assert.Empty(ds.Faults);
            Assert.Equal(BcfRowState.UndoneAdded, other.RowState);
            Assert.Equal(new[] { order }, ds.Order.Rows.ToArray());
        }

        [Fact]
        public void RollbackReleasesEachDiscardedValueOnce()
        {
            var setup = new OrderDataSetSetup();
            // The discard action records every Customer value the data set drops; here these are
            // the uncommitted "B" and the customer of the rolled-back new row "C".
            var discarded = new List<string>();
            ((BcfReferenceTypeColumnSetup<string, object>)setup.Tables[0].Columns[1]).DiscardAction = (column, value) => discarded.Add(value);
            var (ds, order, _, _) = CreateOrder(setup);

            var tx = ds.BeginTransaction("Rolled back", null);
            order.SetValueObject("Customer", "B");
            ds.AddOrder("C");
            tx.Rollback();

            // Sorted, because only the set of discarded values is checked, each appearing once,
            // and not the order of discard.
            Assert.Equal(new[] { "B", "C" }, discarded.OrderBy(v => v));
            Assert.Equal("A", order.GetValueObject("Customer"));
        }

        [Fact]
        public void NestedTransactionsCommitIntoTheirParentAndRollBackAlone()
        {
            var (ds, order, line1, line2) = CreateOrder();

            var outer = ds.BeginTransaction("Outer", null);
            line1.SetValueObject("Amount", 50);
            var inner = ds.BeginTransaction("Inner", null);
            line2.SetValueObject("Amount", 10);
            // Rolling back the inner transaction undoes only line2's change and makes the outer
            // transaction current again; line1 keeps 50.
            inner.Rollback();
            Assert.Same(outer, ds.CurrentTransaction);
            inner = ds.BeginTransaction("Inner", null);
            line2.SetValueObject("Amount", 25);
            inner.Commit();
            // The committed inner transaction is merged into the outer one: Total is 50 + 25 = 75,
            // and the newest undo item is "Outer", so a single Undo restores both 30 and 40.
            outer.Commit();
            Assert.Equal(75, order.GetValueObject("Total"));
            Assert.Equal("Outer", ds.UndoRepository.UndoItems.First().Name);

            Assert.Equal(1, ds.Undo());
            Assert.Equal(30, line1.GetValueObject("Amount"));
            Assert.Equal(40, line2.GetValueObject("Amount"));
        }

        [Fact]
        public void UndoThatBreaksAKeyIsRefusedAndStaysOnTheUndoStack()
        {
            // A key column kept out of undo: its change cannot be undone, so undoing the delete
            // brings back a row whose key is taken.
            var setup = new OrderDataSetSetup();
            // OrderId is the first column of the Order table.
            setup.Tables[0].Columns[0].IncludeInUndo = false;
            var (ds, order, _, _) = CreateOrder(setup);
            var tx = ds.BeginTransaction("Add", null);
            var b = ds.AddOrder("B");
            tx.Commit();
            tx = ds.BeginTransaction("Delete order", null);
            order.Delete();
            tx.Commit();
            // Allowed because the order holding key 1 is deleted; this undo step cannot restore
            // B's key, since the column is excluded from undo.
            Change(b, "OrderId", 1);
            Assert.Equal(1, ds.Undo());

            // Undoing the delete would bring back an order with key 1, which B now holds; the undo
            // is refused and its item stays on the stack.
            Assert.Throws<BcfUniqueKeyConstraintException>(() => ds.Undo());

            Assert.Equal("Delete order", ds.UndoRepository.UndoItems.First().Name);
            Assert.Equal(new[] { b }, ds.Order.Rows.ToArray());
            Assert.Empty(ds.Line.Rows);
            Assert.Equal(BcfRowState.Deleted, order.RowState);
            // The failed undo leaves no transaction open and nothing partly restored: the order
            // stays deleted and no lines return.
            Assert.Null(ds.CurrentTransaction);
        }

        [Fact]
        public void ForeignKeyWithoutParentRowIsRefused()
        {
            var (ds, order, line1, _) = CreateOrder();

            var tx = ds.BeginTransaction("Orphan", null);
            // No order has key 999, so the foreign key is refused and the line keeps its parent
            // and its key.
            Assert.Throws<BcfForeignKeyConstraintException>(() => line1.SetValueObject("OrderId", 999));
            tx.Commit();

            Assert.Equal(order.GetValueObject("OrderId"), line1.GetValueObject("OrderId"));
            Assert.Same(order, line1.GetParentRow(ds.OrderLines));
            Assert.Equal(2, order.GetChildRows(ds.OrderLines).Count);
        }
    
        [Fact]
        public void DeleteOfARowWithChildrenIsUndoneWithTheChildren()
        {
            var (ds, order, line1, line2) = CreateOrder();
            var tx = ds.BeginTransaction("Delete order", null);
            order.Delete();
            tx.Commit();

            Assert.Equal(1, ds.Undo());
            Assert.Equal(new[] { order }, ds.Order.Rows.ToArray());
            // Sorted by LineId because the order of the rebuilt child rows is not checked.
            Assert.Equal(new[] { line1, line2 }, order.GetChildRows(ds.OrderLines).Immutable.OrderBy(l => l.GetValueObject("LineId")));
            Assert.Same(order, line2.GetParentRow(ds.OrderLines));
            // The restored lines count toward the calculated Total again: 30 + 40.
            Assert.Equal(70, order.GetValueObject("Total"));

            Assert.Equal(1, ds.Redo());
            Assert.Empty(ds.Line.Rows);
        }

        /// <summary>
        /// Replaces the update and delete rules of the fixture's single relation, leaving the rest
        /// of the setup unchanged.
        /// </summary>
        private static OrderDataSetSetup WithRules(BcfRelationRule update, BcfRelationRule delete)
        {
            var setup = new OrderDataSetSetup();
            var relation = (BcfRelationSetup<object>)setup.Relations.Single();
            relation.UpdateRule = update;
            relation.DeleteRule = delete;
            return setup;
        }

        [Fact]
        public void NoActionRefusesKeyChangeAndDeleteOfAParentWithChildren()
        {
            var (ds, order, line1, _) = CreateOrder(WithRules(BcfRelationRule.NoAction, BcfRelationRule.NoAction));

            var tx = ds.BeginTransaction("Refused", null);
            // Under NoAction both a parent key change and a delete of a parent that has children
            // throw BcfRelationRuleException and leave the order, its key and its children as they
            // were.
            Assert.Throws<BcfRelationRuleException>(() => order.SetValueObject("OrderId", 50));
            Assert.Throws<BcfRelationRuleException>(() => order.Delete());
            tx.Commit();

            Assert.Equal(1, order.GetValueObject("OrderId"));
            Assert.Equal(BcfRowState.Valid, order.RowState);
            Assert.Same(order, line1.GetParentRow(ds.OrderLines));
            Assert.Equal(70, order.GetValueObject("Total"));
        }

        [Fact]
        public void SetNullReleasesTheChildrenOnKeyChangeAndDelete()
        {
            var (ds, order, line1, line2) = CreateOrder(WithRules(BcfRelationRule.SetNull, BcfRelationRule.SetNull));

            // With SetNull, changing the parent key clears the children's OrderId instead of
            // following it, so the order has no lines and its Total is the sum over no amounts, 0.
            Change(order, "OrderId", 50);
            Assert.Null(line1.GetValueObject("OrderId"));
            Assert.Null(line1.GetParentRow(ds.OrderLines));
            Assert.Equal(0, order.GetValueObject("Total"));

            // Re-attaches line2 so the delete below has a child to release.
            line2.SetParentRow(ds.OrderLines, order);
            var tx = ds.BeginTransaction("Delete order", null);
            order.Delete();
            tx.Commit();
            Assert.Empty(ds.Order.Rows);
            Assert.Equal(2, ds.Line.Rows.Count);
            // The delete removes only the order; both lines remain and line2 loses its key.
            Assert.Null(line2.GetValueObject("OrderId"));
        }

        [Fact]
        public void SetDefaultMovesTheChildrenToTheDefaultParentOnDelete()
        {
            var setup = WithRules(BcfRelationRule.Cascade, BcfRelationRule.SetDefault);
            ((BcfNullableValueTypeColumnSetup<int, object>)setup.Tables[1].Columns[1]).DefaultValue = 2;
            var ds = new OrderDataSet(setup);
            var tx = ds.BeginTransaction("Add", null);
            var order1 = ds.AddOrder("A");
            var order2 = ds.AddOrder("B");
            var line1 = ds.AddLine(order1, 30);
            tx.Commit();
            Assert.Equal(1, line1.GetValueObject("OrderId"));
            tx = ds.BeginTransaction("Delete order", null);
            // SetDefault writes the column default into the children's key, moving line1 to order2
            // rather than deleting it.
            order1.Delete();
            tx.Commit();
            Assert.Single(ds.Line.Rows);
            Assert.Equal(2, line1.GetValueObject("OrderId"));
            Assert.Same(order2, line1.GetParentRow(ds.OrderLines));
        }

        [Fact]
        public void RuleReadingTheParentTableFollowsTheParentsChange()
        {
            var setup = new OrderDataSetSetup();
            setup.Tables[1].Rules = new List<BcfRuleSetup>
            {
                new BcfRuleSetup<object>
                {
                    // A rule on Line that reads Customer from each line's parent order; its
                    // relation step differs from Total's path in its first argument.
                    Key = "CustomerKnown",
                    Func = (parameters, row) => ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row) == null ? new BcfFaultMessage("Order has no customer") : null,
                    Parameters = new List<BcfParameterSetup>
                    {
                        new BcfLinkedParameterSetup<string> { Name = "customer", ParameterAccessPath = new BcfParameterAccessPath("Customer", new BcfRelationStep(true, "OrderLines", false)) }
                    }
                }
            };
            var (ds, order, line1, line2) = CreateOrder(setup);
            Assert.Empty(ds.Faults);

            // Clearing the order's customer raises one fault on each of its lines, so a change in
            // the parent table reruns a rule owned by the child table.
            Change(order, "Customer", null);
            Assert.Equal(new[] { line1, line2 }, ds.Faults.Select(f => f.OwningRow).OrderBy(r => r.GetValueObject("LineId")));
            Assert.Equal("Order has no customer", ds.Faults.First().ToString());

            Change(order, "Customer", "B");
            Assert.Empty(ds.Faults);
        }

        [Fact]
        public void DataChangedComesOnCommitAndAFailingHandlerLeavesTheTransactionToRollBack()
        {
            var (ds, order, line1, _) = CreateOrder();
            var changes = new List<BcfChangeSet>();
            // Records every change set delivered after a commit.
            ds.DataChanged += (sender, e) => changes.Add(e.ChangeSet);

            var tx = ds.BeginTransaction("Change Amount", null);
            line1.SetValueObject("Amount", 80);
            // Nothing is raised while the transaction is still open.
            Assert.Empty(changes);
            tx.Commit();
            var changeSet = Assert.Single(changes);
            Assert.Contains(changeSet.UpdatedCells, c => c.OwningRow == line1 && c.Column.Name == "Amount");
            // The change set also contains the Total cell that the commit recalculated.
            Assert.Contains(changeSet.UpdatedCells, c => c.OwningRow == order && c.Column.Name == "Total");

            ds.DataChanged += (sender, e) => throw new InvalidOperationException("refused");
            tx = ds.BeginTransaction("Refused", null);
            line1.SetValueObject("Amount", 10);
            // A throwing handler makes Commit throw and leaves the transaction current; the test
            // must roll it back itself.
            Assert.Throws<InvalidOperationException>(() => tx.Commit());
            Assert.Same(tx, ds.CurrentTransaction);
            tx.Rollback();

            Assert.Equal(80, line1.GetValueObject("Amount"));
            Assert.Equal(120, order.GetValueObject("Total"));
            // The rolled-back change leaves no undo item, so the earlier "Change Amount" stays
            // newest.
            Assert.Equal("Change Amount", ds.UndoRepository.UndoItems.First().Name);
        }

        [Fact]
        public void FailingRuleNamesItsRowAndItsTransactionRollsBack()
        {
            var setup = new OrderDataSetSetup();
            setup.Tables[1].Rules = new List<BcfRuleSetup>
            {
                new BcfRuleSetup<object>
                {
                    // 100 / amount > 10 holds for amounts below 10; for example, 5 gives 20 and a
                    // fault, while 30 gives 3 and none. An amount of 0 makes the rule throw.
                    Key = "Share",
                    Func = (parameters, row) => 100 / ((IBcfParameter<int>)parameters[0]).GetValueUnchecked(row) > 10 ? new BcfFaultMessage("Line too small") : null,
                    Parameters = new List<BcfParameterSetup> { new BcfLinkedParameterSetup<int> { Name = "amount", ParameterAccessPath = new BcfParameterAccessPath("Amount") } }
                }
            };
            var (ds, order, line1, _) = CreateOrder(setup);
            Change(line1, "Amount", 5);
            Assert.Equal("Line too small", ds.Faults.Single().ToString());

            var tx = ds.BeginTransaction("Zero", null);
            line1.SetValueObject("Amount", 0);
            // The rule's DivideByZeroException arrives wrapped: a BcfCalculationException whose
            // inner AggregateException holds one BcfComputeRuleException, which names the table
            // and the row id.
            var calculation = Assert.Throws<BcfCalculationException>(() => tx.Commit());
            var e = Assert.IsType<BcfComputeRuleException>(((AggregateException)calculation.InnerException).InnerExceptions.Single());
            Assert.IsType<DivideByZeroException>(e.InnerException);
            Assert.Equal("Line", e.TableName);
            Assert.Equal(line1.RowId, e.RowId);
            // Rolling back after the failed commit restores amount 5, a Total of 5 + 40 = 45, and
            // line1's earlier fault.
            tx.Rollback();

            Assert.Equal(5, line1.GetValueObject("Amount"));
            Assert.Equal(45, order.GetValueObject("Total"));
            Assert.Same(line1, ds.Faults.Single().OwningRow);
        }
    }
}
