using System.Collections.Generic;

namespace BcfEditor.Core.Types {
    /// <summary>
    /// C# code compiled as an expression of a given type: the compiler's errors, whether the code
    /// itself gives a value that cannot be null, and the parameters it does not use.
    /// </summary>
    public class BcfExpression {
        internal BcfExpression(string code, BcfType returnType, string[] diagnostics, bool returnsExplicitNotNull, ICollection<string> unusedParameters) {
            Code = code;
            ReturnType = returnType;
            Diagnostics = diagnostics ?? new string[0];
            ReturnsExplicitNotNull = returnsExplicitNotNull;
            UnusedParameters = unusedParameters ?? new List<string>();
        }

        public string Code { get; }

        public BcfType ReturnType { get; }

        /// <summary>The compiler's errors; empty when the code compiled.</summary>
        public IEnumerable<string> Diagnostics { get; }

        /// <summary>The code's own type is a value type that is not nullable.</summary>
        public bool ReturnsExplicitNotNull { get; }

        public ICollection<string> UnusedParameters { get; }

        public override string ToString() => Code;
    }
}
