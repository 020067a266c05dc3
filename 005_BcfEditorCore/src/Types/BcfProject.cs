/*
 * Binds C# type names and compiles C# expressions against one project's Roslyn compilation, and
 * writes type symbols back as C# code. The constructor adds a host tree to the project's
 * compilation; that tree has the project's using directives and an empty method. Type names and
 * simple expressions are bound speculatively at a position inside that method, so every type comes
 * from the one shared compilation. When binding fails, or an expression must be checked as a
 * whole, CompileSnippet compiles the code in a tree of its own and keeps only the errors that fall
 * inside the user's code. WriteType and Write drop any namespace listed in Namespaces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;

namespace BcfEditor.Core.Types {
    /// <summary>
    /// One C# project of the workspace seen with the namespaces the generated code imports: type
    /// names written in C# are bound here as if written in a file of the project with those using
    /// directives, and types are written back as code in the same way. All types share one
    /// compilation, so they compare equal when they are the same type. Expressions are compiled
    /// each on their own, so their diagnostics are theirs alone.
    /// </summary>
    public class BcfProject {
        /// <summary>
        /// The snippet class uses a different name, so a snippet tree can sit in the same
        /// compilation as the host tree without a duplicate type.
        /// </summary>
        private const string HostClassName = "__BcfTypeHost";

        /// <summary>
        /// Cache of BindType results keyed by the exact code string, so "List&lt;int&gt;" and
        /// "List&lt;int&gt; " are separate entries. Types that failed to bind are cached too.
        /// Access is guarded by the lock in CompileOpenGenericType.
        /// </summary>
        private readonly Dictionary<string, BcfType> compiledTypes = new Dictionary<string, BcfType>();
        /// <summary>
        /// Semantic model of the host tree; binding at hostPosition sees the host's using
        /// directives.
        /// </summary>
        private readonly SemanticModel hostModel;
        /// <summary>
        /// Offset just inside the braces of the host method's empty body, where speculative binding
        /// takes place.
        /// </summary>
        private readonly int hostPosition;
        /// <summary>
        /// One directive per valid namespace, each ending in CRLF; for example {"System.Linq"}
        /// gives "using System.Linq;\r\n". Its length also shifts every offset that CompileSnippet
        /// computes.
        /// </summary>
        private readonly string usings;

        /// <summary>
        /// The project must not be null. A null namespaces array counts as empty. Blank entries are
        /// dropped, the rest are trimmed, and the HashSet merges duplicates.
        /// </summary>
        public BcfProject(BcfWorkspace workspace, Project project, string[] namespaces) {
            Workspace = workspace;
            Project = project ?? throw new ArgumentNullException(nameof(project));
            Namespaces = new HashSet<string>((namespaces ?? new string[0]).Where(n => !string.IsNullOrWhiteSpace(n)).Select(n => n.Trim()));

            // Namespaces that are not valid names would break the using directives.
            usings = string.Concat(Namespaces.Where(n => SyntaxFactory.ParseName(n).ContainsDiagnostics == false).Select(n => "using " + n + ";\r\n"));
            // The host class holds a method M with an empty body, which gives a place where
            // statements and expressions may appear.
            var hostCode = usings + "internal static class " + HostClassName + " { static void M() { } }";
            var hostTree = CSharpSyntaxTree.ParseText(hostCode, (CSharpParseOptions)project.ParseOptions);
            // Waits synchronously for the project's compilation. AddSyntaxTrees returns a new
            // compilation, so the Project itself is left as it is.
            Compilation = project.GetCompilationAsync().Result.AddSyntaxTrees(hostTree);
            hostModel = Compilation.GetSemanticModel(hostTree);
            // The host code ends with "M() { } }", so the last "{ }" is M's body. Adding 1 moves
            // from that "{" to the position inside the body.
            hostPosition = hostCode.LastIndexOf("{ }", StringComparison.Ordinal) + 1;

            SpecialTypes = new SpecialTypeSymbols(Compilation);
            // Looks up three referenced assemblies by identity name. Each property is null when no
            // reference has that exact name.
            BcfCore = GetReferencedAssembly("MelbeBex.BusinessModel");
            BcfForms = GetReferencedAssembly("MelbeBex.ViewModel.Forms");
            BcfWpf = GetReferencedAssembly("MelbeBex.ViewModel.Windows");

            // Holds 16 special types, from bool to DateTime. The set compares with
            // SymbolEqualityComparer, so lookups match by symbol identity and not by reference.
            PrimitveTypeSymbols = new HashSet<INamedTypeSymbol>(new[] {
                SpecialType.System_Boolean, SpecialType.System_Char, SpecialType.System_SByte, SpecialType.System_Byte,
                SpecialType.System_Int16, SpecialType.System_UInt16, SpecialType.System_Int32, SpecialType.System_UInt32,
                SpecialType.System_Int64, SpecialType.System_UInt64, SpecialType.System_Single, SpecialType.System_Double,
                SpecialType.System_Decimal, SpecialType.System_String, SpecialType.System_Object, SpecialType.System_DateTime
            }.Select(t => Compilation.GetSpecialType(t)), SymbolEqualityComparer.Default);
            // The other types the DataContractSerializer writes as primitives.
            DataContractPrimitveTypesSymbols = new HashSet<INamedTypeSymbol>(new[] {
                "System.DateTimeOffset", "System.TimeSpan", "System.Guid", "System.Uri", "System.Xml.XmlQualifiedName"
            }.Select(n => Compilation.GetTypeByMetadataName(n)).Where(t => t != null), SymbolEqualityComparer.Default);
        }

        public BcfWorkspace Workspace { get; }

        public Project Project { get; }

        /// <summary>The project's compilation, with which every type of this project is bound.</summary>
        public Compilation Compilation { get; }

        /// <summary>
        /// The trimmed, non-blank namespaces given to the constructor. WriteType and Write leave
        /// out the namespace of any type whose namespace is listed here.
        /// </summary>
        public HashSet<string> Namespaces { get; }

        public SpecialTypeSymbols SpecialTypes { get; }

        public IAssemblySymbol BcfCore { get; }

        public IAssemblySymbol BcfForms { get; }

        public IAssemblySymbol BcfWpf { get; }

        public HashSet<INamedTypeSymbol> PrimitveTypeSymbols { get; }

        public HashSet<INamedTypeSymbol> DataContractPrimitveTypesSymbols { get; }

        /// <summary>
        /// Returned in the order core, forms, WPF, with the assemblies that were not found left
        /// out.
        /// </summary>
        public IEnumerable<IAssemblySymbol> GetBcfAssemblies() {
            return new[] { BcfCore, BcfForms, BcfWpf }.Where(a => a != null);
        }

        /// <summary>
        /// The `as` cast skips references that resolve to modules. The first assembly whose
        /// identity name matches exactly wins.
        /// </summary>
        private IAssemblySymbol GetReferencedAssembly(string name) {
            return Compilation.References
                .Select(r => Compilation.GetAssemblyOrModuleSymbol(r) as IAssemblySymbol)
                .FirstOrDefault(a => a != null && a.Identity.Name == name);
        }

        #region Types

        /// <summary>
        /// Binds a type written in C#, e.g. "List&lt;int&gt;", "Dictionary&lt;,&gt;" or a generic
        /// type named without its type arguments. A type that does not bind comes back with the
        /// compiler's diagnostics.
        /// </summary>
        public BcfType CompileOpenGenericType(string csCode) {
            // Null or blank code gives null and is not cached.
            if (string.IsNullOrWhiteSpace(csCode)) {
                return null;
            }

            // Binding runs inside the lock, so concurrent callers wait and each string is bound
            // once.
            lock (compiledTypes) {
                if (!compiledTypes.TryGetValue(csCode, out var result)) {
                    result = BindType(csCode);
                    compiledTypes[csCode] = result;
                }

                return result;
            }
        }

        /// <summary>
        /// Wraps the symbol directly. It has no code text and no diagnostics, and it is not cached.
        /// A null symbol gives null.
        /// </summary>
        public BcfType CompileOpenGenericType(ITypeSymbol typeSymbol) {
            return typeSymbol == null ? null : new BcfType(this, typeSymbol);
        }

        /// <summary>
        /// Tries three ways to succeed in turn: an unbound generic, an error-free type, or a
        /// generic definition named without its arguments. Anything else falls through to the error
        /// path below.
        /// </summary>
        private BcfType BindType(string csCode) {
            var typeSyntax = SyntaxFactory.ParseTypeName(csCode);
            // Binding is tried only when the whole text parsed as one type without parse errors.
            // Otherwise the code goes straight to the error path.
            if (!typeSyntax.ContainsDiagnostics && typeSyntax.FullSpan.Length == csCode.Length) {
                // Binds as a type or namespace at the host position, so the names the host's using
                // directives import resolve.
                var symbolInfo = hostModel.GetSpeculativeSymbolInfo(hostPosition, typeSyntax, SpeculativeBindingOption.BindAsTypeOrNamespace);
                // "Dictionary<,>" stands for the unbound generic type.
                if (symbolInfo.Symbol is INamedTypeSymbol generic && generic.IsGenericType && generic.TypeKind != TypeKind.Error
                    && typeSyntax.DescendantNodesAndSelf().OfType<OmittedTypeArgumentSyntax>().Any()) {
                    // Converted to the unbound form, so ToCsCode writes it back with empty
                    // arguments, for example "Dictionary<,>".
                    return new BcfType(this, generic.OriginalDefinition.ConstructUnboundGenericType(), csCode);
                }

                // A type is accepted only when no part of it is an error; "List<Unknown>" fails
                // here through its type argument.
                if (symbolInfo.Symbol is ITypeSymbol typeSymbol && !ContainsErrorType(typeSymbol)) {
                    return new BcfType(this, typeSymbol, csCode);
                }

                // A generic type named without its type arguments stands for its definition.
                if (symbolInfo.Symbol == null && symbolInfo.CandidateReason == CandidateReason.WrongArity && symbolInfo.CandidateSymbols.Length == 1
                    && symbolInfo.CandidateSymbols[0] is INamedTypeSymbol definition && !(typeSyntax is GenericNameSyntax) && !(typeSyntax is QualifiedNameSyntax q && q.Right is GenericNameSyntax)) {
                    // For example, "List" with System.Collections.Generic imported has one
                    // wrong-arity candidate, List<T>, and so gives the definition. "List<int,
                    // int>" is generic syntax and is rejected, and a name with several candidates
                    // of different arity stays an error.
                    return new BcfType(this, definition, csCode);
                }
            }

            // Compiled on its own, to have the compiler say what is wrong.
            var errorType = hostModel.GetSpeculativeTypeInfo(hostPosition, typeSyntax, SpeculativeBindingOption.BindAsTypeOrNamespace).Type;
            // Puts the code inside typeof(...) so the compiler reports errors only for the type
            // text.
            var diagnostics = CompileSnippet("static readonly object __x = typeof(", csCode, ");", out _, out _);
            // Adds a message of its own when the snippet compiles cleanly, so a type that failed
            // to bind always has at least one diagnostic.
            if (diagnostics.Length == 0) {
                diagnostics = new[] { $"type expected: '{csCode}'" };
            }

            // The symbol may be null or an error type. The code text is kept, so ToCsCode writes
            // the type back exactly as the user typed it.
            return new BcfType(this, errorType, csCode, diagnostics);
        }

        /// <summary>
        /// A null type counts as an error. The check recurses into array element types, into type
        /// arguments, and into containing types, so a nested type of Outer&lt;Bad&gt; fails. It
        /// skips the type arguments of an unbound generic, which are placeholders.
        /// </summary>
        private static bool ContainsErrorType(ITypeSymbol type) {
            switch (type) {
                case null:
                    return true;
                case IArrayTypeSymbol array:
                    return ContainsErrorType(array.ElementType);
                case INamedTypeSymbol named:
                    return named.TypeKind == TypeKind.Error || (!named.IsUnboundGenericType && named.TypeArguments.Any(ContainsErrorType))
                           || (named.ContainingType != null && ContainsErrorType(named.ContainingType));
                default:
                    return type.TypeKind == TypeKind.Error;
            }
        }

        /// <summary>
        /// Gives null for a null argument or a wrong argument count. OriginalDefinition lets a
        /// constructed type serve as the definition, so List&lt;int&gt; with [string] gives
        /// List&lt;string&gt;.
        /// </summary>
        public BcfType CompileClosedType(INamedTypeSymbol genericDefinition, ITypeSymbol[] typeArguments) {
            if (genericDefinition == null || typeArguments == null || typeArguments.Any(t => t == null)) {
                return null;
            }

            if (genericDefinition.Arity != typeArguments.Length) {
                return null;
            }

            return new BcfType(this, genericDefinition.OriginalDefinition.Construct(typeArguments));
        }

        /// <summary>
        /// Gives null when IsInValid reports the type argument, before its symbol is read.
        /// </summary>
        private BcfType CompileClosedType(INamedTypeSymbol genericDefinition, BcfType typeArgument) {
            return typeArgument.IsInValid() ? null : CompileClosedType(genericDefinition, new[] { typeArgument.TypeSymbol });
        }

        /// <summary>
        /// Each of these helpers closes one generic definition from SpecialTypes over one type
        /// argument. The result is null when that definition is null or the argument is invalid.
        /// </summary>
        public BcfType CompileBcfFuncDelegate(BcfType returnType) => CompileClosedType(SpecialTypes.BcfFunc, returnType);

        /// <summary>
        /// A rule is a function whose value type is the FaultMessage type.
        /// </summary>
        public BcfType CompileBcfRuleDelegate() => CompileClosedType(SpecialTypes.BcfFunc, CompileOpenGenericType(SpecialTypes.FaultMessage));

        public BcfType CompileTriggerDelegate(BcfType propertyType) => CompileClosedType(SpecialTypes.BcfTriggerDelegate, propertyType);

        public BcfType CompileConvertDelegate(BcfType propertyType) => CompileClosedType(SpecialTypes.BcfConvertDelegate, propertyType);

        public BcfType CompileFormatDelegate(BcfType propertyType) => CompileClosedType(SpecialTypes.BcfFormatDelegate, propertyType);

        public BcfType CompileDiscardDelegate(BcfType propertyType) => CompileClosedType(SpecialTypes.BcfDiscardDelegate, propertyType);

        public BcfType CompileTypeConstraintDelegate(BcfType propertyType) => CompileClosedType(SpecialTypes.BcfTypeConstraint, propertyType);

        public BcfType CompileEqualityComparerType(BcfType propertyType) => CompileClosedType(SpecialTypes.IEqualityComparer, propertyType);

        public BcfType CompileSequenceType(BcfType propertyType) => CompileClosedType(SpecialTypes.ISequence, propertyType);

        /// <summary>The delegate a function parameter's value function has: (function, row) => value.</summary>
        public BcfType CompileFunctionParameterFunctionExpression(BcfType parameterType) => CompileParameterFunctionType(SpecialTypes.BcfFunction, parameterType);

        /// <summary>The delegate a rule parameter's value function has: (rule, row) => value.</summary>
        public BcfType CompileRuleParameterFunctionExpression(BcfType parameterType) => CompileParameterFunctionType(SpecialTypes.BcfRule, parameterType);

        /// <summary>
        /// Builds Func&lt;calculator, Row, parameterType&gt;. "System.Func`3" is the metadata name
        /// of the three-argument Func. A null Row makes CompileClosedType return null.
        /// </summary>
        private BcfType CompileParameterFunctionType(INamedTypeSymbol calculator, BcfType parameterType) {
            if (calculator == null || parameterType.IsInValid()) {
                return null;
            }

            var func = Compilation.GetTypeByMetadataName("System.Func`3");
            return CompileClosedType(func, new[] { calculator, SpecialTypes.Row, parameterType.TypeSymbol });
        }

        /// <summary>
        /// Null only for blank code; a type that failed to bind is still wrapped.
        /// </summary>
        public ColumnOptionType CompileColumnOptionType(string csCode) {
            var type = CompileOpenGenericType(csCode);
            return type == null ? null : new ColumnOptionType(type);
        }

        /// <summary>
        /// True only for an implicit conversion from source to target. For example, int to long is
        /// true, long to int is explicit and false, and an invalid side gives false.
        /// </summary>
        public bool CanAssignTo(BcfType target, BcfType source) {
            if (target.IsInValid() || source.IsInValid()) {
                return false;
            }

            return Compilation.ClassifyConversion(source.TypeSymbol, target.TypeSymbol).IsImplicit;
        }

        #endregion

        #region Expressions

        /// <summary>
        /// Compiles code as the expression of a method returning returnType with the given
        /// parameters.
        /// </summary>
        public BcfExpression CompileExpression(BcfType returnType, string csCode, KeyValuePair<string, BcfType>[] parameters) {
            // Gives null when the return type is invalid or the code is blank.
            if (returnType.IsInValid() || string.IsNullOrWhiteSpace(csCode)) {
                return null;
            }

            parameters = parameters ?? new KeyValuePair<string, BcfType>[0];
            // A parameter of invalid type is declared as object, so the rest of the code still
            // binds. The @ prefix lets keywords such as "class" serve as parameter names. For
            // example ("x", int) gives "int @x".
            var parameterList = string.Join(", ", parameters.Select(p => (p.Value.IsValid() ? WriteFullyQualified(p.Value.TypeSymbol) : "object") + " @" + p.Key));
            // For return type int and code "x + 1" this compiles "static int __F(int @x) { return
            // x + 1; }". Only errors inside "x + 1" are kept.
            var diagnostics = CompileSnippet("static " + WriteFullyQualified(returnType.TypeSymbol) + " __F(" + parameterList + ") { return ", csCode, "; }", out var model, out var expression);

            var used = new HashSet<string>();
            if (expression != null) {
                foreach (var identifier in expression.DescendantNodesAndSelf().OfType<IdentifierNameSyntax>()) {
                    // The symbol's Name has no @ prefix, so it matches the keys of the parameters
                    // array.
                    if (model.GetSymbolInfo(identifier).Symbol is IParameterSymbol parameter) {
                        used.Add(parameter.Name);
                    }
                }
            }

            // Reads the code's own type, not the type it converts to. "x + 1" on an int gives int,
            // so the flag is true; an int? value or "null" gives false.
            var naturalType = expression == null ? null : model.GetTypeInfo(expression).Type;
            var returnsNotNull = naturalType != null && naturalType.IsValueType && naturalType.OriginalDefinition.SpecialType != SpecialType.System_Nullable_T;
            // Keys that are empty or null are never reported. Duplicate keys stay in their
            // original order.
            var unused = parameters.Select(p => p.Key).Where(n => !string.IsNullOrEmpty(n) && !used.Contains(n)).ToList();
            return new BcfExpression(csCode, returnType, diagnostics, returnsNotNull, unused);
        }

        /// <summary>A default value written in C#, compiled as a value of the given type.</summary>
        public BcfDefaultValueExpression CompileDefault(BcfType type, string csCode) {
            if (type.IsInValid() || string.IsNullOrWhiteSpace(csCode)) {
                return null;
            }

            // Only the diagnostics are kept. For type int with code "\"a\"", the conversion error
            // falls inside the code span and is returned.
            var diagnostics = CompileSnippet("static " + WriteFullyQualified(type.TypeSymbol) + " __F() { return ", csCode, "; }", out _, out _);
            return new BcfDefaultValueExpression(csCode, type, diagnostics);
        }

        /// <summary>The type of a C# expression, with the compiler's diagnostics when it has none.</summary>
        public BcfType CompileExpressionReturnType(string csCode) {
            if (string.IsNullOrWhiteSpace(csCode)) {
                return null;
            }

            // The fast path binds the expression in the host method with no new compilation, for
            // example "1 + 2" as int.
            var expression = SyntaxFactory.ParseExpression(csCode);
            var type = hostModel.GetSpeculativeTypeInfo(hostPosition, expression, SpeculativeBindingOption.BindAsExpression).Type;
            // A parse error forces the snippet path even when a type was found, so its messages
            // reach the user.
            if (type != null && type.TypeKind != TypeKind.Error && !expression.ContainsDiagnostics) {
                return new BcfType(this, type);
            }

            // Assigning to var makes the compiler report an expression that has no type, such as
            // "null".
            var diagnostics = CompileSnippet("static void __F() { var __x = ", csCode, "; }", out _, out _);
            return new BcfType(this, type, csCode, diagnostics.Length == 0 ? new[] { $"no type: '{csCode}'" } : diagnostics);
        }

        /// <summary>The type a parameter's value function ((function or rule, row) => value) returns.</summary>
        public BcfType CompileParameterFunctionExpressionReturnType(string csCode, bool rule) {
            // The rule flag selects which calculator type is the lambda's first parameter.
            var calculator = rule ? SpecialTypes.BcfRule : SpecialTypes.BcfFunction;
            if (string.IsNullOrWhiteSpace(csCode) || calculator == null || SpecialTypes.Row == null) {
                return null;
            }

            // Wraps the code as the argument of a generic method whose Func parameter takes the
            // calculator and Row, leaving T to be inferred from the code.
            var infer = "static T __Infer<T>(System.Func<" + WriteFullyQualified(calculator) + ", " + WriteFullyQualified(SpecialTypes.Row) + ", T> f) { return default(T); } static void __F() { var __x = __Infer(";
            var diagnostics = CompileSnippet(infer, csCode, "); }", out var model, out var expression);
            var call = expression?.Parent?.Parent as InvocationExpressionSyntax;
            var type = call == null ? null : model.GetTypeInfo(call).Type;
            // A type is returned only when the snippet had no errors and a non-error type was
            // found. Otherwise an invalid type carries the errors, or a message of its own.
            if (diagnostics.Length > 0 || type == null || type.TypeKind == TypeKind.Error) {
                return new BcfType(this, type, csCode, diagnostics.Length == 0 ? new[] { $"no type: '{csCode}'" } : diagnostics);
            }

            // Written out and bound again, so the type belongs to this project's compilation.
            return CompileOpenGenericType(WriteFullyQualified(type)) ?? new BcfType(this, type);
        }

        /// <summary>
        /// Compiles prefix + code + suffix as a member of a class in a file of its own with this
        /// project's using directives, and returns the compiler errors inside code.
        /// </summary>
        private string[] CompileSnippet(string prefix, string csCode, string suffix, out SemanticModel model, out ExpressionSyntax expression) {
            // Offset of the code within the snippet text. For example, "using System;\r\n" (15
            // characters) plus the 37-character class opening plus the prefix length.
            var start = usings.Length + "internal static class __BcfSnippet { ".Length + prefix.Length;
            var text = usings + "internal static class __BcfSnippet { " + prefix + csCode + suffix + " }";
            var tree = CSharpSyntaxTree.ParseText(text, (CSharpParseOptions)Project.ParseOptions);
            // Each call builds a new compilation from the shared one plus this tree, so snippets
            // never see one another.
            var compilation = Compilation.AddSyntaxTrees(tree);
            model = compilation.GetSemanticModel(tree);
            var span = new Microsoft.CodeAnalysis.Text.TextSpan(start, csCode.Length);
            // Picks the first expression in document order whose span covers the code or lies
            // inside it. An enclosing wrapper such as typeof(...) can be the node found.
            expression = tree.GetRoot().DescendantNodes(span).OfType<ExpressionSyntax>().FirstOrDefault(e => e.Span.Contains(span) || span.Contains(e.Span));
            // Climbs to the largest enclosing expression still inside the code span, so for "a +
            // b" the loop ends at the binary expression rather than at "a".
            while (expression?.Parent is ExpressionSyntax parent && span.Contains(parent.Span)) {
                expression = parent;
            }

            // Keeps only errors whose location meets the code span, so warnings and errors in the
            // prefix or suffix are dropped. Distinct removes a message reported twice.
            return tree.GetDiagnostics().Concat(model.GetDiagnostics())
                .Where(d => d.Severity == DiagnosticSeverity.Error && d.Location.SourceSpan.IntersectsWith(span))
                .Select(d => d.GetMessage())
                .Distinct()
                .ToArray();
        }

        #endregion

        #region Writing code

        /// <summary>
        /// C# code for the type: a type of an imported namespace is written by its name, any other
        /// with its namespace, C# keywords for the special types and T? for Nullable&lt;T&gt;.
        /// </summary>
        public string ToCsCode(ITypeSymbol type) {
            // A null type gives null.
            if (type == null) {
                return null;
            }

            var sb = new StringBuilder();
            WriteType(sb, type);
            return sb.ToString();
        }

        private void WriteType(StringBuilder sb, ITypeSymbol type) {
            switch (type) {
                // Writes the element type first, then the rank as commas, so rank 2 gives "[,]".
                // An array of int[] gives "int[][]".
                case IArrayTypeSymbol array:
                    WriteType(sb, array.ElementType);
                    sb.Append('[').Append(',', array.Rank - 1).Append(']');
                    return;
                case INamedTypeSymbol named when named.TypeKind != TypeKind.Error:
                    // Nullable<int> is written as "int?". The unbound Nullable<> is written as a
                    // generic instead.
                    if (named.OriginalDefinition.SpecialType == SpecialType.System_Nullable_T && !named.IsUnboundGenericType) {
                        WriteType(sb, named.TypeArguments[0]);
                        sb.Append('?');
                        return;
                    }

                    // Non-generic special types use the display format, for example System.Int32
                    // as "int".
                    if (named.SpecialType != SpecialType.None && !named.IsGenericType) {
                        sb.Append(named.ToDisplayString(SymbolDisplayFormat.MinimallyQualifiedFormat));
                        return;
                    }

                    // A nested type is written through its containing type, for example
                    // "Outer<int>.Inner".
                    if (named.ContainingType != null) {
                        WriteType(sb, named.ContainingType);
                        sb.Append('.');
                    } else if (named.ContainingNamespace != null && !named.ContainingNamespace.IsGlobalNamespace) {
                        var ns = named.ContainingNamespace.ToDisplayString();
                        // Matches a whole namespace only, so an imported "System" does not shorten
                        // a type in System.Text.
                        if (!Namespaces.Contains(ns)) {
                            sb.Append(ns).Append('.');
                        }
                    }

                    sb.Append(named.Name);
                    if (named.Arity > 0) {
                        sb.Append('<');
                        // An unbound type gets Arity − 1 commas, so Dictionary<,> has one.
                        if (named.IsUnboundGenericType) {
                            sb.Append(',', named.Arity - 1);
                        } else {
                            for (var i = 0; i < named.TypeArguments.Length; i++) {
                                if (i > 0) {
                                    sb.Append(", ");
                                }

                                WriteType(sb, named.TypeArguments[i]);
                            }
                        }

                        sb.Append('>');
                    }

                    return;
                // Type parameters, error types and other kinds use the short display string.
                default:
                    sb.Append(type.ToDisplayString(SymbolDisplayFormat.MinimallyQualifiedFormat));
                    return;
            }
        }

        /// <summary>
        /// The global:: prefix and the keywords for special types make snippet code bind whatever
        /// the using directives are.
        /// </summary>
        private static string WriteFullyQualified(ITypeSymbol type) => type.ToDisplayString(SymbolDisplayFormat.FullyQualifiedFormat);

        /// <summary>
        /// The shortest name by which generated code with this project's using directives names
        /// the type of the given full name.
        /// </summary>
        public string Write(string fullName) {
            // Null or empty input is returned as it is.
            if (string.IsNullOrEmpty(fullName)) {
                return fullName;
            }

            // Takes a metadata name, so "System.Collections.Generic.List`1" gives "List<T>" when
            // that namespace is imported.
            var type = Compilation.GetTypeByMetadataName(fullName);
            if (type != null) {
                return ToCsCode(type);
            }

            var lastDot = fullName.LastIndexOf('.');
            // A name that does not bind still loses an imported namespace, for example "Ns.Foo"
            // gives "Foo" when Ns is imported. Names containing '<', or starting with a dot, are
            // kept whole.
            if (lastDot > 0 && fullName.IndexOf('<') < 0 && Namespaces.Contains(fullName.Substring(0, lastDot))) {
                return fullName.Substring(lastDot + 1);
            }

            return fullName;
        }

        public string Write<T>() => Write(typeof(T).FullName);

        /// <summary>The name of an attribute as written in brackets, without "Attribute".</summary>
        public string WriteAttribute<T>() where T : Attribute {
            // For example ObsoleteAttribute gives "Obsolete" when System is imported, and
            // otherwise "System.Obsolete".
            var name = Write<T>();
            return name.EndsWith("Attribute", StringComparison.Ordinal) ? name.Substring(0, name.Length - "Attribute".Length) : name;
        }

        public string WithBusinessModelNamespacePrefixConditional(string typeName) {
            // Qualifies typeName with that namespace unless the namespace is imported.
            return Namespaces.Contains("MelbeBex.BusinessModel") ? typeName : "MelbeBex.BusinessModel." + typeName;
        }

        public string MakeEnumerable(string elementTypeCsCode) {
            // No type has this metadata name without "`1", so Write only drops the namespace when
            // it is imported. "int" then gives "IEnumerable<int>".
            return Write("System.Collections.Generic.IEnumerable") + "<" + elementTypeCsCode + ">";
        }

        #endregion

        /// <summary>
        /// The namespaces the project can import, offered by the namespace import dialog: those of
        /// its compilation that hold at least one type the project can see.
        /// </summary>
        public IEnumerable<string> GetAllNamespaces() {
            // The SortedSet keeps the names sorted and free of duplicates.
            var result = new SortedSet<string>();
            CollectNamespaces(Compilation.GlobalNamespace, result);
            return result;
        }

        private void CollectNamespaces(INamespaceSymbol ns, SortedSet<string> result) {
            foreach (var child in ns.GetNamespaceMembers()) {
                // A namespace is listed when one of its direct types is public or declared in the
                // project's own assembly; a namespace that holds only namespaces is not listed.
                if (child.GetTypeMembers().Any(t => t.DeclaredAccessibility == Accessibility.Public || SymbolEqualityComparer.Default.Equals(t.ContainingAssembly, Compilation.Assembly))) {
                    result.Add(child.ToDisplayString());
                }
                // Recurses whether or not the parent was listed, so deeper namespaces are still
                // found.
                CollectNamespaces(child, result);
            }
        }
    }
}
