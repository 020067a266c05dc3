/*
 * Tests Windows Forms binding over a small data set of parents and their children. SmallDataSet
 * defines the two tables, the "Children" relation and a rule that faults an empty parent name.
 * SmallViewManager registers a common view type for every table and chains a "Children" binding
 * source under the "Parents" source. Each GridBindingTests instance fills in two parents and three
 * children in one transaction. The tests bind DataGridViews by binding source or table name and
 * check that edits, additions, deletions, sorting, filtering, current-row changes, add-new and
 * faults pass between rows, views and grids.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Design;
using MelbeBex.ViewModel.Forms;
using Xunit;

namespace MelbeBex.ViewModel.Forms.Tests
{
    /// <summary>
    /// A small data set: Parent rows own Child rows through "Children"; a rule faults an empty
    /// parent name.
    /// </summary>
    public sealed class SmallDataSet : BcfDataSet
    {
        /// <summary>
        /// The setup is built by a static method because it has to exist before the base
        /// constructor runs.
        /// </summary>
        public SmallDataSet() : base(CreateSetup(), new BcfTableFactory()) { }

        private static BcfDataSetSetup CreateSetup() => new BcfDataSetSetup
        {
            Name = "Small",
            Tables = new List<BcfTableSetup>
            {
                new BcfTableSetup<object>
                {
                    // The Name column defaults to an empty string, so a parent added without a
                    // name breaks the rule at once; the last test relies on this for its new row.
                    Name = "Parent",
                    Columns = new List<BcfColumnSetup> { new BcfReferenceTypeColumnSetup<string, object> { Name = "Name", DefaultValue = "" } },
                    Rules = new List<BcfRuleSetup>
                    {
                        new BcfRuleSetup<object>
                        {
                            // The rule reads Name through its single linked parameter: null or ""
                            // yields "Name is missing", and any other name yields no fault.
                            Func = (p, row) => string.IsNullOrEmpty(((IBcfParameter<string>)p[0]).GetValueUnchecked(row)) ? new BcfFaultMessage("Name is missing") : null,
                            Parameters = new List<BcfParameterSetup>
                            {
                                new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true }
                            }
                        }
                    }
                },
                new BcfTableSetup<object>
                {
                    Name = "Child",
                    Columns = new List<BcfColumnSetup> { new BcfReferenceTypeColumnSetup<string, object> { Name = "Name", DefaultValue = "" } }
                }
            },
            Relations = new List<BcfRelationSetup>
            {
                new BcfRelationSetup<object> { Name = "Children", ParentTable = "Parent", ChildTable = "Child" }
            }
        };
    }

    /// <summary>
    /// Binds "Parents" to the Parent table and "Children" to the current parent's children.
    /// </summary>
    public sealed class SmallViewManager : BcfHierarchicalViewManager
    {
        /// <summary>
        /// The view factory is built from the data set's own tables before the base constructor
        /// receives it.
        /// </summary>
        public SmallViewManager(BcfDataSet dataSet) : base(dataSet, CreateViewFactory(dataSet)) { }

        public BcfBindingSource Parents { get; private set; }

        public BcfBindingSource Children { get; private set; }

        /// <summary>
        /// Parents has to exist before Children, because the branch source is hung under it;
        /// through the relation, Children lists the child rows of the current Parents row.
        /// </summary>
        public override void InitializeBindingSources()
        {
            Parents = AddRootBindingSource("Parents", DataSet.Tables["Parent"], b => new BcfBindingSource(b));
            Children = AddBranchBindingSource("Children", Parents, DataSet.Relations["Children"], b => new BcfBindingSource(b));
        }

        /// <summary>
        /// Every table gets the common table and row views, its defined columns, and its child and
        /// parent relations, each mapped to a property with the relation's own name.
        /// </summary>
        private static BcfTableViewFactory CreateViewFactory(BcfDataSet dataSet)
        {
            var factory = new BcfTableViewFactory();
            foreach (var table in dataSet.Tables)
                factory.RegisterViewType(table.Name, b => new BcfCommonTableView(b), b => new BcfCommonRowView(b),
                    table.Columns.Defined.Select(c => c.Name),
                    table.ToChildRelations.ToDictionary(r => r.Name, r => r.Name),
                    table.ToParentRelations.ToDictionary(r => r.Name, r => r.Name));
            return factory;
        }
    }

    public class GridBindingTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test starts with its own data set
        /// holding the same five rows.
        /// </summary>
        private readonly SmallDataSet _dataSet = new SmallDataSet();
        private BcfRow _anna, _bert;

        public GridBindingTests()
        {
            // All five rows and their parent links are added in a single committed transaction.
            var tx = _dataSet.BeginTransaction();
            _anna = AddRow("Parent", "Anna");
            _bert = AddRow("Parent", "Bert");
            AddRow("Child", "Anna 1").SetParentRow("Children", _anna);
            AddRow("Child", "Bert 1").SetParentRow("Children", _bert);
            AddRow("Child", "Bert 2").SetParentRow("Children", _bert);
            tx.Commit();
        }

        /// <summary>
        /// The SetValueObject result is returned as the new row, so callers can link it to a parent
        /// or keep it.
        /// </summary>
        private BcfRow AddRow(string table, string name) => _dataSet.Tables[table].AddNewRow().SetValueObject("Name", name);

        /// <summary>
        /// A grid bound the way the editor binds it: the view manager as data source and a
        /// binding source name as data member.
        /// </summary>
        private static DataGridView Bind(Form form, SmallViewManager viewManager, string dataMember)
        {
            // With AllowUserToAddRows off, the grid shows no empty new-row line, so its row count
            // equals the count of bound rows.
            var grid = new DataGridView { AllowUserToAddRows = false, DataSource = viewManager, DataMember = dataMember };
            form.Controls.Add(grid);
            form.Show();
            return grid;
        }

        /// <summary>
        /// The names in grid order; an unsorted view keeps no particular order, so callers sort
        /// them unless the view is sorted.
        /// </summary>
        private static IEnumerable<string> Names(DataGridView grid) => grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Name"].Value);

        [Fact]
        public void GridShowsRowsAndEditReachesRow()
        {
            using (var form = new Form())
            using (var viewManager = new SmallViewManager(_dataSet))
            {
                var grid = Bind(form, viewManager, "Parents");
                // The view here is unsorted, so the names are sorted before they are compared.
                Assert.Equal(new[] { "Anna", "Bert" }, Names(grid).OrderBy(n => n));

                // Writing the grid cell reaches the data row: Bert becomes Berta.
                grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Name"].Value == "Bert").Cells["Name"].Value = "Berta";

                Assert.Equal("Berta", _bert["Name"]);
            }
        }

        [Fact]
        public void UntypedViewManagerBindsTableByName()
        {
            using (var form = new Form())
            using (var viewManager = new BcfViewManager(_dataSet))
            {
                // The plain BcfViewManager is used as the data source with the table name "Child"
                // as data member, without any binding source setup.
                var grid = new DataGridView { AllowUserToAddRows = false, DataSource = viewManager, DataMember = "Child" };
                form.Controls.Add(grid);
                form.Show();

                Assert.Equal(new[] { "Anna 1", "Bert 1", "Bert 2" }, Names(grid).OrderBy(n => n));
            }
        }

        [Fact]
        public void RowAddedOrDeletedInDataSetShowsInSortedGrid()
        {
            using (var form = new Form())
            using (var viewManager = new SmallViewManager(_dataSet))
            {
                var grid = Bind(form, viewManager, "Parents");
                // After this sort, rows added later take their sorted place, so Carl comes in
                // ahead of Bert.
                viewManager.Parents.List.ApplySort("Name", System.ComponentModel.ListSortDirection.Descending);
                Assert.Equal(new[] { "Bert", "Anna" }, Names(grid));

                var tx = _dataSet.BeginTransaction();
                var carl = AddRow("Parent", "Carl");
                tx.Commit();

                Assert.Equal(new[] { "Carl", "Bert", "Anna" }, Names(grid));

                tx = _dataSet.BeginTransaction();
                carl.Delete();
                tx.Commit();

                Assert.Equal(new[] { "Bert", "Anna" }, Names(grid));
            }
        }

        [Fact]
        public void FilteredViewIsFilteredAgainOnRequest()
        {
            using (var viewManager = new BcfViewManager(_dataSet))
            {
                // The filter is a predicate over row views, and only Bert starts with "B".
                var view = viewManager.CreateView(_dataSet.Tables["Parent"], rowView => ((string)rowView.GetValue("Name")).StartsWith("B"));
                Assert.Equal(new[] { _bert }, view.RowViews.Select(r => r.Row));

                var tx = _dataSet.BeginTransaction();
                _anna["Name"] = "Babs";
                _bert["Name"] = "Carl";
                tx.Commit();
                // The filter is checked when a row arrives; for changed values the caller asks for it.
                view.ApplyFilter();
                // After the renames, Babs matches and Carl does not, so Anna's row is the only one
                // left in the view.
                Assert.Equal(new[] { _anna }, view.RowViews.Select(r => r.Row));
                Assert.Equal(1, view.FilteredCount);
            }
        }

        [Fact]
        public void ChildViewFollowsCurrentParent()
        {
            using (var form = new Form())
            using (var viewManager = new SmallViewManager(_dataSet))
            {
                var children = Bind(form, viewManager, "Children");
                // Setting the parent source's current row refills the Children grid with that
                // parent's rows.
                viewManager.Parents.CurrentRow = _anna;
                Assert.Equal(new[] { "Anna 1" }, Names(children));

                viewManager.Parents.CurrentRow = _bert;

                Assert.Equal(new[] { "Bert 1", "Bert 2" }, Names(children).OrderBy(n => n));
            }
        }

        [Fact]
        public void ParentNavigatesOnAfterItsChildSourceIsDisposed()
        {
            using (var viewManager = new SmallViewManager(_dataSet))
            {
                viewManager.Parents.CurrentRow = _anna;
                var children = viewManager.Children;
                // Only the child source's list is disposed; the parent source must still move to
                // another row afterwards.
                children.List.Dispose();
                Assert.True(children.IsDisposed);

                viewManager.Parents.CurrentRow = _bert;

                Assert.Equal(_bert, viewManager.Parents.CurrentRow);
            }
        }

        [Fact]
        public void NewRowOfAddNewShowsInGridUntilCancelled()
        {
            using (var form = new Form())
            using (var viewManager = new SmallViewManager(_dataSet))
            {
                var grid = Bind(form, viewManager, "Parents");
                var list = viewManager.Parents.List;

                ((System.ComponentModel.IBindingList)list).AddNew();
                Assert.Equal(3, grid.Rows.Count);

                ((System.ComponentModel.ICancelAddNew)list).CancelNew(2);
                Assert.Equal(2, grid.Rows.Count);
            }
        }

        [Fact]
        public void FaultShowsInFaultViewAndOnRowView()
        {
            using (var viewManager = new SmallViewManager(_dataSet))
            using (var faults = new BcfFaultViewCollection(viewManager))
            {
                // The row view is taken from the Parents list; clearing its name breaks the rule.
                var bert = viewManager.Parents.List.GetRowView(_bert);
                bert.SetValue("Name", "");

                // The fault collection follows the faults of the whole view manager, so it picks
                // up Bert's fault without any binding.
                Assert.Equal("Name is missing", Assert.Single(faults).MessageText);
                Assert.True(bert.HasErrors);

                bert.SetValue("Name", "Bert");

                Assert.Empty(faults);
                Assert.False(bert.HasErrors);
            }
        }

        [Fact]
        public void FaultOfAParentIsAnnouncedOnTheChildRowsThatShowItsValue()
        {
            using (var viewManager = new BcfViewManager(_dataSet))
            {
                // Child row views get a property that shows the parent's column through the
                // relation; the predicate lets only Name through, so exactly one property is
                // added.
                var shown = viewManager.Repository["Child"].AddParentRowViewProperties(_dataSet.Relations["Children"], n => n == "Name").Single();
                var bert1 = viewManager.DefaultViews["Child"].RowViews.Single(r => (string)r.GetValue("Name") == "Bert 1");
                var announced = new List<string>();
                bert1.ErrorsChanged += (s, e) => announced.Add(e.PropertyName);

                // The fault is raised on the parent Bert, yet Bert 1 reports errors under the name
                // of its shown parent property.
                viewManager.DefaultViews["Parent"].GetRowView(_bert).SetValue("Name", "");

                Assert.True(bert1.HasErrors);
                Assert.Contains(shown.Name, announced);
            }
        }

        [Fact]
        public void FaultViewsKeepTheirFilterAndSortAsFaultsComeAndGo()
        {
            // Sorted the newest parent first, without Anna's faults.
            var parents = new List<BcfRow> { _anna, _bert };
            using (var viewManager = new SmallViewManager(_dataSet))
            using (var faults = new BcfFaultViewCollection(viewManager, f => f.OwningRow != _anna, (x, y) => parents.IndexOf(y.Fault.OwningRow).CompareTo(parents.IndexOf(x.Fault.OwningRow))))
            {
                var tx = _dataSet.BeginTransaction();
                _bert["Name"] = "";
                _anna["Name"] = "";
                tx.Commit();
                tx = _dataSet.BeginTransaction();
                // The new row keeps the default empty name, so it is faulted as soon as it is
                // added; it goes into the parents list before the commit.
                var carl = _dataSet.Tables["Parent"].AddNewRow();
                parents.Add(carl);
                tx.Commit();

                Assert.Equal(new[] { carl, _bert }, faults.Select(f => f.Fault.OwningRow));

                // Clearing the filter brings Anna's fault back, and the sort still puts it last.
                faults.ClearFilter();
                Assert.Equal(new[] { carl, _bert, _anna }, faults.Select(f => f.Fault.OwningRow));
            }
        }
    }
}
