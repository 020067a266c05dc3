using Microsoft.CodeAnalysis;

namespace BcfEditor.Core.Types {
    /// <summary>
    /// C# code compiled as a value of a type: a default value, or an option or parameter value.
    /// </summary>
    public class BcfDefaultValueExpression : BcfExpression {
        internal BcfDefaultValueExpression(string code, BcfType type, string[] diagnostics)
            : base(code, type, diagnostics, false, null) {
        }

        /// <summary>The type the value has.</summary>
        public ITypeSymbol TypeSymbol => ReturnType?.TypeSymbol;
    }
}
