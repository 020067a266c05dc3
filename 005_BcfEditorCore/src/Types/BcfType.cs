using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.CodeAnalysis;

namespace BcfEditor.Core.Types {
    /// <summary>
    /// A type of a BcfProject, as every type column of the editor holds it. A type that did not
    /// compile keeps the code it was written as and the compiler's Diagnostics. Two instances are
    /// equal when they stand for the same type.
    /// </summary>
    public sealed class BcfType : IEquatable<BcfType> {
        /// <summary>Short names with containing types, C# keywords and T? for nullables.</summary>
        public static readonly SymbolDisplayFormat CsCodeShortFormat = new SymbolDisplayFormat(
            typeQualificationStyle: SymbolDisplayTypeQualificationStyle.NameAndContainingTypes,
            genericsOptions: SymbolDisplayGenericsOptions.IncludeTypeParameters,
            miscellaneousOptions: SymbolDisplayMiscellaneousOptions.UseSpecialTypes | SymbolDisplayMiscellaneousOptions.EscapeKeywordIdentifiers | SymbolDisplayMiscellaneousOptions.ExpandNullable);

        /// <summary>How a symbol is shown in an auto-complete list: its name with its parameters and type.</summary>
        public static readonly SymbolDisplayFormat AutoCompleteDisplayFormat = new SymbolDisplayFormat(
            typeQualificationStyle: SymbolDisplayTypeQualificationStyle.NameOnly,
            genericsOptions: SymbolDisplayGenericsOptions.IncludeTypeParameters,
            memberOptions: SymbolDisplayMemberOptions.IncludeParameters | SymbolDisplayMemberOptions.IncludeType,
            parameterOptions: SymbolDisplayParameterOptions.IncludeType | SymbolDisplayParameterOptions.IncludeName | SymbolDisplayParameterOptions.IncludeParamsRefOut,
            miscellaneousOptions: SymbolDisplayMiscellaneousOptions.UseSpecialTypes);

        /// <summary>How a static member or a type is inserted as code: with its containing type and parameter names.</summary>
        public static readonly SymbolDisplayFormat AutoCompleteCodeFormat = new SymbolDisplayFormat(
            typeQualificationStyle: SymbolDisplayTypeQualificationStyle.NameAndContainingTypes,
            genericsOptions: SymbolDisplayGenericsOptions.IncludeTypeParameters,
            memberOptions: SymbolDisplayMemberOptions.IncludeContainingType | SymbolDisplayMemberOptions.IncludeParameters,
            parameterOptions: SymbolDisplayParameterOptions.IncludeName,
            miscellaneousOptions: SymbolDisplayMiscellaneousOptions.UseSpecialTypes);

        public static readonly SymbolDisplayFormat AutoCompleteCodeFormatNoParameters = new SymbolDisplayFormat(
            typeQualificationStyle: SymbolDisplayTypeQualificationStyle.NameAndContainingTypes,
            genericsOptions: SymbolDisplayGenericsOptions.IncludeTypeParameters,
            memberOptions: SymbolDisplayMemberOptions.IncludeContainingType,
            miscellaneousOptions: SymbolDisplayMiscellaneousOptions.UseSpecialTypes);

        /// <summary>How an instance member is inserted as code: its name with parameter names.</summary>
        public static readonly SymbolDisplayFormat AutoCompleteCodeFormatNonStatic = new SymbolDisplayFormat(
            typeQualificationStyle: SymbolDisplayTypeQualificationStyle.NameOnly,
            genericsOptions: SymbolDisplayGenericsOptions.IncludeTypeParameters,
            memberOptions: SymbolDisplayMemberOptions.IncludeParameters,
            parameterOptions: SymbolDisplayParameterOptions.IncludeName,
            miscellaneousOptions: SymbolDisplayMiscellaneousOptions.UseSpecialTypes);

        public static readonly SymbolDisplayFormat AutoCompleteCodeFormatNoParametersNonStatic = new SymbolDisplayFormat(
            typeQualificationStyle: SymbolDisplayTypeQualificationStyle.NameOnly,
            genericsOptions: SymbolDisplayGenericsOptions.IncludeTypeParameters,
            miscellaneousOptions: SymbolDisplayMiscellaneousOptions.UseSpecialTypes);

        private readonly string csCode;

        internal BcfType(BcfProject context, ITypeSymbol typeSymbol, string csCode = null, string[] diagnostics = null) {
            Context = context ?? throw new ArgumentNullException(nameof(context));
            TypeSymbol = typeSymbol;
            this.csCode = csCode;
            Diagnostics = diagnostics ?? new string[0];
        }

        public BcfProject Context { get; }

        public ITypeSymbol TypeSymbol { get; }

        /// <summary>The compiler's errors; empty when the type compiled.</summary>
        public string[] Diagnostics { get; }

        /// <summary>
        /// The type as C# code for the project's using directives; a type that did not compile is
        /// written as it was given.
        /// </summary>
        public string ToCsCode() => TypeSymbol == null || TypeSymbol.TypeKind == TypeKind.Error || Diagnostics.Length > 0 ? csCode ?? TypeSymbol?.ToDisplayString() : Context.ToCsCode(TypeSymbol);

        public override string ToString() => ToCsCode();

        public bool IsArray => TypeSymbol?.TypeKind == TypeKind.Array;

        public bool IsNotNullableValueType => TypeSymbol != null && TypeSymbol.IsValueType && !IsNullableGeneric();

        public bool IsNullableGeneric() => TypeSymbol?.OriginalDefinition.SpecialType == SpecialType.System_Nullable_T;

        /// <summary>IEnumerable&lt;T&gt; itself, the type of a to-many parameter.</summary>
        public bool IsEnumerableGeneric() => TypeSymbol?.OriginalDefinition.SpecialType == SpecialType.System_Collections_Generic_IEnumerable_T;

        /// <summary>A value type, or a non-abstract class with an accessible parameterless constructor.</summary>
        public bool HasDefaultConstructor {
            get {
                if (TypeSymbol == null || TypeSymbol.TypeKind == TypeKind.Error) {
                    return false;
                }

                if (TypeSymbol.IsValueType) {
                    return true;
                }

                return TypeSymbol is INamedTypeSymbol named && named.TypeKind == TypeKind.Class && !named.IsAbstract && !named.IsStatic
                       && named.InstanceConstructors.Any(c => c.Parameters.Length == 0 && c.DeclaredAccessibility == Accessibility.Public);
            }
        }

        /// <summary>
        /// The element type of an array, the T of Nullable&lt;T&gt;, or the T of the
        /// IEnumerable&lt;T&gt; the type is or implements; otherwise null.
        /// </summary>
        public BcfType GetElementType() {
            switch (TypeSymbol) {
                case IArrayTypeSymbol array:
                    return new BcfType(Context, array.ElementType);
                case INamedTypeSymbol named when IsNullableGeneric():
                    return new BcfType(Context, named.TypeArguments[0]);
                case INamedTypeSymbol named:
                    var enumerable = named.OriginalDefinition.SpecialType == SpecialType.System_Collections_Generic_IEnumerable_T
                        ? named
                        : named.AllInterfaces.FirstOrDefault(i => i.OriginalDefinition.SpecialType == SpecialType.System_Collections_Generic_IEnumerable_T);
                    return enumerable == null ? null : new BcfType(Context, enumerable.TypeArguments[0]);
                default:
                    return null;
            }
        }

        /// <summary>T? for a not nullable value type; any other type stays as it is.</summary>
        public BcfType MakeNullable() {
            if (!IsNotNullableValueType) {
                return this;
            }

            return new BcfType(Context, Context.Compilation.GetSpecialType(SpecialType.System_Nullable_T).Construct(TypeSymbol));
        }

        /// <summary>T for T?; any other type stays as it is.</summary>
        public BcfType ToNotNullable() {
            return IsNullableGeneric() ? new BcfType(Context, ((INamedTypeSymbol)TypeSymbol).TypeArguments[0]) : this;
        }

        public BcfType MakeEnumerableType() {
            if (TypeSymbol == null) {
                return null;
            }

            return new BcfType(Context, Context.Compilation.GetSpecialType(SpecialType.System_Collections_Generic_IEnumerable_T).Construct(TypeSymbol));
        }

        public BcfType MakeArrayType() {
            if (TypeSymbol == null) {
                return null;
            }

            return new BcfType(Context, Context.Compilation.CreateArrayTypeSymbol(TypeSymbol));
        }

        public BcfDefaultValueExpression CompileDefault(string csCode) => Context.CompileDefault(this, csCode);

        public bool CanAssignTo(BcfType target) => Context.CanAssignTo(target, this);

        /// <summary>The type is, or derives from, the type of the given metadata name.</summary>
        public bool IsOrInherits(string metadataName) {
            if (this.IsInValid()) {
                return false;
            }

            var baseType = Context.Compilation.GetTypeByMetadataName(metadataName);
            return baseType != null && TypeSymbol.IsOrInherits(baseType);
        }

        /// <summary>The public properties the type and its base types mark with [BcfProperty], by name.</summary>
        public Dictionary<string, BcfProperty> GetBcfProperties() {
            var result = new Dictionary<string, BcfProperty>();
            var attribute = Context.Compilation.GetTypeByMetadataName("MelbeBex.BusinessModel.BcfPropertyAttribute");
            for (var type = TypeSymbol; type != null; type = type.BaseType) {
                foreach (var property in type.GetMembers().OfType<IPropertySymbol>()) {
                    if (!result.ContainsKey(property.Name) && property.GetAttributes().Any(a => a.AttributeClass.Equals(attribute, SymbolEqualityComparer.Default))) {
                        result.Add(property.Name, new BcfProperty(property));
                    }
                }
            }

            return result;
        }

        public bool Equals(BcfType other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }

            if (TypeSymbol == null || TypeSymbol.TypeKind == TypeKind.Error || other.TypeSymbol == null || other.TypeSymbol.TypeKind == TypeKind.Error) {
                return ReferenceEquals(this, other) || (csCode != null && csCode == other.csCode && ReferenceEquals(Context, other.Context));
            }

            return SymbolEqualityComparer.Default.Equals(TypeSymbol, other.TypeSymbol);
        }

        public override bool Equals(object obj) => Equals(obj as BcfType);

        public override int GetHashCode() {
            if (TypeSymbol == null || TypeSymbol.TypeKind == TypeKind.Error) {
                return csCode?.GetHashCode() ?? 0;
            }

            return SymbolEqualityComparer.Default.GetHashCode(TypeSymbol);
        }

        /// <summary>A property of the type marked with [BcfProperty].</summary>
        public sealed class BcfProperty {
            internal BcfProperty(IPropertySymbol propertySymbol) {
                PropertySymbol = propertySymbol;
            }

            public IPropertySymbol PropertySymbol { get; }
        }
    }
}
