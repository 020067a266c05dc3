using BcfEditor.Core.Models;
using BcfEditor.Core.Types;

namespace BcfEditor.Core.CodeGenerators
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    public class ParameterGenerator : CodeGeneratorBase
    {
        public override string TransformText()
        {
            var p = this.Parameter;
            var ctx = this.Ctx;

            this.Write("new ");
            this.Write(this.ToStringHelper.ToStringWithCulture(ParameterRow.GetParameterSetupType(ctx, p).ToCsCode()));
            this.Write(" {\r\n    Name = \"");
            this.Write(this.ToStringHelper.ToStringWithCulture(p.Name));
            this.Write("\", \r\n");
            if (p.SourceColumnRow == null) 
            {
                if (!string.IsNullOrWhiteSpace(p.FunctionCsCode)) 
                {             
        this.WriteLine("    GetValueFunc = " + p.FunctionCsCode + ",");
                }
                else 
                {
        this.WriteLine("    Value = " + p.ValueString + ",");
                }
            } 
            else 
            {
        this.WriteLine(string.Format("    ParameterAccessPath = new {0}{1},", ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfParameterAccessPath).ToCsCode(), p.ParameterAccessPathCode));
                if (p.TagCells) {
        this.WriteLine("    TagCells = true,");
                }
            }          
            this.Write("},\r\n");
            return this.GenerationEnvironment.ToString();
        }

        public IParameterRow Parameter { get; }
        
        public BcfProject Ctx { get; }

        internal ParameterGenerator(BcfCodeGenerator mainGenerator, IParameterRow parameter, string indent, BcfProject ctx)
        {
            Parameter = parameter;
            Ctx = ctx;
            this.MainGenerator = mainGenerator;
            this.PushIndent(indent);
        }
    }
}
