/*
 * Exposes a read-only view of a row list while internal code adds and removes rows through the
 * same wrapped Collection, so outside callers see changes but cannot make them. Each Add or Remove
 * first changes the shared list and then builds a BcfRowCollectionChangedEventArgs naming the row
 * and the change type. If any handler is subscribed, that notification is wrapped in an
 * ExternalRowCollectionEventBase and handed to the owning data set's CollectExternalEvent instead
 * of being invoked here. A collection belongs either to a data set or, through the second
 * constructor, to a row whose table supplies the data set.
 */
using System;
using System.Collections.ObjectModel;
using MelbeBex.BusinessModel.Internal;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// Represents a collection of rows in a table.
    /// </summary>
    public sealed class BcfRowCollection : ReadOnlyCollection<BcfRow>
    {
        private readonly BcfDataSet dataSetField;

        /// <summary>
        /// The row collection itself.
        /// </summary>
        private readonly Collection<BcfRow> internListField;

        /// <summary>
        /// Set only by the row-owned constructor, so it stays null for a collection created with a
        /// data set.
        /// </summary>
        internal BcfRow PropertyOfRow;

        private void OnRowCollectionChangedInternal(BcfRowCollectionChangedEventArgs args)
        {
            // The wrapper is built only when someone is subscribed, so nothing reaches the data
            // set when there are no subscribers.
            var handler = RowCollectionChangedField;
            if (handler != null)
                dataSetField.CollectExternalEvent(new ExternalRowCollectionEventBase(handler, this, args));
        }

        internal BcfRowCollection(Collection<BcfRow> internList, BcfDataSet dataSet)
            : base(internList)
        {
            internListField = internList;
            dataSetField = dataSet;
        }

        /// <summary>
        /// The row must already belong to a table attached to a data set, because the data set is
        /// read through row.Table.DataSet.
        /// </summary>
        internal BcfRowCollection(Collection<BcfRow> internList, BcfRow row)
            : base(internList)
        {
            internListField = internList;
            dataSetField = row.Table.DataSet;
            PropertyOfRow = row;
        }

        public event EventHandler<BcfRowCollectionChangedEventArgs> RowCollectionChanged
        {
            add
            {
                RowCollectionChangedField += value;
            }
            remove
            {
                RowCollectionChangedField -= value;
            }
        }

        private EventHandler<BcfRowCollectionChangedEventArgs> RowCollectionChangedField;

        /// <summary>
        /// Add a row.
        /// </summary>
        internal void Add(BcfRow row)
        {
            // The list changes before the notification is built, so any handler that runs sees the
            // collection already holding the row.
            internListField.Add(row);
            OnRowCollectionChangedInternal(new BcfRowCollectionChangedEventArgs(row,
                                                                                BcfRowCollectionChangeType.Add));
        }

        /// <summary>
        /// Delete a row.
        /// </summary>
        internal void Remove(BcfRow row)
        {
            internListField.Remove(row);
            OnRowCollectionChangedInternal(new BcfRowCollectionChangedEventArgs(row,
                                                                                BcfRowCollectionChangeType.Remove));
        }
    }

    /// <summary>
    /// Holds the information related to the changes of row collection.
    /// </summary>
    public class BcfRowCollectionChangedEventArgs : EventArgs
    {
        [System.Diagnostics.DebuggerStepThrough]
        internal BcfRowCollectionChangedEventArgs(BcfRow row,
                                                  BcfRowCollectionChangeType action)
        {
            actionField = action;
            rowField = row;
        }

        public BcfRowCollectionChangeType Action
        {
            get { return actionField; }
        }

        private readonly BcfRowCollectionChangeType actionField;

        public BcfRow Row
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return rowField; }
        }

        private readonly BcfRow rowField;
    }
}
