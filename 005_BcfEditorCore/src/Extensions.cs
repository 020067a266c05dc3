/*
 * Extension helpers for the editor core. They build UI captions and display names for cells and
 * tables. They pull the identifier around a caret or selection out of a string and rank names
 * against a search string. They also answer type questions over Roslyn symbols: validity,
 * inheritance, interface implementation and visible members. GetSpanFromSelection widens a
 * selection to the whole word on both sides, while GetFilter keeps only the word part before the
 * caret. Every method is static and keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using BcfEditor.Core.Models;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;
using JetBrains.Annotations;
using Microsoft.CodeAnalysis;

namespace BcfEditor.Core
{
    public static class Extensions
    {
        /// <summary>
        /// Joins the owning row's UI name with the column header. When the column has no options,
        /// the column name in single quotes is used instead. Options of another type make the cast
        /// throw.
        /// </summary>
        public static string ToUiCaption(this BcfCell cell)
        {
            var columnOptions = (IProjectColumnOptions)cell.Column.GetOptions();
            var rowString = ((EditorRowBase)cell.OwningRow).ToUiName();
            var colString = columnOptions != null
                                ? columnOptions.ColumnOrFieldHeader
                                : "'" + cell.Column.Name + "'";
            return string.Format("{0} {1}", rowString, colString);
        }

        /// <summary>
        /// The table options must be ProjectTableOptions, or the cast throws.
        /// </summary>
        public static string GetDisplayName(this BcfTable table) => ((ProjectTableOptions)table.GetOptions()).DisplayName;

        public static string GetDisplayName2(this BcfTable table) => ((ProjectTableOptions)table.GetOptions()).GetDisplayName2();

        public static bool IsLetterOrDigitOrWhitespace(this char c)
        {
            return char.IsLetterOrDigit(c) || char.IsWhiteSpace(c);
        }

        public static bool IsLetterOrDigit(this char c)
        {
            return char.IsLetterOrDigit(c);
        }

        /// <summary>
        /// A dot counts as part of the word only when allowDot is set, so a dotted path such as a.b
        /// can be treated as one word.
        /// </summary>
        public static bool IsLetterOrDigitOrDot(this char c, bool allowDot)
        {
            return char.IsLetterOrDigit(c) || (allowDot && c == '.');
        }

        /// <summary>
        /// With a non-empty selection, returns the selected text and sets offset to its start. With
        /// no selection, returns the letters and digits right before the caret and sets offset to
        /// where they begin.
        /// </summary>
        public static string GetFilter(this string text, int selectionStart, int selectionLength, out int offset)
        {
            if (selectionLength != 0 || text == null)
            {
                offset = selectionStart;
                // Null text yields null, whatever the selection.
                return text?.Substring(selectionStart, selectionLength);
            }

            var beforeCaret = text.Substring(0, selectionStart);
            var x = beforeCaret.Select(char.IsLetterOrDigit).ToArray();
            // LastIndexOf gives -1 when every character before the caret is alphanumeric, so
            // offset becomes 0. Example: "foo.ba" before the caret has its last non-alphanumeric
            // character at index 3, so offset is 4 and "ba" is returned.
            offset = Array.LastIndexOf(x, false) + 1;
            return text.Substring(offset, selectionStart - offset);
        }

        /// <summary>
        /// Higher is better: an exact match scores infinity, a match ignoring case scores MaxValue,
        /// and a substring scores by its share of the name's length, with 1.1 as a bonus for
        /// matching case. Example: "Count" scores 3/5*1.1=0.66 for "Cou" and 0.6 for "cou".
        /// </summary>
        public static float GetSimilarityScore(this string name, string searchString)
        {
            if (name == searchString)
            {
                return float.PositiveInfinity;
            }

            var lowerName = name.ToLowerInvariant();
            var lowerSearchString = searchString.ToLowerInvariant();
            if (lowerName == lowerSearchString)
            {
                return float.MaxValue;
            }

            if (name.Contains(searchString))
            {
                return (float)searchString.Length / name.Length * 1.1f;
            }

            if (lowerName.Contains(lowerSearchString))
            {
                return (float)searchString.Length / name.Length;
            }
            return 0;
        }

        /// <summary>
        /// A BcfType is valid only when it is non-null, its symbol is not an error type and it has
        /// no diagnostics (a null array counts as none).
        /// </summary>
        public static bool IsValid(this BcfType self) => self != null && self.TypeSymbol.IsValid() && (self.Diagnostics == null || self.Diagnostics.Length == 0);

        internal static bool IsValid([NotNullWhen(true)] this ITypeSymbol self) => self != null && self.Kind != SymbolKind.ErrorType;

        internal static bool IsInValid([NotNullWhen(false)] this ITypeSymbol self) => !IsValid(self);

        [ContractAnnotation("self:null=>true")]
        public static bool IsInValid([NotNullWhen(false)] this BcfType self) => !IsValid(self);

        // http://stackoverflow.com/a/2334254/3600321
        // https://github.com/dotnet/roslyn/blob/448729abbd01973658cb5a2b6a7f16874095e6d7/src/Compilers/CSharp/Portable/Symbols/NamedTypeSymbol.cs#L578
        // https://github.com/dotnet/roslyn/blob/448729abbd01973658cb5a2b6a7f16874095e6d7/src/Compilers/CSharp/Portable/Binder/Semantics/Conversions/ConversionsBase.cs#L963
        [DebuggerHidden]
        internal static bool IsOrInherits([NotNull] this ITypeSymbol type, [NotNull] ITypeSymbol baseType)
        {
            // Walks up the base type chain. At each level the type matches either directly or
            // through its generic definition, so a constructed type matches its open definition.
            while (type != null)
            {
                if (type.Equals(baseType))
                {
                    return true;
                }
                var tAsNamedType = type as INamedTypeSymbol;
                if (tAsNamedType != null && tAsNamedType.ConstructedFrom.Equals(baseType))
                {
                    return true;
                }

                type = type.BaseType;
                // When the chain runs out on a constructed generic type, the walk resumes at its
                // definition. The definition is its own ConstructedFrom, so this happens at most
                // once per step and the loop ends.
                if (type == null && tAsNamedType != null && tAsNamedType.Arity != 0 && tAsNamedType != tAsNamedType.ConstructedFrom)
                {
                    type = tAsNamedType.ConstructedFrom;
                }
            }
            return false;
        }

        // https://github.com/dotnet/roslyn/blob/448729abbd01973658cb5a2b6a7f16874095e6d7/src/Compilers/CSharp/Portable/Symbols/TypeSymbol.cs#L209
        [DebuggerHidden]
        internal static bool IsOrInheritsOrImplements([NotNull] this ITypeSymbol type, [NotNull] ITypeSymbol baseType)
        {
            // An unbound generic type is swapped for its definition before any comparison.
            if (((type as INamedTypeSymbol)?.IsUnboundGenericType).GetValueOrDefault())
            {
                type = type.OriginalDefinition;
            }
            // An interface is looked up only among the interfaces the type implements; other types
            // go through the base chain.
            if (baseType.TypeKind is TypeKind.Interface)
            {
                return type.AllInterfaces.Any(i => i.Equals(baseType));
            }
            return type.IsOrInherits(baseType);
        }

        // https://github.com/dotnet/roslyn/blob/448729abbd01973658cb5a2b6a7f16874095e6d7/src/Compilers/CSharp/Portable/Symbols/TypeSymbol.cs#L216
        [DebuggerHidden]
        internal static bool Implements([NotNull] this ITypeSymbol type, [NotNull] INamedTypeSymbol interfaceSymbol)
        {
            // https://github.com/dotnet/roslyn/blob/526ccde905f4856865e123ddca01a649c3db074f/src/Compilers/CSharp/Portable/Symbols/TypeSymbol.cs#L191
            if (type.Equals(interfaceSymbol) || type.OriginalDefinition.Equals(interfaceSymbol))
            {
                // The type itself counts, whether it is the interface or a construction of it.
                return true;
            }

            // Comparing OriginalDefinition too means passing a generic definition matches any
            // construction of it.
            foreach (var i in type.AllInterfaces)
            {
                if (i.Equals(interfaceSymbol) || i.OriginalDefinition.Equals(interfaceSymbol))
                {
                    return true;
                }
            }

            return false;
        }

        [DebuggerHidden]
        internal static IEnumerable<INamedTypeSymbol> GetImplementations(
            [NotNull] this ITypeSymbol type,
            [NotNull] INamedTypeSymbol genericInterfaceSymbol)
        {
            // Because this is an iterator, the exception surfaces when enumeration starts, not at
            // the call.
            if (!genericInterfaceSymbol.TypeParameters.Any())
            {
                throw new ArgumentException("not generic", nameof(genericInterfaceSymbol));
            }

            // The type itself is yielded first if it constructs the interface, then each
            // implemented construction. A type implementing both IEnumerable<int> and
            // IEnumerable<string> yields both.
            if (type is INamedTypeSymbol && ((INamedTypeSymbol)type).ConstructedFrom.Equals(genericInterfaceSymbol))
            {
                yield return (INamedTypeSymbol)type;
            }

            foreach (var i in type.AllInterfaces)
            {
                if (i.ConstructedFrom.Equals(genericInterfaceSymbol))
                {
                    yield return i;
                }
            }
        }

        public static void GetSpanFromSelection(
            this string text,
            ref int selectionStart,
            ref int selectionLength,
            bool itemIsStatic)
        {
            int id = selectionStart;
            int fst = selectionStart + selectionLength;
            // Scans left from the character before the start; id ends on the first character of
            // the word run.
            for (int i = selectionStart - 1; i >= 0; i--)
            {
                if (!text[i].IsLetterOrDigitOrDot(itemIsStatic))
                {
                    break;
                }

                id = i;
            }

            // The bound runs to text.Length inclusive, so reaching the end stops the scan with fst
            // at text.Length. Example: in "a.bc d" with a caret at 3, itemIsStatic true gives
            // start 0 and length 4 ("a.bc"). With it false, the scan stops at the dot, giving
            // start 2 and length 2 ("bc").
            for (int i = selectionStart + selectionLength; i <= text.Length; i++)
            {
                fst = i;
                if (i == text.Length || !text[i].IsLetterOrDigitOrDot(itemIsStatic))
                {
                    break;
                }
            }

            selectionStart = id;
            selectionLength = fst - id;
        }

        /// <summary>
        /// Null or error types yield nothing. Otherwise walks from the type up through its base
        /// types.
        /// </summary>
        internal static IEnumerable<ISymbol> GetNonPrivateMembers(this ITypeSymbol self)
        {
            if (self.IsInValid())
            {
                yield break;
            }
            var shadowed = new HashSet<string>();
            var nts = self;
            while (nts != null)
            {
                foreach (var m in nts.GetMembers().Where(m => m.CanBeReferencedByName))
                {
                    // The first member seen with a name hides every base member of that name,
                    // overloads included. This holds even when that first member is private and
                    // therefore not yielded.
                    if (shadowed.Add(m.Name))
                    {
                        // Excludes private members and any accessibility that sorts below Private.
                        if (m.DeclaredAccessibility > Accessibility.Private)
                        {
                            yield return m;
                        }
                    }
                }
                nts = nts.BaseType;
            }
        }

        /// <summary>
        /// A null array or action makes this a no-op.
        /// </summary>
        internal static void ForEach<TElement>(this TElement[] array, Action<TElement> action)
        {
            if (array == null || action == null)
            {
                return;
            }

            foreach (var element in array)
            {
                action(element);
            }
        }

        /// <summary>
        /// The action also receives the element's zero-based index.
        /// </summary>
        public static void ForEach<TElement>(this TElement[] array, Action<TElement, int> action)
        {
            if (array == null || action == null)
            {
                return;
            }

            var i = 0;
            foreach (var element in array)
            {
                action(element, i);
                i++;
            }
        }

        public static string ToCsCodeWithFallback(this BcfType type)
        {
            // "??" stands in when the type is null or yields no code.
            return type?.ToCsCode() ?? "??";
        }

        /// <summary>
        /// Maps the chosen sentinel to null. Example: ToNullable(false, false) gives null, while
        /// ToNullable(true, false) gives true.
        /// </summary>
        public static bool? ToNullable(this bool value, bool nullValue)
        {
            if (value != nullValue)
            {
                return value;
            }

            return null;
        }
    }
}
