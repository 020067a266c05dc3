using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace BcfEditor.Core.CodeGenerators
{
    #line 1 "DataSetGeneratorColumnProperty.tt"
    using System.Linq;
    
    #line default
    #line hidden
    using BcfEditor.Core.Models;
    
    #line 2 "DataSetGeneratorColumnProperty.tt"
    using BcfEditor.Core.Models;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    public class DataSetGeneratorColumnProperty : CodeGeneratorBase
    {
        private readonly ColumnRow _column;
        public override string TransformText()
        {
            
            #line 4 "DataSetGeneratorColumnProperty.tt"

	BcfCodeGenerator gen = MainGenerator;
	ColumnRow column = Column;
	if (gen.DataSetRow.GenerateTypedDataSetComments)
	{

            
            #line default
            #line hidden
            this.Write("\t\t/// <remarks>\r\n\t\t/// <list type=\"table\">\r\n\t\t///\t\t<item><term>column name:</term><" +
                    "description>\"");
            
            #line 10 "DataSetGeneratorColumnProperty.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(column.Name));
            
            #line default
            #line hidden
            this.Write("\"</description></item>\r\n\t\t///\t\t<item><term>table name:</term><description>");
            
            #line 11 "DataSetGeneratorColumnProperty.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(gen.GetTableDocumentationReference(column.TableRow)));
            
            #line default
            #line hidden
            this.Write("</description></item>\r\n\t\t///\t\t<item><term>property type:</term><description>");
            
            #line 12 "DataSetGeneratorColumnProperty.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(gen.GetTypeDocumentationReference(column.PropertyType)));
            
            #line default
            #line hidden
            this.Write("</description></item>\r\n\t\t///\t\t<item><term>data type:</term><description>");
            
            #line 13 "DataSetGeneratorColumnProperty.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(gen.GetTypeDocumentationReference(column.DataType)));
            
            #line default
            #line hidden
            this.Write("</description></item>\r\n\t\t///\t\t<item><term>allows null:</term><description>");
            
            #line 14 "DataSetGeneratorColumnProperty.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(gen.YesNo(column.AllowNull)));
            
            #line default
            #line hidden
            this.Write("</description></item>\r\n\t\t///\t\t<item><term>read only:</term><description>");
            
            #line 15 "DataSetGeneratorColumnProperty.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(gen.YesNo(column.IsReadOnly)));
            
            #line default
            #line hidden
            this.Write("</description></item>\r\n\t\t///\t\t<item><term>is primary key:</term><description>");
            
            #line 16 "DataSetGeneratorColumnProperty.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(gen.YesNo(column.IsPrimaryKey)));
            
            #line default
            #line hidden
            this.Write("</description></item>\r\n");
            
            #line 17 "DataSetGeneratorColumnProperty.tt"

		string[] parentRelations = column.ParentRelationColumnRows.Select(rc => rc.RelationRow).Distinct().Select(r => gen.GetRelationDocumentationReference(r)).ToArray();
		if (parentRelations.Length != 0)
		{

            
            #line default
            #line hidden
            this.Write("\t\t///\t\t<item><term>parent key in:</term><description>");
            
            #line 21 "DataSetGeneratorColumnProperty.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(string.Join(", ", parentRelations)));
            
            #line default
            #line hidden
            this.Write("</description></item>\r\n");
            
            #line 22 "DataSetGeneratorColumnProperty.tt"

		}
		string[] childRelations = column.ChildRelationColumnRows.Select(rc => rc.RelationRow).Distinct().Select(r => gen.GetRelationDocumentationReference(r)).ToArray();
		if (childRelations.Length != 0)
		{

            
            #line default
            #line hidden
            this.Write("\t\t///\t\t<item><term>child key in:</term><description>");
            
            #line 26 "DataSetGeneratorColumnProperty.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(string.Join(", ", childRelations)));
            
            #line default
            #line hidden
            this.Write("</description></item>\r\n");
            
            #line 27 "DataSetGeneratorColumnProperty.tt"

		}

		if (column.HasFunction)
		{
		
            
            #line default
            #line hidden
            this.Write("\t\t///\t\t<item><term>function:</term><code>");
            
            #line 30 "DataSetGeneratorColumnProperty.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(gen.HtmlEncode(column.AltFunction)));
            
            #line default
            #line hidden
            this.Write("</code></item>\r\n");
            
            #line 31 "DataSetGeneratorColumnProperty.tt"

			if (column.ParameterRows.Any())
			{
				foreach (ParameterRow p in column.ParameterRows)
				{
					if (p.SourceColumnRow != null)
					{
		
            
            #line default
            #line hidden
            this.Write("\t\t///\t\t<item><term> - parameter \"");
            
            #line 38 "DataSetGeneratorColumnProperty.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(p.Name));
            
            #line default
            #line hidden
            this.Write(":\"</term><description>");
            
            #line 38 "DataSetGeneratorColumnProperty.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(gen.GetColumnDocumentationReference(p.SourceColumnRow, false)));
            
            #line default
            #line hidden
            this.Write(" (path: \"");
            
            #line 38 "DataSetGeneratorColumnProperty.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(p.AccessPathString));
            
            #line default
            #line hidden
            this.Write("\")</description></item>\r\n");
            
            #line 39 "DataSetGeneratorColumnProperty.tt"

					}
					else if (!string.IsNullOrEmpty(p.ValueString))
					{
		
            
            #line default
            #line hidden
            this.Write("\t\t///\t\t<item><term> - parameter \"");
            
            #line 42 "DataSetGeneratorColumnProperty.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(p.Name));
            
            #line default
            #line hidden
            this.Write(":\"</term><description>\"");
            
            #line 42 "DataSetGeneratorColumnProperty.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(gen.HtmlEncode(p.ValueString)));
            
            #line default
            #line hidden
            this.Write("\"</description></item>\r\n");
            
            #line 43 "DataSetGeneratorColumnProperty.tt"

					}
				}
			}
		}
	    
		if (gen.DataSetRow.ModelStructure.Triggers.ContainsKey(column))
		{
			var triggeredColumns = gen.DataSetRow.ModelStructure.Triggers[column];
		
            
            #line default
            #line hidden
            this.Write("\t\t///\t\t<item><term>Triggers columns:</term><description><list type=\"bullet\">\r\n");
            
            #line 49 "DataSetGeneratorColumnProperty.tt"
 			foreach (ColumnRow c in triggeredColumns.AsQueryable().OrderBy(c => c.TableRow.Name).ThenBy(c => c.Position)) { 
            
            #line default
            #line hidden
            this.Write("\t\t///\t\t\t<item><description>");
            
            #line 50 "DataSetGeneratorColumnProperty.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(gen.GetColumnDocumentationReference(c, false) + " (Parameter: " + string.Join(", ", c.ParameterRows.Where(p => p.SourceColumnRow == column).Select(p => gen.Quote(p.Name))) + ")"));
            
            #line default
            #line hidden
            this.Write("</description></item>\r\n");
            
            #line 51 "DataSetGeneratorColumnProperty.tt"
 		} 
            
            #line default
            #line hidden
            this.Write("\t\t///\t\t</list></description></item>\t        \r\n");
            
            #line 53 "DataSetGeneratorColumnProperty.tt"
		}

		if (gen.DataSetRow.ModelStructure.TriggersValidators.ContainsKey(column))
		{
			var triggeredRules = gen.DataSetRow.ModelStructure.TriggersValidators[column];
		
            
            #line default
            #line hidden
            this.Write("\t\t///\t\t<item><term>Triggers validators:</term><description><list type=\"bullet\">\r\n");
            
            #line 57 "DataSetGeneratorColumnProperty.tt"
 			foreach (var v in triggeredRules.AsQueryable().OrderBy(v => v.TableRow.Name).ThenBy(v => v.Position)) { 
            
            #line default
            #line hidden
            this.Write("\t\t///\t\t\t<item><description>");
            
            #line 58 "DataSetGeneratorColumnProperty.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(gen.GetValidatorDocumentationReference(v, false) + " (Parameter: " + string.Join(", ", v.RuleParameterRows.Where(p => p.SourceColumnRow == column).Select(p => gen.Quote(p.Name))) + ")"));
            
            #line default
            #line hidden
            this.Write("</description></item>\r\n");
            
            #line 59 "DataSetGeneratorColumnProperty.tt"
 		} 
            
            #line default
            #line hidden
            this.Write("\t\t///\t\t</list></description></item>\t        \r\n");
            
            #line 61 "DataSetGeneratorColumnProperty.tt"
		}
		
		ColumnRow[] deps = gen.DataSetRow.ModelStructure.Dependencies[column];
		if (deps.Length != 0)
		{
		
            
            #line default
            #line hidden
            this.Write("\t\t///\t\t<item><term>Depends on:</term><description><list type=\"bullet\">\r\n");
            
            #line 64 "DataSetGeneratorColumnProperty.tt"
 			foreach (ColumnRow c in deps.AsQueryable().OrderBy(c => c.TableRow.Name).ThenBy(c => c.Position))
 			{
			
            
            #line default
            #line hidden
            this.Write("\t\t///\t\t\t<item><description>");
            
            #line 66 "DataSetGeneratorColumnProperty.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(gen.GetColumnDocumentationReference(c, false)));
            
            #line default
            #line hidden
            this.Write("</description></item>\r\n");
            
            #line 67 "DataSetGeneratorColumnProperty.tt"
 			} 
            
            #line default
            #line hidden
            this.Write("\t\t///\t\t</list></description></item>\t        \r\n");
            
            #line 69 "DataSetGeneratorColumnProperty.tt"
		}
		
		ColumnRow[] deps2 = gen.DataSetRow.ModelStructure.Dependents[column];
		if (deps2.Length != 0)
		{
		
            
            #line default
            #line hidden
            this.Write("\t\t///\t\t<item><term>Dependent columns:</term><description><list type=\"bullet\">\r\n");
            
            #line 72 "DataSetGeneratorColumnProperty.tt"
 			foreach (ColumnRow c in deps2.AsQueryable().OrderBy(c => c.TableRow.Name).ThenBy(c => c.Position))
 			{
			
            
            #line default
            #line hidden
            this.Write("\t\t///\t\t\t<item><description>");
            
            #line 74 "DataSetGeneratorColumnProperty.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(gen.GetColumnDocumentationReference(c, false)));
            
            #line default
            #line hidden
            this.Write("</description></item>\r\n");
            
            #line 75 "DataSetGeneratorColumnProperty.tt"
 			} 
            
            #line default
            #line hidden
            this.Write("\t\t///\t\t</list></description></item>\t        \r\n");
            
            #line 77 "DataSetGeneratorColumnProperty.tt"
		}

		if (gen.DataSetRow.ModelStructure.DependentValidators.ContainsKey(column))
		{
			var depsV = gen.DataSetRow.ModelStructure.DependentValidators[column];
		
            
            #line default
            #line hidden
            this.Write("\t\t///\t\t<item><term>Dependent validators:</term><description><list type=\"bullet\">\r\n");
            
            #line 81 "DataSetGeneratorColumnProperty.tt"
 			foreach (var v in depsV.AsQueryable().OrderBy(v => v.TableRow.Name).ThenBy(v => v.Position)) { 
            
            #line default
            #line hidden
            this.Write("\t\t///\t\t\t<item><description>");
            
            #line 82 "DataSetGeneratorColumnProperty.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(gen.GetValidatorDocumentationReference(v, false)));
            
            #line default
            #line hidden
            this.Write("</description></item>\r\n");
            
            #line 83 "DataSetGeneratorColumnProperty.tt"
 		} 
            
            #line default
            #line hidden
            this.Write("\t\t///\t\t</list></description></item>\t        \r\n");
            
            #line 85 "DataSetGeneratorColumnProperty.tt"
		}
        
            
            #line default
            #line hidden
            this.Write("\t    /// </list>\r\n\t\t/// </remarks>\r\n");
            
            #line 89 "DataSetGeneratorColumnProperty.tt"
	}
	
            
            #line default
            #line hidden
            return this.GenerationEnvironment.ToString();
        }
        
        #line 92 "DataSetGeneratorColumnPropertyText.tt"
 


		internal DataSetGeneratorColumnProperty(BcfCodeGenerator mainGenerator, ColumnRow column) {
			MainGenerator = mainGenerator;
			_column = column;
		}


        
        #line default
        #line hidden
        public ColumnRow Column
        {
            get
            {
                return this._column;
            }
        }
    }
}
