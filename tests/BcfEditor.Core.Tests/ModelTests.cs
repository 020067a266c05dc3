using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using BcfEditor.Core.Models;
using BcfEditor.Core.Pocos;
using Xunit;

namespace BcfEditor.Core.Tests
{
    /// <summary>
    /// The editor's own data set: a project saved as ProjectPoco opens again to the same content,
    /// and its rules fault an empty or a repeated table name until it is mended.
    /// </summary>
    public class ModelTests
    {
        private static string Format(ProjectPoco poco)
        {
            var sb = new StringBuilder();
            using (var xw = XmlWriter.Create(sb, new XmlWriterSettings { Indent = true }))
            {
                new DataContractSerializer(typeof(ProjectPoco)).WriteObject(xw, poco);
            }
            return sb.ToString();
        }

        [Fact]
        public void SavedProjectOpensToTheSameContent()
        {
            var saved = Format(TypeSystemTests.LoadSample().Save());

            ProjectPoco read;
            using (var xr = XmlReader.Create(new StringReader(saved)))
            {
                read = (ProjectPoco)new DataContractSerializer(typeof(ProjectPoco)).ReadObject(xr);
            }
            var reopened = new ProjectDataSet();
            reopened.Load(read, Path.Combine(Path.GetTempPath(), "Shop.bcf"));

            Assert.Equal(2, reopened.TableTable.Count);
            Assert.Equal(saved, Format(reopened.Save()));
        }

        [Fact]
        public void TableNameFaultsWhileEmptyOrRepeated()
        {
            var dataSet = TypeSystemTests.LoadSample();
            var customer = dataSet.TableTable.Single(t => t.Name == "Customer");
            string Faults() => string.Join("|", dataSet.Faults.Where(f => f.OwningRow == customer).Select(f => f.Message.ToString()));
            Assert.DoesNotContain("mandatory", Faults());

            var tx = dataSet.BeginTransaction(null);
            customer.Name = "Order";
            tx.Commit();
            Assert.Contains("not unique", Faults());

            tx = dataSet.BeginTransaction(null);
            customer.Name = " ";
            tx.Commit();
            Assert.Contains("mandatory", Faults());
            Assert.DoesNotContain("not unique", Faults());

            tx = dataSet.BeginTransaction(null);
            customer.Name = "Client";
            tx.Commit();
            Assert.Equal("", Faults());
        }
    }
}
