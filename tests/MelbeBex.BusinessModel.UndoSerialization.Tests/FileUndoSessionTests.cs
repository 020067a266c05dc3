/*
 * Tests an undo history that is written to an index stream and a data stream while transactions
 * run, and then read back into a new order data set. WriteSession builds the shared starting
 * point: a committed order with one line of 30 before recording starts, then three recorded
 * transactions, the last of them undone. The tests restore from fresh MemoryStream copies made
 * with ToArray, so the written streams stay as they are. They redo and undo across the restored
 * history, restore again after accepted and edited work, and check that a shortened index is
 * refused and that a changed first byte yields no custom header.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using MelbeBex.BusinessModel.Tests;
using Xunit;

namespace MelbeBex.BusinessModel.UndoSerialization.Tests
{
    /// <summary>
    /// The undo history list of the order data set, with the state and value types it holds, as
    /// the code generator writes it.
    /// </summary>
    [CollectionDataContract(Namespace = "Orders")]
    [KnownType(typeof(BcfChildRowAddedState))]
    [KnownType(typeof(BcfChildRowRemovedState))]
    [KnownType(typeof(BcfChildRowsSortState))]
    [KnownType(typeof(BcfTableSortState))]
    [KnownType(typeof(BcfParentRowSetState))]
    [KnownType(typeof(BcfStateIdState))]
    [KnownType(typeof(BcfRowAddedState))]
    [KnownType(typeof(BcfRowDeletedState))]
    [KnownType(typeof(BcfValueChangedState))]
    [KnownType(typeof(int))]
    [KnownType(typeof(int?))]
    [KnownType(typeof(string))]
    public class OrderUndoItems : List<object>
    {
    }

    public class FileUndoSessionTests
    {
        private static OrderDataSet CreateDataSet()
        {
            // The service is typed to OrderUndoItems, whose KnownType list names the state and
            // value types the undo list can hold when it is serialized.
            var setup = new OrderDataSetSetup
            {
                CreateUndoSerializationService = dataSet => new BcfUndoSerializationService<OrderUndoItems>(dataSet, true)
            };
            return new OrderDataSet(setup);
        }

        /// <summary>
        /// Each call is its own named transaction, so it becomes one undo step named "Change " plus
        /// the column, such as "Change Amount" in the restored redo list.
        /// </summary>
        private static void Change(BcfRow row, string column, object value)
        {
            var tx = row.Table.DataSet.BeginTransaction("Change " + column, null);
            row.SetValueObject(column, value);
            tx.Commit();
        }

        /// <summary>
        /// Writes an undo session of a data set that already holds an order, with three
        /// transactions on top of it, the last of them undone.
        /// </summary>
        private static (MemoryStream index, MemoryStream data) WriteSession()
        {
            var index = new MemoryStream();
            var data = new MemoryStream();
            var ds = CreateDataSet();
            var tx = ds.BeginTransaction("Add order", null);
            var order = ds.AddOrder("A");
            var line1 = ds.AddLine(order, 30);
            tx.Commit();

            // Recording starts only here, so "Add order" belongs to the data's starting state and
            // not to the undo history; DamagedUndoFilesAreRefused reads the bytes { 1, 2, 3 } back
            // as the custom header.
            ds.EnableFileUndoSession(index, data, new byte[] { 1, 2, 3 });
            tx = ds.BeginTransaction("Add line", null);
            ds.AddLine(order, 40);
            tx.Commit();
            Change(line1, "Amount", 80);
            tx = ds.BeginTransaction("Delete line", null);
            line1.Delete();
            tx.Commit();
            // Undoing "Delete line" brings line1 back, so both lines count: 40 + 80 = 120.
            Assert.Equal(1, ds.Undo());
            Assert.Equal(120, order.GetValueObject("Total"));
            return (index, data);
        }

        // B4, file part
        [Fact]
        public void UndoSessionIsReopenedInANewDataSetAndUndoneAndRedoneThere()
        {
            var (index, data) = WriteSession();

            var ds = CreateDataSet();
            // The restored data holds only the order with its 30 line, and all three recorded
            // transactions wait as redo items; the returned value is the stored current position.
            var current = ds.RestoreUndoRepository(new MemoryStream(index.ToArray()), new MemoryStream(data.ToArray()));
            Assert.Equal(1, current);
            var order = ds.Order.Rows.Single();
            Assert.Equal(30, order.GetValueObject("Total"));
            Assert.Equal(new[] { "Add line", "Change Amount", "Delete line" }, ds.UndoRepository.RedoItems.Select(i => i.Name));

            // Redoing to position 2 replays "Add line" and "Change Amount": 30 + 40 = 70, then
            // line1 goes from 30 to 80, giving 120.
            Assert.Equal(2, ds.Redo(current + 1));
            Assert.Equal(120, order.GetValueObject("Total"));
            Assert.Single(ds.Faults);

            // The last redo deletes line1, so 120 − 80 leaves the 40 of the added line.
            Assert.Equal(1, ds.Redo());
            Assert.Equal(40, order.GetValueObject("Total"));
            Assert.Single(ds.Line.Rows);
            Assert.Empty(ds.Faults);

            // Undoing all three steps returns to the restored starting state, with nothing left to
            // undo.
            Assert.Equal(3, ds.Undo(3));
            Assert.Equal(30, ds.Line.Rows.Single().GetValueObject("Amount"));
            Assert.Equal(30, order.GetValueObject("Total"));
            Assert.False(ds.CanUndo());
        }

        // B4, file part: restored work is saved, then edited; the session still reopens
        [Fact]
        public void ReopenedSessionIsReopenedAgainAfterItsChangesAreAccepted()
        {
            var (index, data) = WriteSession();
            // These copies are handed to the restore and read back by the second restore, which
            // sees the change made after AcceptChanges.
            var reopenedIndex = new MemoryStream(index.ToArray());
            var reopenedData = new MemoryStream(data.ToArray());
            var ds = CreateDataSet();
            ds.Redo(ds.RestoreUndoRepository(reopenedIndex, reopenedData) + 1);
            ds.AcceptChanges();
            Change(ds.Line.Rows.Single(r => (int)r.GetValueObject("Amount") == 80), "Amount", 10);
            var order = ds.Order.Rows.Single();
            // Line1 goes from 80 to 10: 120 − 80 + 10 = 50.
            Assert.Equal(50, order.GetValueObject("Total"));

            ds = CreateDataSet();
            // The accepted state becomes the new start: the restore returns 0 and shows 120, and
            // the change to 10 is the single redo step.
            Assert.Equal(0, ds.RestoreUndoRepository(new MemoryStream(reopenedIndex.ToArray()), new MemoryStream(reopenedData.ToArray())));
            order = ds.Order.Rows.Single();
            Assert.Equal(120, order.GetValueObject("Total"));
            Assert.Equal(1, ds.Redo());
            Assert.Equal(50, order.GetValueObject("Total"));
        }

        [Fact]
        public void DamagedUndoFilesAreRefused()
        {
            var (index, data) = WriteSession();
            // The header bytes given to EnableFileUndoSession can be read from the index stream
            // alone, without the data stream.
            Assert.Equal(new byte[] { 1, 2, 3 }, FileUndoHelper.GetCustomHeaderAsync(new MemoryStream(index.ToArray())).Result);

            // Without its entries the index no longer matches its transaction count.
            var truncated = new MemoryStream(index.ToArray());
            truncated.SetLength(index.Length - 3 * 24);
            var ds = CreateDataSet();
            var e = Assert.Throws<ArgumentException>(() => ds.RestoreUndoRepository(truncated, new MemoryStream(data.ToArray())));
            Assert.Equal("indexFile corrupt", e.Message);

            // A file that does not start with the undo index header gives no custom header.
            var damaged = index.ToArray();
            damaged[0] ^= 0xFF;
            Assert.Null(FileUndoHelper.GetCustomHeaderAsync(new MemoryStream(damaged)).Result);
        }
    }
}
