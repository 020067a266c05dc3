/*
 * Tests for the editor's ProjectDataSet, mostly on Sample.bcf. Read deserializes a .bcf with
 * DataContractSerializer, and Open loads it into a data set built from ProjectDataSetSetup.Create.
 * Change wraps each edit in a transaction that is committed at once, and computed values and
 * faults are checked after it returns. Faults joins one row's fault messages with '|', so an empty
 * string means the row has none. The tests cover derived names and types, save round trips, rules,
 * circular references, schema import, editable computed cells, cloning, relative paths and
 * upgrading an older file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using BcfEditor.Core.Models;
using BcfEditor.Core.Pocos;
using MelbeBex.BusinessModel;
using Xunit;

namespace BcfEditor.Core.Tests
{
    /// <summary>
    /// The editor's own data set on Sample.bcf (three tables, two relations, two calculated columns
    /// and a rule, written through the model and saved): open, compute, validate, clone and save.
    /// </summary>
    public class ModelTests
    {
        /// <summary>
        /// Sample.bcf is expected next to the test assembly. GenerationTests reads it through this
        /// field too.
        /// </summary>
        internal static readonly string SamplePath = Path.Combine(Path.GetDirectoryName(typeof(ModelTests).Assembly.Location), "Sample.bcf");

        /// <summary>Reads a .bcf file as the main view model does.</summary>
        internal static ProjectPoco Read(string path)
        {
            using (var reader = XmlDictionaryReader.CreateDictionaryReader(XmlReader.Create(path)))
            {
                return (ProjectPoco)new DataContractSerializer(typeof(ProjectPoco)).ReadObject(reader);
            }
        }

        /// <summary>
        /// The data set is always given SamplePath as its file path, even for pocos that were not
        /// read from that file.
        /// </summary>
        internal static ProjectDataSet Open(ProjectPoco poco)
        {
            var dataSet = new ProjectDataSet(ProjectDataSetSetup.Create());
            dataSet.Load(poco, SamplePath);
            return dataSet;
        }

        private static string Format(ProjectPoco poco)
        {
            var sb = new StringBuilder();
            // Indented output gives a comparable string, so the XML from two saves can be checked
            // for equality.
            using (var xw = XmlWriter.Create(sb, new XmlWriterSettings { Indent = true }))
            {
                new DataContractSerializer(typeof(ProjectPoco)).WriteObject(xw, poco);
            }
            return sb.ToString();
        }

        /// <summary>A transaction as the editor's own factory makes them: constraints checked on commit.</summary>
        private static void Change(ProjectDataSet dataSet, Action change)
        {
            var transaction = dataSet.BeginTransaction(null, false);
            change();
            // The tests assert right after Change returns, so they rely on values and faults being
            // up to date once Commit has run.
            transaction.Commit();
        }

        /// <summary>
        /// Load with a one-entry dictionary creates a row whose only set value is the given key,
        /// such as a parent id. The row is cast to the requested type, and the cast throws if the
        /// table produces another row type.
        /// </summary>
        private static T AddChild<T>(BcfTable table, string key, object value) where T : BcfRow => (T)table.Load(new Dictionary<string, object> { { key, value } }, true);

        /// <summary>
        /// A row with no faults gives an empty string, which the tests compare against directly.
        /// </summary>
        private static string Faults(ProjectDataSet dataSet, BcfRow row) => string.Join("|", dataSet.Faults.Where(f => f.OwningRow == row).Select(f => f.Message.ToString()));

        [Fact]
        public void SampleComputesAndSavesToTheSameContent()
        {
            var dataSet = Open(Read(SamplePath));
            // The sample must load free of faults, so that each later fault comes only from the
            // edit made in that test.
            Assert.Empty(dataSet.Faults.Select(f => f.Message.ToString()));

            var order = dataSet.TableTable.Single(t => t.Name == "Order");
            // GetRowsOrdered follows Position, which makes Order third with a zero-based Position
            // of 2.
            Assert.Equal(new[] { "Customer", "Product", "Order" }, dataSet.TableTable.GetRowsOrdered().Select(t => t.Name));
            Assert.Equal(2, order.Position);
            Assert.Equal(new[] { "OrderId", "CustomerId", "ProductId", "Quantity", "Amount" }, order.GetValue(dataSet.TableTable.ColumnRowValueMemberNames));
            var parameters = dataSet.ParameterTable.ToDictionary(p => p.Name);
            // The amounts parameter reaches many rows through the relation, so its type is a
            // sequence of decimal. By contrast, price is a nullable decimal and quantity a plain
            // int.
            Assert.Equal("+OrdersInCustomer*.Amount", parameters["amounts"].AccessPathString);
            Assert.True(parameters["amounts"].AccessToMany);
            Assert.Equal("IEnumerable<decimal>", parameters["amounts"].ParameterType.ToCsCode());
            Assert.Equal("decimal?", parameters["price"].ParameterType.ToCsCode());
            Assert.Equal("int", parameters["quantity"].ParameterType.ToCsCode());
            var relation = dataSet.RelationTable.Single(r => r.Name == "OrdersInCustomer");
            // Both names are derived from the relation's tables: the child-rows method from Order,
            // and the parent property from Customer.
            Assert.Equal("GetOrderRows", relation.GetChildRowsMethodName);
            Assert.Equal("CustomerRow", relation.ParentRowPropertyName);

            // A renamed source column renames the access paths that read it; the file keeps it.
            var quantity = dataSet.ColumnTable.Single(c => c.Name == "Quantity");
            // The parameter's path already follows the new column name once the commit is done.
            Change(dataSet, () => quantity.Name = "Count");
            Assert.Equal("Count", parameters["quantity"].AccessPathString);
            // The round trip saves, formats, reads back with a fresh serializer and saves again.
            // The two strings must match, so nothing may be lost or reordered.
            var saved = Format(dataSet.Save());
            ProjectDataSet reopened;
            using (var xr = XmlReader.Create(new StringReader(saved)))
            {
                reopened = Open((ProjectPoco)new DataContractSerializer(typeof(ProjectPoco)).ReadObject(xr));
            }
            Assert.Equal(saved, Format(reopened.Save()));
            // The rule's only parameter also reads Quantity and was renamed with it, as the
            // reopened file shows.
            Assert.Equal("Count", reopened.RuleParameterTable.Single().AccessPathString);
        }

        [Fact]
        public void RulesFaultBadInputAndClearWhenMended()
        {
            var dataSet = Open(Read(SamplePath));
            var customer = dataSet.TableTable.Single(t => t.Name == "Customer");
            var name = dataSet.ColumnTable.Single(c => c.TableRow == customer && c.Name == "Name");
            var total = dataSet.ColumnTable.Single(c => c.Name == "Total");

            // A name of a single space counts as missing, a name used by another table is not
            // unique, and a free name clears every fault on the row.
            Change(dataSet, () => customer.Name = " ");
            Assert.Contains("mandatory", Faults(dataSet, customer));
            Change(dataSet, () => customer.Name = "Product");
            Assert.Contains("not unique", Faults(dataSet, customer));
            Change(dataSet, () => customer.Name = "Client");
            Assert.Equal("", Faults(dataSet, customer));

            // Total is also a column of the Customer table, so the new name clashes within that
            // table.
            Change(dataSet, () => name.Name = "Total");
            Assert.Contains("not unique", Faults(dataSet, name));
            // An unknown type is reported with the type name in the message.
            Change(dataSet, () => name.PropertyTypeName = "NoSuchType");
            Assert.Contains("NoSuchType", Faults(dataSet, name));
            // Both properties are restored in a single transaction, so the commit sees a fully
            // valid column.
            Change(dataSet, () => { name.Name = "Name"; name.PropertyTypeName = "string"; });
            Assert.Equal("", Faults(dataSet, name));

            // Amount reads the customer's Total, which sums the amounts: a circular reference.
            var amount = dataSet.ColumnTable.Single(c => c.Name == "Amount");
            ParameterRow parameter = null;
            // The parameter, its path and the new function are added in one Change, so the loop
            // appears at commit: Total sums Amount, and Amount now also reads Total through the
            // relation.
            Change(dataSet, () =>
            {
                parameter = AddChild<ParameterRow>(dataSet.ParameterTable, "ColumnId", amount.ColumnId);
                parameter.Name = "total";
                parameter.AccessPathString = "-OrdersInCustomer.Total";
                amount.AltFunction = "(price ?? 0) * quantity + (total ?? 0)";
            });
            // This loop runs through a relation and is reported as not avoidable, unlike the
            // same-row loop in the next test.
            Assert.Contains("not avoidable circular reference", Faults(dataSet, parameter));
            // Deleting the parameter and restoring the function clears every fault, and Total's
            // own function stays unchanged.
            Change(dataSet, () => { parameter.Delete(); amount.AltFunction = "(price ?? 0) * quantity"; });
            Assert.Empty(dataSet.Faults.Select(f => f.Message.ToString()));
            Assert.Equal("amounts.Sum()", total.AltFunction);
        }

        [Fact]
        public void CycleWithinARowIsAPotentialCircularReferenceThatMayBeSuppressed()
        {
            var dataSet = Open(Read(SamplePath));
            var quantity = dataSet.ColumnTable.Single(c => c.Name == "Quantity");
            var amount = dataSet.ColumnTable.Single(c => c.Name == "Amount");
            ParameterRow parameter = null;
            Change(dataSet, () =>
            {
                // Quantity now reads Amount in the same row, while Amount already reads Quantity.
                parameter = AddChild<ParameterRow>(dataSet.ParameterTable, "ColumnId", quantity.ColumnId);
                parameter.Name = "amount";
                parameter.AccessPathString = "Amount";
                quantity.AltFunction = "(int)amount";
            });

            // Amount reads Quantity in the same row: no relation step proves the loop (yellow).
            var structure = dataSet.DataSetRow.ModelStructure;
            // No parameter is red; both parameters of the loop are only yellow.
            Assert.Empty(structure.RedParameters);
            Assert.Contains(parameter, structure.YellowParameters.Keys);
            Assert.Contains(amount.ParameterRows.Single(p => p.Name == "quantity"), structure.YellowParameters.Keys);
            Assert.Contains("potential circular reference", Faults(dataSet, parameter));

            // The suppression flag is set on the parameter and removes the circular message from
            // that parameter's faults.
            Change(dataSet, () => parameter.SuppressAvoidableCircularReferenceValidation = true);
            Assert.DoesNotContain("circular", Faults(dataSet, parameter));
        }

        [Fact]
        public void SchemaImportLoadsPropsWithTheirEntityAndLinksKnownEntities()
        {
            // The tables of an XSD, read into the import data set: one entity per table, one prop
            // per column and one per child relation.
            var schema = new System.Data.DataSet();
            // A minimal schema: Invoice with an id, InvoiceLine with a matching id, and the Lines
            // relation from Invoice to InvoiceLine.
            var invoice = schema.Tables.Add("Invoice");
            invoice.Columns.Add("InvoiceId", typeof(int));
            var line = schema.Tables.Add("InvoiceLine");
            line.Columns.Add("InvoiceId", typeof(int));
            schema.Relations.Add("Lines", invoice.Columns[0], line.Columns[0]);

            var import = new SchemaImportDataSet();
            var transaction = import.BeginTransaction();
            var root = import.RootTable.AddNewRow();
            // Linking the opened sample project supplies its tables to the import, which is why
            // Customer, Order and Product appear among the names below.
            root.Project = Open(Read(SamplePath));
            var props = new Dictionary<string, PropRow>();
            var entities = schema.Tables.Cast<System.Data.DataTable>().ToDictionary(t => t.TableName, t =>
            {
                // At first only Invoice has Load set to true.
                var entity = (EntityRow)import.EntityTable.Load(new Dictionary<string, object> { { "EntityId", Guid.NewGuid() }, { "RootId", root.RootId }, { "EntityName", t.TableName }, { "Load", t == invoice } }, true);
                foreach (System.Data.DataColumn c in t.Columns)
                    props[t.TableName + "." + c.ColumnName] = (PropRow)import.PropTable.Load(new Dictionary<string, object> { { "PropId", Guid.NewGuid() }, { "EntityId", entity.EntityId }, { "PropName", c.ColumnName }, { "TypeName", c.DataType.Name } }, true);
                // Each child relation becomes a prop of the parent entity, and EnumerableOf names
                // the child table.
                foreach (System.Data.DataRelation r in t.ChildRelations)
                    props[t.TableName + "." + r.RelationName] = (PropRow)import.PropTable.Load(new Dictionary<string, object> { { "PropId", Guid.NewGuid() }, { "EntityId", entity.EntityId }, { "PropName", r.RelationName }, { "EnumerableOf", r.ChildTable.TableName } }, true);
                return entity;
            });
            transaction.Commit();

            // InvoiceLine is absent while it is not loaded, so the names are the project's tables
            // plus Invoice.
            Assert.Equal(new[] { "Customer", "Invoice", "Order", "Product" }, root.AllEntityNames.OrderBy(n => n));
            // A prop follows its entity's Load. Lines is not a relation while its child table is
            // left out.
            Assert.True(props["Invoice.InvoiceId"].Load);
            Assert.False(props["InvoiceLine.InvoiceId"].Load);
            Assert.False(props["Invoice.Lines"].LoadAsRelation);
            Assert.Equal("Invoice", props["Invoice.Lines"].EntityName);

            // Taking the line table in makes the prop that lists its rows a relation.
            transaction = import.BeginTransaction();
            entities["InvoiceLine"].Load = true;
            // Setting LoadMan to false turns Invoice.InvoiceId off even though its entity stays
            // loaded.
            props["Invoice.InvoiceId"].LoadMan = false;
            transaction.Commit();
            Assert.True(props["Invoice.Lines"].LoadAsRelation);
            Assert.True(props["InvoiceLine.InvoiceId"].Load);
            Assert.False(props["Invoice.InvoiceId"].Load);
        }

        [Fact]
        public void EditedComputedCellsGoToTheirSources()
        {
            var dataSet = Open(Read(SamplePath));
            var customer = dataSet.TableTable.Single(t => t.Name == "Customer");
            var order = dataSet.TableTable.Single(t => t.Name == "Order");

            // Writing the computed name stores it as the manual value and clears the default flag.
            // Setting the flag back returns the derived name CustomerTable.
            Change(dataSet, () => customer.ObjectModelCollectionClassName = "Customers");
            Assert.Equal("Customers", customer.ObjectModelCollectionClassNameMan);
            Assert.False(customer.ObjectModelCollectionClassNameIsDefault);
            Change(dataSet, () => customer.ObjectModelCollectionClassNameIsDefault = true);
            Assert.Equal("CustomerTable", customer.ObjectModelCollectionClassName);

            // Setting Position to 0 moves Order to the front, ahead of the other two tables.
            Change(dataSet, () => order.Position = 0);
            Assert.Equal(new[] { "Order", "Customer", "Product" }, dataSet.TableTable.GetRowsOrdered().Select(t => t.Name));

            var relation = dataSet.RelationTable.Single(r => r.Name == "OrdersInProduct");
            var relationColumn = dataSet.RelationColumnTable.Single(c => c.RelationId == relation.RelationId);
            // Both names are resolved to rows and ids: the relation's parent becomes the Customer
            // row, and its column becomes CustomerId.
            Change(dataSet, () => { relation.ParentTableName = "Customer"; relationColumn.ParentColumnName = "CustomerId"; });
            Assert.Same(customer, relation.ParentTableRow);
            Assert.Equal(dataSet.ColumnTable.Single(c => c.TableRow == customer && c.Name == "CustomerId").ColumnId, relationColumn.ParentColumnId);
        }

        [Fact]
        public void CloneTableAndRuleCopyTheirRowsUnderNewNames()
        {
            var dataSet = Open(Read(SamplePath));
            var order = dataSet.TableTable.Single(t => t.Name == "Order");

            TableRow copy = null;
            // Cloning copies the columns in position order along with the rule, and the copy's
            // name gets a _Copy suffix.
            Change(dataSet, () => copy = dataSet.TableTable.CloneRows(new[] { order }).Single());
            Assert.Equal("Order_Copy", copy.Name);
            Assert.Equal(order.ColumnRows.OrderBy(c => c.Position).Select(c => c.Name), copy.ColumnRows.OrderBy(c => c.Position).Select(c => c.Name));
            Assert.Single(copy.RuleRows);
            // The sample has two relations, so the count of 4 shows the copy received its own copy
            // of each.
            Assert.Equal(4, dataSet.RelationTable.Count);

            RuleRow rule = null;
            // A cloned rule stays on the same table, gets a new key and keeps its parameter paths.
            Change(dataSet, () => rule = dataSet.RuleTable.CloneRows(order.RuleRows).Single());
            Assert.Same(order, rule.TableRow);
            Assert.Equal("PositiveQuantity_Copy", rule.Key);
            Assert.Equal("Quantity", rule.RuleParameterRows.Single().AccessPathString);
        }

        [Fact]
        public void CodeFilePathIsKeptRelativeToTheProjectFileWithItsPlusSigns()
        {
            // The code file chosen in the dialog is stored relative to the .bcf; a '+' is part of
            // the name, not an encoded space.
            var dir = Path.GetDirectoryName(SamplePath);
            // The expected result uses a backslash as the separator.
            var relative = new ProjectDataSet().MakeRelativePath(Path.Combine(dir, "gen+1", "Shop+.cs"), SamplePath);
            Assert.Equal("gen+1\\Shop+.cs", relative);
        }

        [Fact]
        public void OlderFileUpgradesToTheCurrentFields()
        {
            // A version 2 file: the function under its old name, the poco flag as an "omit" flag.
            const string old = @"<ProjectPoco xmlns='BcfEditor.Models.Pocos'>
  <Column><ColumnPoco><ColumnId>11111111-0000-0000-0000-000000000001</ColumnId><FunctionTypeName>1 + 1</FunctionTypeName><Name>Two</Name><PropertyTypeName>int</PropertyTypeName><TableId>22222222-0000-0000-0000-000000000001</TableId></ColumnPoco></Column>
  <DataSet><DataSetPoco><DataSetId>33333333-0000-0000-0000-000000000001</DataSetId><Name>Old</Name></DataSetPoco></DataSet>
  <Parameter /><Table><TablePoco><DataSetId>33333333-0000-0000-0000-000000000001</DataSetId><Name>Numbers</Name><TableId>22222222-0000-0000-0000-000000000001</TableId><OmitPoco>true</OmitPoco></TablePoco></Table>
  <Validator /><MinEditorVersion>2.0</MinEditorVersion>
</ProjectPoco>";
            ProjectPoco poco;
            using (var reader = XmlDictionaryReader.CreateDictionaryReader(XmlReader.Create(new StringReader(old))))
            {
                poco = (ProjectPoco)new DataContractSerializer(typeof(ProjectPoco)).ReadObject(reader);
            }

            // UpdateV4 carries the old fields over: the function ends up in AltFunction, and
            // OmitPoco true ends up as AddPoco false.
            poco.UpdateV4();
            var dataSet = Open(poco);

            var column = dataSet.ColumnTable.Single();
            Assert.Equal("1 + 1", column.AltFunction);
            // The upgraded function must compile with no diagnostics.
            Assert.Empty(column.AltFunctionCompiled.Diagnostics);
            Assert.False(dataSet.TableTable.Single().AddPoco);
        }
    }
}
