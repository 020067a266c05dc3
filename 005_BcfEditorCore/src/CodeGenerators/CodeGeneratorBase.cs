namespace BcfEditor.Core.CodeGenerators
{
    using System.CodeDom.Compiler;

    /// <summary>
    /// T4テンプレートの生成コード基本クラス
    /// </summary>
    [GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    public class CodeGeneratorBase : CodeGeneratorBaseBase
    {
        public virtual string TransformText()
        {
            this.Write("\r\n");
            return this.GenerationEnvironment.ToString();
        }

        /// <summary>
        /// メインのコードジェネレーター
        /// </summary>
        internal BcfCodeGenerator MainGenerator { get; set; }
    }
}
