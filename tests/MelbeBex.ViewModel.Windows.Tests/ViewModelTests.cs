/*
 * Tests that the WPF-facing views follow the ShopDataSet. The tests cover collection-changed
 * events of table and child views, parent row views that follow key changes and refuse a row view
 * of the wrong table, and row views and fault views that follow value changes and rule results.
 * They also check the discarding of replaced fault views, a disposed table view that removes
 * nothing, and the HTML shown by the table view's debugger proxy. Tests that use the typed
 * Customers, Orders and Customer properties use ShopViewManager; the others use the plain
 * BcfViewManager.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using MelbeBex.BusinessModel;
using Xunit;

namespace MelbeBex.ViewModel.Windows.Tests
{
    public class ViewModelTests
    {
        [Fact]
        public void TableViewRaisesCollectionChangedWhenRowsAreAddedAndRemoved()
        {
            var dataSet = new ShopDataSet();
            var viewManager = new BcfViewManager(dataSet);
            var view = viewManager.DefaultViews[dataSet.Customers];
            var events = new List<NotifyCollectionChangedEventArgs>();
            view.CollectionChanged += (sender, e) => events.Add(e);

            // Rows coming into an empty list are announced as one reset, later ones one by one.
            dataSet.AddCustomer(1, "Ann");
            var bob = dataSet.AddCustomer(2, "Bob");

            // Ann arrives in the empty list as a Reset, and Bob follows as an Add at index 1.
            Assert.Equal(new[] { NotifyCollectionChangedAction.Reset, NotifyCollectionChangedAction.Add }, events.Select(e => e.Action).ToArray());
            Assert.Equal(1, events[1].NewStartingIndex);
            Assert.Same(bob, ((BcfRowView)events[1].NewItems[0]).Row);
            Assert.Equal(new object[] { "Ann", "Bob" }, view.RowViews.Select(r => r.GetValue("Name")));

            events.Clear();
            var transaction = dataSet.BeginTransaction();
            bob.Delete();
            transaction.Commit();

            // Deleting Bob gives one Remove at his old index 1, leaving only Ann.
            var removed = Assert.Single(events);
            Assert.Equal(NotifyCollectionChangedAction.Remove, removed.Action);
            Assert.Equal(1, removed.OldStartingIndex);
            Assert.Equal(1, view.Count);
        }

        [Fact]
        public void ChildViewFollowsItsParentRow()
        {
            var dataSet = new ShopDataSet();
            var viewManager = new ShopViewManager(dataSet);
            dataSet.AddCustomer(1, "Ann");
            dataSet.AddCustomer(2, "Bob");
            // The indexes follow the order of adding: Ann is 0 and Bob is 1.
            var ann = viewManager.Customers[0];
            var bob = viewManager.Customers[1];
            var annOrderEvents = new List<NotifyCollectionChangedEventArgs>();
            // The handler is attached before the order exists, so it sees the order arrive.
            ann.Orders.CollectionChanged += (sender, e) => annOrderEvents.Add(e);

            // CustomerId 1 is Ann's Id, so the order joins Ann's child view.
            dataSet.AddOrder(10, 1);

            var order = Assert.Single(ann.Orders);
            Assert.Same(ann, order.Customer);
            Assert.Empty(bob.Orders);
            Assert.Single(annOrderEvents);

            // Moving the order through its row view changes the data, and both child views follow.
            annOrderEvents.Clear();
            order.Customer = bob;

            Assert.Empty(ann.Orders);
            Assert.Equal(NotifyCollectionChangedAction.Remove, Assert.Single(annOrderEvents).Action);
            Assert.Same(order, Assert.Single(bob.Orders));
            Assert.Same(bob, order.Customer);
            // The order now carries Bob's Id, 2, as its CustomerId.
            Assert.Equal(2, order.Row.GetValueObject("CustomerId"));
        }

        [Fact]
        public void ParentRowViewFollowsTheKeyAndRefusesARowViewOfAnotherTable()
        {
            var dataSet = new ShopDataSet();
            var viewManager = new ShopViewManager(dataSet);
            dataSet.AddCustomer(1, "Ann");
            // Both orders start with a null CustomerId, so they have no customer row view.
            dataSet.AddOrder(10, null);
            dataSet.AddOrder(11, null);
            var ann = viewManager.Customers[0];
            var order = viewManager.Orders.Single(o => (int)o.GetValue("OrderId") == 10);
            var other = viewManager.Orders.Single(o => o != order);
            Assert.Null(order.Customer);
            var changes = new List<string>();
            order.PropertyChanged += (sender, e) => changes.Add(e.PropertyName);

            var transaction = dataSet.BeginTransaction();
            // The key is changed on the data row itself, not through the row view, and the
            // Customer property follows.
            order.Row.SetValueObject("CustomerId", 1);
            transaction.Commit();

            Assert.Same(ann, order.Customer);
            Assert.Same(ann, order.GetParentRowView("CustomerOrders"));
            Assert.Contains("Customer", changes);
            // The other row view belongs to the Order table and not to Customer, so the relation
            // refuses it.
            Assert.Throws<ArgumentException>(() => order.SetParentRowView(dataSet.CustomerOrders, other));

            // Clearing the parent row view writes null into CustomerId and removes the order from
            // Ann's orders.
            order.Customer = null;
            Assert.Null(order.Row.GetValueObject("CustomerId"));
            Assert.Empty(ann.Orders);
        }

        [Fact]
        public void RowViewsAndFaultViewsFollowValueChanges()
        {
            var dataSet = new ShopDataSet();
            var viewManager = new BcfViewManager(dataSet);
            // The fault collection is created before the customer is added, so it catches the
            // "Name required" fault of the null name.
            var faults = new BcfFaultViewCollection(viewManager);
            dataSet.AddCustomer(1, null);
            var customer = viewManager.DefaultViews[dataSet.Customers].RowViews.Single();
            Assert.Same(customer.Row, Assert.Single(faults).Fault.OwningRow);
            Assert.True(customer.HasErrors);
            Assert.Equal("Name required", customer.GetColumnError("Name"));
            var changes = new List<string>();
            customer.PropertyChanged += (sender, e) => changes.Add("value " + e.PropertyName);
            customer.ErrorsChanged += (sender, e) => changes.Add("errors " + e.PropertyName);
            var faultEvents = new List<NotifyCollectionChangedEventArgs>();
            faults.CollectionChanged += (sender, e) => faultEvents.Add(e);

            // A value set through the row view goes into the row; the row view and the fault views
            // hear back from the data set.
            customer.SetValue("Name", "Ann");

            Assert.Equal("Ann", customer.Row.GetValueObject("Name"));
            Assert.Contains("value Name", changes);
            Assert.Contains("errors Name", changes);
            Assert.False(customer.HasErrors);
            Assert.Empty(faults);
            // The fault view collection raises one Remove as the fault goes away.
            Assert.Equal(NotifyCollectionChangedAction.Remove, Assert.Single(faultEvents).Action);
        }

        [Fact]
        public void AFaultViewReplacedOnAnUpdateIsDiscarded()
        {
            var dataSet = new ShopDataSet();
            var viewManager = new BcfViewManager(dataSet);
            var faults = new DiscardCountingFaultViewCollection(viewManager);
            // An Id of −1 breaks the IdNotNegative rule, which yields one fault view.
            dataSet.AddCustomer(-1, "Ann");
            var customer = viewManager.DefaultViews[dataSet.Customers].RowViews.Single();
            var oldView = Assert.Single(faults);
            Assert.Equal("Id -1 is negative", oldView.MessageText);

            // The fault keeps its id but gets a new message: its view is replaced, and the old one
            // must be discarded like a removed one.
            customer.SetValue("Id", -2);

            Assert.Equal("Id -2 is negative", Assert.Single(faults).MessageText);
            Assert.NotSame(oldView, faults[0]);
            // The replaced view receives OnDiscard, while its successor does not.
            Assert.True(oldView.Discarded);
            Assert.False(faults[0].Discarded);
        }

        [Fact]
        public void ADisposedTableViewDeletesNothingAndSaysSo()
        {
            var dataSet = new ShopDataSet();
            var viewManager = new ShopViewManager(dataSet);
            dataSet.AddCustomer(1, "Ann");
            var view = viewManager.Customers;
            var ann = view[0];

            view.Dispose();

            // The disposed view's Remove returns false, and the customer row stays in the table.
            Assert.False(((ICollection<CustomerRowView>)view).Remove(ann));
            Assert.Single(dataSet.Customers.Rows);
        }

        /// <summary>
        /// Records whether OnDiscard was called on this fault view.
        /// </summary>
        private class CountingFaultView : BcfFaultView
        {
            public CountingFaultView(BcfFault fault) : base(fault) { }
            public bool Discarded { get; private set; }
            protected override void OnDiscard() { Discarded = true; }
        }

        private class DiscardCountingFaultViewCollection : BcfFaultViewCollection<CountingFaultView>
        {
            public DiscardCountingFaultViewCollection(BcfViewManager viewManager) : base(viewManager) { }
            /// <summary>
            /// The collection creates every fault view through this override, so each one can
            /// record its discard.
            /// </summary>
            public override CountingFaultView CreateFaultView(BcfFault fault) => new CountingFaultView(fault);
        }

        [Fact]
        public void HtmlRendererWritesTheRowValues()
        {
            var dataSet = new ShopDataSet();
            var viewManager = new BcfViewManager(dataSet);
            dataSet.AddCustomer(1, "Ann");
            dataSet.AddCustomer(2, "<Bob>");
            var view = viewManager.DefaultViews[dataSet.Customers];

            // The page is what the debugger shows for a table view (its DebuggerTypeProxy).
            var proxyTypeName = typeof(BcfTableViewBase).GetCustomAttribute<DebuggerTypeProxyAttribute>().ProxyTypeName;
            // Public and NonPublic flags let Activator use the proxy's constructor whatever its
            // access; the view is its single argument.
            var proxy = Activator.CreateInstance(Type.GetType(proxyTypeName, true), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { view }, null);
            var html = (string)proxy.GetType().GetProperty("AsHtmlTable").GetValue(proxy);

            Assert.Contains("2 Rows</caption>", html);
            Assert.Contains("<th>Id</th><th>Name</th>", html);
            // Numbers get the class "num" and text the class "txt".
            Assert.Contains("<td class=\"num\">1</td><td class=\"txt\">Ann</td>", html);
            // The name "<Bob>" is written HTML-encoded.
            Assert.Contains("<td class=\"txt\">&lt;Bob&gt;</td>", html);
        }
    }
}
