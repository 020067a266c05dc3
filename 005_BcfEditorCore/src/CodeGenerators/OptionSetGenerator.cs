using BcfEditor.Core.Models;

namespace BcfEditor.Core.CodeGenerators
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    public class OptionSetGenerator : CodeGeneratorBase
    {
        internal OptionSetGenerator(BcfCodeGenerator mainGenerator)
        {
            this.MainGenerator = mainGenerator;
        }

        public override string TransformText()
        {
            var d = this.MainGenerator.DataSetRow;

            this.Write(this.ToStringHelper.ToStringWithCulture(Util.ColumnOptionClassCsCode(d)));
            this.Write("\r\n");
            this.Write(this.ToStringHelper.ToStringWithCulture(Util.TableOptionClassCsCode(d)));
            this.Write("\r\n");
            this.Write(this.ToStringHelper.ToStringWithCulture(Util.RuleOptionClassCsCode(d)));
            this.Write("\r\n");
            this.Write(this.ToStringHelper.ToStringWithCulture(Util.RelationOptionClassCsCode(d)));
            this.Write("\r\n");

            return this.GenerationEnvironment.ToString();
        }
    }
}
