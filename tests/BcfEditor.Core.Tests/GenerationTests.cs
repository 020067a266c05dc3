/*
 * Two tests of the editor's code generation. The first loads Sample.bcf into a ProjectDataSet,
 * collects the generator items raised by AllCodeGenerated and runs each of them. It then compiles
 * the produced files with Roslyn against framework and MelbeBex assemblies, swaps the Forms view
 * manager tree for the WPF one and compiles again. Finally it loads the emitted assembly and
 * checks a computed total. The second test loads six bare tables and expects the Free Edition
 * fault on the sixth only.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BcfEditor.Core.Models;
using BcfEditor.Core.Pocos;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Xunit;

namespace BcfEditor.Core.Tests
{
    /// <summary>
    /// The code generated for Sample.bcf compiles and its setup computes; the free edition's table
    /// limit holds.
    /// </summary>
    public class GenerationTests
    {

        [Fact]
        public void GeneratedCodeCompiles()
        {
            // A new GUID-named folder for each run keeps files from an earlier run from being
            // compiled by mistake.
            var dir = Path.Combine(Path.GetTempPath(), "BcfEditorCoreTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var dataSet = new ProjectDataSet(ProjectDataSetSetup.Create());
            // The second argument is the project's file path, so the project is treated as living
            // in the temp folder rather than beside Sample.bcf.
            dataSet.Load(ModelTests.Read(ModelTests.SamplePath), Path.Combine(dir, "Shop.bcf"));
            var items = new List<CodeGeneratorItem>();
            // The handler must be attached before GenerateAllCode runs; otherwise items stays
            // empty and the order assertion below fails.
            dataSet.AllCodeGenerated += (s, e) => items.AddRange(e.Items);

            dataSet.GenerateAllCode();
            foreach (var item in items)
            {
                // Wait blocks until the item has finished, and any error it recorded must still be
                // checked through Exception.
                item.RunAsync().Wait();
                Assert.Null(item.Exception);
            }

            // Both the kinds and their order are checked: five items, with DataSet first and
            // WpfViewManager last.
            Assert.Equal(new[] { GeneratorCodeItem.DataSet, GeneratorCodeItem.Poco, GeneratorCodeItem.DataSetSetup, GeneratorCodeItem.FormsViewManager, GeneratorCodeItem.WpfViewManager }, items.Select(i => i.GeneratorCodeItem).ToArray());
            var framework = Path.GetDirectoryName(typeof(object).Assembly.Location);
            var output = Path.GetDirectoryName(typeof(ProjectDataSet).Assembly.Location);
            // Framework assemblies come from mscorlib's folder, and Facades are added only where
            // they exist. The MelbeBex libraries come from the test output folder.
            var references = new[] { "mscorlib", "System", "System.Core", "System.Runtime.Serialization", "System.Windows.Forms", "System.Drawing", "System.Xml" }
                .Select(n => Path.Combine(framework, n + ".dll"))
                .Concat(new[] { "netstandard", "System.Runtime" }.Select(n => Path.Combine(framework, "Facades", n + ".dll")).Where(File.Exists))
                .Concat(new[] { "MelbeBex.BusinessModel", "MelbeBex.BusinessModel.UndoSerialization", "MelbeBex.ViewModel.Forms", "MelbeBex.ViewModel.Windows", "System.Collections.Immutable" }.Select(n => Path.Combine(output, n + ".dll")))
                .Select(f => MetadataReference.CreateFromFile(f));
            var trees = items.ToDictionary(i => i.GeneratorCodeItem, i => CSharpSyntaxTree.ParseText(File.ReadAllText(i.CodeFileFullName)));
            // Only four of the five trees go into the first compilation; the WPF tree is checked
            // separately below.
            var compilation = CSharpCompilation.Create("Shop", trees.Where(t => t.Key != GeneratorCodeItem.WpfViewManager).Select(t => t.Value), references,
                new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary));

            // Errors are turned into strings so that a failing assertion prints each diagnostic;
            // warnings are not checked.
            Assert.Empty(compilation.GetDiagnostics().Where(d => d.Severity == DiagnosticSeverity.Error).Select(d => d.ToString()));

            // The WPF view manager takes the Forms one's place (both use the view manager class name);
            // WPF does not run here, so it is checked for the types it names.
            var wpf = compilation.ReplaceSyntaxTree(trees[GeneratorCodeItem.FormsViewManager], trees[GeneratorCodeItem.WpfViewManager]);
            Assert.Empty(wpf.GetDiagnostics().Where(d => d.Severity == DiagnosticSeverity.Error).Select(d => d.ToString()));

            // The generated setup gives a working data set: the calculated column sums the orders.
            var image = new MemoryStream();
            Assert.True(compilation.Emit(image).Success);
            // The emitted image is loaded from bytes into the test process, so no file is written
            // for it.
            var assembly = System.Reflection.Assembly.Load(image.ToArray());
            var setup = Activator.CreateInstance(assembly.GetType("Shop.Model.ShopDataSetSetup"));
            // The data set is constructed from the setup instance, and both type names follow from
            // the data set being named Shop.
            var shop = (MelbeBex.BusinessModel.BcfDataSet)Activator.CreateInstance(assembly.GetType("Shop.Model.ShopDataSet"), setup);
            var transaction = shop.BeginTransaction(null);
            // The keys are Guid.Empty by default, so the order belongs to this customer and product.
            var customer = shop.Tables["Customer"].AddNewRow();
            shop.Tables["Product"].AddNewRow()["Price"] = 2.5m;
            var order = shop.Tables["Order"].AddNewRow();
            order["Quantity"] = 2;
            // The calculated columns are read only after the commit.
            transaction.Commit();
            // A Price of 2.5 times a Quantity of 2 gives an Amount of 5, and Total sums this
            // customer's single order, also giving 5.
            Assert.Equal(5m, order["Amount"]);
            Assert.Equal(5m, customer["Total"]);
        }

        [Fact]
        public void FreeEditionFaultsTheSixthTable()
        {
            var dataSetId = Guid.NewGuid();
            // Six tables named T1 to T6 share one data set.
            var poco = new ProjectPoco
            {
                DataSet = new[] { new DataSetPoco { DataSetId = dataSetId, Name = "Shop" } },
                Table = Enumerable.Range(1, 6).Select(i => new TablePoco { TableId = Guid.NewGuid(), DataSetId = dataSetId, Name = "T" + i }).ToArray(),
            };
            var dataSet = new ProjectDataSet();
            dataSet.Load(poco, Path.Combine(Path.GetTempPath(), "Six.bcf"));

            // Faults are matched by message text and mapped back to their table's name. Only T6
            // may carry the Free Edition fault, so five tables stay within the limit.
            var faulted = dataSet.Faults.Where(f => f.Message.ToString().Contains("Free Edition")).Select(f => ((TableRow)f.OwningRow).Name);
            Assert.Equal(new[] { "T6" }, faulted);
        }
    }
}
