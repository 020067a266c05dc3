using System;
using System.Collections.Generic;
using System.Linq;
using BcfEditor.Core;
using BcfEditor.Core.Models;
using BcfEditor.Core.Pocos;
using BcfEditor.Core.Types;
using Xunit;

namespace BcfEditor.Core.Tests
{
    /// <summary>
    /// The type system over the default project, the C# project the editor loads when a data set
    /// names none of its own: the .NET Framework and the MelbeBex assemblies beside it.
    /// </summary>
    public class TypeSystemTests
    {
        private static readonly Guid DataSetId = Guid.NewGuid();
        private static readonly Guid CustomerId = Guid.NewGuid();
        private static readonly Guid OrderId = Guid.NewGuid();

        internal static ProjectDataSet LoadSample()
        {
            var customerKey = Guid.NewGuid();
            var orderCustomer = Guid.NewGuid();
            var relationId = Guid.NewGuid();
            var poco = new ProjectPoco
            {
                DataSet = new[] { new DataSetPoco { DataSetId = DataSetId, Name = "Shop", Namespaces = new[] { "MelbeBex.BusinessModel", "System", "System.Collections.Generic", "System.Linq" } } },
                Table = new[]
                {
                    new TablePoco { TableId = CustomerId, DataSetId = DataSetId, Name = "Customer" },
                    new TablePoco { TableId = OrderId, DataSetId = DataSetId, Name = "Order" },
                },
                Column = new[]
                {
                    new ColumnPoco { ColumnId = customerKey, TableId = CustomerId, Name = "CustomerId", PropertyTypeName = "Guid", IsPrimaryKey = true },
                    new ColumnPoco { ColumnId = Guid.NewGuid(), TableId = CustomerId, Name = "Name", PropertyTypeName = "string" },
                    new ColumnPoco { ColumnId = orderCustomer, TableId = OrderId, Name = "CustomerId", PropertyTypeName = "Guid" },
                    new ColumnPoco { ColumnId = Guid.NewGuid(), TableId = OrderId, Name = "Amount", PropertyTypeName = "decimal" },
                },
                Relation = new[] { new RelationPoco { RelationId = relationId, DataSetId = DataSetId, Name = "OrdersInCustomer", ParentTableId = CustomerId, ChildTableId = OrderId } },
                RelationColumn = new[] { new RelationColumnPoco { RelationColumnId = Guid.NewGuid(), RelationId = relationId, ParentColumnId = customerKey, ChildColumnId = orderCustomer } },
            };
            var dataSet = new ProjectDataSet();
            dataSet.Load(poco, System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Shop.bcf"));
            return dataSet;
        }

        private static BcfProject DefaultProject()
        {
            var defaultProject = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(BcfProject).Assembly.Location), "DefaultProject.csproj");
            var workspace = new BcfWorkspace(new BcfWorkspaceSetup(defaultProject, null, null, null));
            Assert.Empty(workspace.Errors);
            return new BcfProject(workspace, workspace.CoreProject, new[] { "MelbeBex.BusinessModel", "System", "System.Collections.Generic" });
        }

        [Fact]
        public void TypeNamesResolveInTheDefaultProjectAndWriteBack()
        {
            var ctx = DefaultProject();

            var list = ctx.CompileOpenGenericType("List<int>");
            Assert.True(list.IsValid(), string.Join("; ", list.Diagnostics));
            Assert.Equal("List<int>", list.ToCsCode());

            var fault = ctx.CompileOpenGenericType("MelbeBex.BusinessModel.BcfFaultMessage");
            Assert.True(fault.IsValid(), string.Join("; ", fault.Diagnostics));
            Assert.Equal("BcfFaultMessage", fault.ToCsCode());

            var nested = ctx.CompileOpenGenericType("System.Collections.Generic.Dictionary<string, List<int?>>");
            Assert.True(nested.IsValid());
            Assert.Equal("Dictionary<string, List<int?>>", nested.ToCsCode());
            Assert.Equal(ctx.CompileOpenGenericType("Dictionary<string,List<Nullable<int>>>"), nested);

            var unknown = ctx.CompileOpenGenericType("List<NoSuchType>");
            Assert.True(unknown.IsInValid());
            Assert.Contains(unknown.Diagnostics, d => d.Contains("NoSuchType"));
        }

        [Fact]
        public void ExpressionCompilesOrGivesDiagnostics()
        {
            var ctx = DefaultProject();
            var intType = ctx.CompileOpenGenericType("int");
            var parameters = new[] { new KeyValuePair<string, BcfType>("a", intType), new KeyValuePair<string, BcfType>("b", intType) };

            var good = ctx.CompileExpression(intType.MakeNullable(), "a * 2", parameters);
            Assert.Empty(good.Diagnostics);
            Assert.True(good.ReturnsExplicitNotNull);
            Assert.Equal(new[] { "b" }, good.UnusedParameters);

            var bad = ctx.CompileExpression(intType.MakeNullable(), "a + \"x\"", parameters);
            Assert.NotEmpty(bad.Diagnostics);
        }

        [Fact]
        public void AccessPathParsesToItsStepsAndABadOneErrs()
        {
            var dataSet = LoadSample();
            var order = dataSet.TableTable.FindByPrimaryKey(OrderId);
            var customer = dataSet.TableTable.FindByPrimaryKey(CustomerId);

            var toParent = AccessPathParser.Parse("-OrdersInCustomer.Name", order);
            Assert.Null(toParent.Error);
            Assert.Equal("Name", toParent.Column.Name);
            Assert.Same(customer, toParent.Table);
            Assert.False(toParent.ToMany);
            Assert.Equal("OrdersInCustomer", toParent.RelationSteps.Single().Relation.Name);

            var toChildren = AccessPathParser.Parse("+OrdersInCustomer*.Amount", customer);
            Assert.True(toChildren.ToMany);
            Assert.True(AccessPathParserResult.IsCircularAccess(toChildren.RelationSteps.Concat(toParent.RelationSteps).ToList()));

            Assert.Equal("parent relation 'Nope' not found", AccessPathParser.Parse("-Nope.Name", order).Error);
            Assert.Equal("column name 'Missing' not found", AccessPathParser.Parse("Missing", order).Error);
        }
    }
}
