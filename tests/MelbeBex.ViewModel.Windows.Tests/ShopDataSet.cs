/*
 * Provides the test data set and typed views for the WPF view-model tests. ShopDataSet declares
 * Customer and Order tables keyed by Id and OrderId, the CustomerOrders relation that joins
 * Order.CustomerId to Customer.Id, and two rules on customers. AddCustomer and AddOrder each add
 * one row in its own committed transaction. ShopViewManager registers typed table and row views
 * for both tables: customers get an "Orders" child property for the relation and orders a
 * "Customer" parent property. The row views reach the relation through the typed DataSet of their
 * view manager.
 */
using System.Collections.Generic;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Design;
using MelbeBex.ViewModel.Windows;

namespace MelbeBex.ViewModel.Windows.Tests
{
    /// <summary>Customers with orders, linked by CustomerOrders (Order.CustomerId → Customer.Id); a customer needs a name and an id that is not negative.</summary>
    public class ShopDataSet : BcfDataSet
    {
        /// <summary>
        /// The setup is built by a static method because it has to exist before the base
        /// constructor runs.
        /// </summary>
        public ShopDataSet() : base(CreateSetup(), new BcfTableFactory()) { }

        /// <summary>
        /// Each of these properties looks up its table or relation by name on every call.
        /// </summary>
        public BcfTable Customers => Tables["Customer"];
        public BcfTable Orders => Tables["Order"];
        public BcfRelation CustomerOrders => Relations["CustomerOrders"];

        private static BcfDataSetSetup CreateSetup() => new BcfDataSetSetup
        {
            Name = "Shop",
            Tables = new BcfTableSetup[]
            {
                new BcfTableSetup<object>
                {
                    // Id is the primary key; the second rule builds its message from the value, so
                    // an Id of −1 gives "Id -1 is negative", and a new negative value gives a new
                    // message.
                    Name = "Customer",
                    PrimaryKeyColumns = new[] { "Id" },
                    Columns = new BcfColumnSetup[]
                    {
                        new BcfNotNullableValueTypeColumnSetup<int, object> { Name = "Id" },
                        new BcfReferenceTypeColumnSetup<string, object> { Name = "Name", AllowNull = true },
                    },
                    Rules = new BcfRuleSetup[]
                    {
                        new BcfRuleSetup<object>
                        {
                            // Null or "" yields "Name required"; the Name column allows null, so
                            // AddCustomer(1, null) stores the row and faults it.
                            Key = "NameRequired",
                            Func = (parameters, row) => string.IsNullOrEmpty(((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row)) ? new BcfFaultMessage("Name required") : null,
                            Parameters = new BcfParameterSetup[]
                            {
                                new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true }
                            }
                        },
                        new BcfRuleSetup<object>
                        {
                            Key = "IdNotNegative",
                            Func = (parameters, row) => ((IBcfParameter<int>)parameters[0]).GetValueUnchecked(row) < 0 ? new BcfFaultMessage("Id " + ((IBcfParameter<int>)parameters[0]).GetValueUnchecked(row) + " is negative") : null,
                            Parameters = new BcfParameterSetup[]
                            {
                                new BcfLinkedParameterSetup<int> { Name = "id", ParameterAccessPath = new BcfParameterAccessPath("Id"), TagCells = true }
                            }
                        }
                    },
                },
                new BcfTableSetup<object>
                {
                    Name = "Order",
                    PrimaryKeyColumns = new[] { "OrderId" },
                    Columns = new BcfColumnSetup[]
                    {
                        new BcfNotNullableValueTypeColumnSetup<int, object> { Name = "OrderId" },
                        new BcfNullableValueTypeColumnSetup<int, object> { Name = "CustomerId", AllowNull = true },
                    },
                },
            },
            Relations = new BcfRelationSetup[]
            {
                new BcfRelationSetup<object>
                {
                    // Order.CustomerId points at Customer.Id; CustomerId allows null, so an order
                    // can exist without a customer.
                    Name = "CustomerOrders",
                    ParentTable = "Customer",
                    ParentKeyColumns = new[] { "Id" },
                    ChildTable = "Order",
                    ChildKeyColumns = new[] { "CustomerId" },
                },
            },
        };

        /// <summary>
        /// Id and Name are set inside one committed transaction, and the row is returned so tests
        /// can delete it or compare against it.
        /// </summary>
        public BcfRow AddCustomer(int id, string name)
        {
            var transaction = BeginTransaction();
            var row = Customers.AddNewRow();
            row.SetValueObject("Id", id);
            row.SetValueObject("Name", name);
            transaction.Commit();
            return row;
        }

        /// <summary>
        /// A null customerId leaves the order without a parent customer.
        /// </summary>
        public BcfRow AddOrder(int orderId, int? customerId)
        {
            var transaction = BeginTransaction();
            var row = Orders.AddNewRow();
            row.SetValueObject("OrderId", orderId);
            row.SetValueObject("CustomerId", customerId);
            transaction.Commit();
            return row;
        }
    }

    // The shape the editor's WPF view-manager generator writes for this data set.
    public class ShopViewManager : BcfViewManager
    {
        /// <summary>
        /// Each table is registered with its typed views and columns; for Customer the child
        /// relation CustomerOrders is exposed as "Orders", and for Order the parent relation as
        /// "Customer".
        /// </summary>
        private static BcfTableViewFactory CreateViewFactory()
        {
            var viewFactory = new BcfTableViewFactory();
            viewFactory.RegisterViewType("Customer", builder => new CustomerView(builder), builder => new CustomerRowView(builder),
                new List<string>() { "Id", "Name" },
                new Dictionary<string, string>() { { "CustomerOrders", "Orders" } },
                new Dictionary<string, string>() { });
            viewFactory.RegisterViewType("Order", builder => new OrderView(builder), builder => new OrderRowView(builder),
                new List<string>() { "OrderId", "CustomerId" },
                new Dictionary<string, string>() { },
                new Dictionary<string, string>() { { "CustomerOrders", "Customer" } });
            return viewFactory;
        }

        public ShopViewManager(ShopDataSet dataSet) : base(dataSet, CreateViewFactory()) { }

        /// <summary>
        /// This hides the base DataSet behind a typed cast, which holds because the constructor
        /// accepts only a ShopDataSet.
        /// </summary>
        public new ShopDataSet DataSet => (ShopDataSet)base.DataSet;
        /// <summary>
        /// DefaultViews is indexed by table; the cast to CustomerView holds because the factory
        /// registers CustomerView for "Customer".
        /// </summary>
        public CustomerView Customers => (CustomerView)DefaultViews[DataSet.Customers];
        public OrderView Orders => (OrderView)DefaultViews[DataSet.Orders];
    }

    public class CustomerView : BcfTableViewBase<CustomerRowView>
    {
        internal CustomerView(BcfTableViewBuilder viewBuilder) : base(viewBuilder) { }
        /// <summary>
        /// The view creates its row views as CustomerRowView, so the elements of the typed
        /// collection carry the Name and Orders properties.
        /// </summary>
        protected override CustomerRowView CreateRowView(BcfRowViewBuilder rowViewBuilder) => new CustomerRowView(rowViewBuilder);
    }

    public class CustomerRowView : BcfRowView
    {
        internal CustomerRowView(BcfRowViewBuilder rowViewBuilder) : base(rowViewBuilder) { }
        /// <summary>
        /// The cast holds only for row views created under a ShopViewManager.
        /// </summary>
        public ShopViewManager ViewManager => (ShopViewManager)Repository.ViewManager;
        public string Name { get => (string)GetValue("Name"); set => SetValue("Name", value); }
        /// <summary>
        /// Returns the view of this customer's orders through CustomerOrders;
        /// ChildViewFollowsItsParentRow shows that it follows changes to orders' CustomerId.
        /// </summary>
        public OrderView Orders => (OrderView)GetChildView(ViewManager.DataSet.CustomerOrders);
    }

    public class OrderView : BcfTableViewBase<OrderRowView>
    {
        internal OrderView(BcfTableViewBuilder viewBuilder) : base(viewBuilder) { }
        protected override OrderRowView CreateRowView(BcfRowViewBuilder rowViewBuilder) => new OrderRowView(rowViewBuilder);
    }

    public class OrderRowView : BcfRowView
    {
        internal OrderRowView(BcfRowViewBuilder rowViewBuilder) : base(rowViewBuilder) { }
        public ShopViewManager ViewManager => (ShopViewManager)Repository.ViewManager;
        public CustomerRowView Customer
        {
            // Getter and setter both go through CustomerOrders; setting a customer writes its Id
            // into the order's CustomerId, and setting null clears it.
            get => (CustomerRowView)GetParentRowView(ViewManager.DataSet.CustomerOrders);
            set => SetParentRowView(ViewManager.DataSet.CustomerOrders, value);
        }
    }
}
