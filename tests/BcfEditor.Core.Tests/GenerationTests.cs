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
    /// A project of two related tables with a calculated column and a rule: its model computes,
    /// the free edition's table limit holds, and the code generated for it compiles.
    /// </summary>
    public class GenerationTests
    {

        private static ProjectPoco Shop()
        {
            Guid dsId = Guid.NewGuid(), cId = Guid.NewGuid(), oId = Guid.NewGuid(), ck = Guid.NewGuid(), oc = Guid.NewGuid();
            Guid rel = Guid.NewGuid(), amountId = Guid.NewGuid(), totalId = Guid.NewGuid(), paramId = Guid.NewGuid(), ruleId = Guid.NewGuid();
            return new ProjectPoco {
                DataSet = new[] { new DataSetPoco { DataSetId = dsId, Name = "Shop", Namespaces = new[] { "MelbeBex.BusinessModel", "System", "System.Collections.Generic", "System.Linq" },
                    GenerateTypedDataSet = true, GenerateTypedDataSetCtor = true, GeneratePoco = true, GenerateFormsViewManager = true, DataSetTypesSameAsCore = true, FormsTypesSameAsDataSet = true, WpfTypesSameAsDataSet = true,
                    DataSetCodeFilePath = "ShopDataSet.g.cs", DataSetSetupCodeFilePath = "ShopDataSetSetup.g.cs", PocoCodeFilePath = "ShopDto.g.cs", FormsViewManagerCodeFilePath = "ShopViewManager.g.cs",
                    DataSetNamespace = "Shop", DataSetSetupNamespace = "Shop", PocoNamespace = "Shop", FormsViewManagerNamespace = "Shop",
                    DataSetClassName = "ShopDataSet", DataSetSetupClassName = "ShopDataSetSetup", ViewManagerClassName = "ShopViewManager", DtoNameSuffix = "Dto",
                    ObjectModelCollectionClassNameFormat = "{0}Table", ObjectModelItemClassNameFormat = "{0}Row", ObjectModelCollectionPropertyNameFormat = "{0}Table", ViewModelCollectionClassNameFormat = "{0}TableView", ColumnPropertyNameFormat = "{0}Column", ViewModelItemClassNameFormat = "{0}RowView", ViewModelCollectionPropertyNameFormat = "{0}TableView", GetChildRowsMethodNameFormat = "Get{2}Rows", AddChildRowsMethodNameFormat = "Add{2}Row", ParentRowPropertyNameFormat = "{1}Row", RelationPropertyNameFormat = "{0}Relation", ParentRowViewPropertyNameFormat = "Parent{1}RowView", ChildViewPropertyNameFormat = "{2}", RulePropertyNameFormat = "{0}Rule",
                    FormsTableViewBaseClassName = "MelbeBex.ViewModel.Forms.BcfTableViewBase<>", FormsRowViewBaseClassName = "MelbeBex.ViewModel.Forms.BcfCommonRowView", FormsViewManagerBaseClassName = "MelbeBex.ViewModel.Forms.BcfViewManager" } },
                Table = new[] { new TablePoco { TableId = cId, DataSetId = dsId, Name = "Customer", AddTableMan = true, AddViewMan = true, AddPocoMan = true }, new TablePoco { TableId = oId, DataSetId = dsId, Name = "Order", AddTableMan = true, AddViewMan = true, AddPocoMan = true } },
                Column = new[] {
                    new ColumnPoco { ColumnId = ck, TableId = cId, Name = "CustomerId", PropertyTypeName = "Guid", IsPrimaryKey = true, AddPoco = true, AddRowProperty = true, AddRowViewProperty = true },
                    new ColumnPoco { ColumnId = Guid.NewGuid(), TableId = cId, Name = "Name", PropertyTypeName = "string", AddPoco = true, AddRowProperty = true, AddRowViewProperty = true },
                    new ColumnPoco { ColumnId = oc, TableId = oId, Name = "CustomerId", PropertyTypeName = "Guid", AddPoco = true, AddRowProperty = true, AddRowViewProperty = true },
                    new ColumnPoco { ColumnId = amountId, TableId = oId, Name = "Amount", PropertyTypeName = "decimal", AddPoco = true, AddRowProperty = true, AddRowViewProperty = true },
                    new ColumnPoco { ColumnId = totalId, TableId = cId, Name = "Total", PropertyTypeName = "decimal", AltFunction = "amounts.Sum()", AddRowProperty = true, AddRowViewProperty = true },
                },
                Parameter = new[] { new ParameterPoco { ParameterId = paramId, ColumnId = totalId, Name = "amounts", SourceColumnId = amountId } },
                ParameterRelationStep = new[] { new ParameterRelationStepPoco { ParameterRelationStepId = Guid.NewGuid(), ParameterId = paramId, RelationId = rel, ToMany = true } },
                Validator = new[] { new ValidatorPoco { ValidatorId = ruleId, TableId = oId, AltFunction = "amount < 0 ? new BcfFaultMessage(\"negative\") : null", Key = "NonNegative" } },
                ValidatorParameter = new[] { new ValidatorParameterPoco { ValidatorParameterId = Guid.NewGuid(), ValidatorId = ruleId, Name = "amount", SourceColumnId = amountId, TagCells = true } },
                Relation = new[] { new RelationPoco { RelationId = rel, DataSetId = dsId, Name = "OrdersInCustomer", ParentTableId = cId, ChildTableId = oId } },
                RelationColumn = new[] { new RelationColumnPoco { RelationColumnId = Guid.NewGuid(), RelationId = rel, ParentColumnId = ck, ChildColumnId = oc } },
            };
        }

        [Fact]
        public void GeneratedCodeCompiles()
        {
            var dir = Path.Combine(Path.GetTempPath(), "BcfEditorCoreTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var dataSet = new ProjectDataSet();
            dataSet.Load(Shop(), Path.Combine(dir, "Shop.bcf"));
            var items = new List<CodeGeneratorItem>();
            dataSet.AllCodeGenerated += (s, e) => items.AddRange(e.Items);

            dataSet.GenerateAllCode();
            foreach (var item in items)
            {
                item.RunAsync().Wait();
                Assert.Null(item.Exception);
            }

            Assert.Equal(new[] { GeneratorCodeItem.DataSet, GeneratorCodeItem.Poco, GeneratorCodeItem.DataSetSetup, GeneratorCodeItem.FormsViewManager }, items.Select(i => i.GeneratorCodeItem).ToArray());
            var framework = Path.GetDirectoryName(typeof(object).Assembly.Location);
            var output = Path.GetDirectoryName(typeof(ProjectDataSet).Assembly.Location);
            var references = new[] { "mscorlib", "System", "System.Core", "System.Runtime.Serialization", "System.Windows.Forms", "System.Drawing", "System.Xml" }
                .Select(n => Path.Combine(framework, n + ".dll"))
                .Concat(new[] { "netstandard", "System.Runtime" }.Select(n => Path.Combine(framework, "Facades", n + ".dll")).Where(File.Exists))
                .Concat(new[] { "MelbeBex.BusinessModel", "MelbeBex.BusinessModel.UndoSerialization", "MelbeBex.ViewModel.Forms", "System.Collections.Immutable" }.Select(n => Path.Combine(output, n + ".dll")))
                .Select(f => MetadataReference.CreateFromFile(f));
            var compilation = CSharpCompilation.Create("Shop", items.Select(i => CSharpSyntaxTree.ParseText(File.ReadAllText(i.CodeFileFullName))), references,
                new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary));

            Assert.Empty(compilation.GetDiagnostics().Where(d => d.Severity == DiagnosticSeverity.Error).Select(d => d.ToString()));

            // The generated setup gives a working data set: the calculated column sums the orders.
            var image = new MemoryStream();
            Assert.True(compilation.Emit(image).Success);
            var assembly = System.Reflection.Assembly.Load(image.ToArray());
            var setup = Activator.CreateInstance(assembly.GetType("Shop.ShopDataSetSetup"));
            var shop = (MelbeBex.BusinessModel.BcfDataSet)Activator.CreateInstance(assembly.GetType("Shop.ShopDataSet"), setup);
            var transaction = shop.BeginTransaction(null);
            var customer = shop.Tables["Customer"].AddNewRow();
            var order = shop.Tables["Order"].AddNewRow();
            order["Amount"] = 5m;
            transaction.Commit();
            Assert.Equal(5m, customer["Total"]);
        }

        [Fact]
        public void FreeEditionFaultsTheSixthTable()
        {
            var dataSetId = Guid.NewGuid();
            var poco = new ProjectPoco
            {
                DataSet = new[] { new DataSetPoco { DataSetId = dataSetId, Name = "Shop" } },
                Table = Enumerable.Range(1, 6).Select(i => new TablePoco { TableId = Guid.NewGuid(), DataSetId = dataSetId, Name = "T" + i }).ToArray(),
            };
            var dataSet = new ProjectDataSet();
            dataSet.Load(poco, Path.Combine(Path.GetTempPath(), "Six.bcf"));

            var faulted = dataSet.Faults.Where(f => f.Message.ToString().Contains("Free Edition")).Select(f => ((TableRow)f.OwningRow).Name);
            Assert.Equal(new[] { "T6" }, faulted);
        }
    }
}
