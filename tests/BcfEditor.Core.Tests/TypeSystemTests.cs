/*
 * Checks the type system of the default project in three ways: C# type names resolve and are
 * written back in short form, expressions compile against named parameters, and access paths parse
 * over a sample data set. DefaultProject builds a new BcfProject for each test. It loads
 * DefaultProject.csproj from the folder of the assembly that holds BcfProject and imports three
 * namespaces, so short names such as List and BcfFaultMessage resolve. The access-path test uses
 * the sample data set from ModelTests instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BcfEditor.Core;
using BcfEditor.Core.Models;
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
        private static BcfProject DefaultProject()
        {
            // The project file is looked up beside the built assembly of BcfProject, so it must be
            // copied to that output folder.
            var defaultProject = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(BcfProject).Assembly.Location), "DefaultProject.csproj");
            var workspace = new BcfWorkspace(new BcfWorkspaceSetup(defaultProject, null, null, null));
            // Stops the test here if the workspace could not load the project, so later assertions
            // do not fail for an unrelated reason.
            Assert.Empty(workspace.Errors);
            // The three namespaces act as usings, which is why ToCsCode writes "List<int>" and
            // "BcfFaultMessage" without a namespace prefix.
            return new BcfProject(workspace, workspace.CoreProject, new[] { "MelbeBex.BusinessModel", "System", "System.Collections.Generic" });
        }

        [Fact]
        public void TypeNamesResolveInTheDefaultProjectAndWriteBack()
        {
            var ctx = DefaultProject();

            var list = ctx.CompileOpenGenericType("List<int>");
            Assert.True(list.IsValid(), string.Join("; ", list.Diagnostics));
            Assert.Equal("List<int>", list.ToCsCode());

            // A fully qualified name comes back short because MelbeBex.BusinessModel is among the
            // imported namespaces.
            var fault = ctx.CompileOpenGenericType("MelbeBex.BusinessModel.BcfFaultMessage");
            Assert.True(fault.IsValid(), string.Join("; ", fault.Diagnostics));
            Assert.Equal("BcfFaultMessage", fault.ToCsCode());

            var nested = ctx.CompileOpenGenericType("System.Collections.Generic.Dictionary<string, List<int?>>");
            Assert.True(nested.IsValid());
            Assert.Equal("Dictionary<string, List<int?>>", nested.ToCsCode());
            // Spacing and the spelling Nullable<int> versus int? do not matter: both strings
            // compile to equal types.
            Assert.Equal(ctx.CompileOpenGenericType("Dictionary<string,List<Nullable<int>>>"), nested);

            // One unknown type argument makes the whole type invalid, and its diagnostics name the
            // missing type.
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

            // The expected type is int?, but a * 2 yields a plain int, which the result reports as
            // ReturnsExplicitNotNull; b is never read, so it is listed as unused.
            var good = ctx.CompileExpression(intType.MakeNullable(), "a * 2", parameters);
            Assert.Empty(good.Diagnostics);
            Assert.True(good.ReturnsExplicitNotNull);
            Assert.Equal(new[] { "b" }, good.UnusedParameters);

            // a + "x" is a string concatenation, and a string does not convert to the expected
            // int?, so diagnostics are produced.
            var bad = ctx.CompileExpression(intType.MakeNullable(), "a + \"x\"", parameters);
            Assert.NotEmpty(bad.Diagnostics);
        }

        [Fact]
        public void AccessPathParsesToItsStepsAndABadOneErrs()
        {
            var dataSet = ModelTests.Open(ModelTests.Read(ModelTests.SamplePath));
            var order = dataSet.TableTable.Single(t => t.Name == "Order");
            var customer = dataSet.TableTable.Single(t => t.Name == "Customer");

            // A leading '-' steps from the child table Order up to its parent along the named
            // relation; one parent row is reached, so ToMany is false.
            var toParent = AccessPathParser.Parse("-OrdersInCustomer.Name", order);
            Assert.Null(toParent.Error);
            Assert.Equal("Name", toParent.Column.Name);
            Assert.Same(customer, toParent.Table);
            Assert.False(toParent.ToMany);
            Assert.Equal("OrdersInCustomer", toParent.RelationSteps.Single().Relation.Name);

            // Walking the same relation down from Customer reaches many Order rows, so ToMany is
            // true.
            var toChildren = AccessPathParser.Parse("+OrdersInCustomer*.Amount", customer);
            Assert.True(toChildren.ToMany);
            // Going down a relation and then back up the same one counts as circular access.
            Assert.True(AccessPathParserResult.IsCircularAccess(toChildren.RelationSteps.Concat(toParent.RelationSteps).ToList()));

            // Errors are plain strings that name the relation or column that was not found.
            Assert.Equal("parent relation 'Nope' not found", AccessPathParser.Parse("-Nope.Name", order).Error);
            Assert.Equal("column name 'Missing' not found", AccessPathParser.Parse("Missing", order).Error);
        }
    }
}
