/*
 * Wraps a Roslyn symbol with the semantic model and text position it was found at, so a completion
 * list can show, filter and insert it. The display text is computed once and cached. Inserted code
 * is rendered relative to that position, so names come out as short as the model allows there.
 */
using BcfEditor.Core.Types;
using Microsoft.CodeAnalysis;

namespace BcfEditor.Core;

public class AutoCompleteListItem : IAutoCompleteListItem {

    internal ISymbol Symbol { get; }
    internal SemanticModel SemanticModel { get; }
    internal int Position { get; }

    internal AutoCompleteListItem(ISymbol symbol, SemanticModel semanticModel, int position) {
        Symbol = symbol;
        SemanticModel = semanticModel;
        Position = position;
    }

    /// <summary>
    /// Cache for ToString; it stays null until the first call.
    /// </summary>
    private string m_String;

    public override string ToString() {
        // Events, fields, parameters and properties show only their name; other symbols, such as
        // methods and types, use the display format.
        return m_String ?? (m_String = NameOnly(Symbol) 
                   ? Symbol.Name 
                   : Symbol.ToDisplayString(BcfType.AutoCompleteDisplayFormat));
    }

    public string ToCodeString(bool addParameters) {
        // Static and non-static symbols use separate formats, each with or without parameters,
        // which gives four format choices.
        if (Symbol.IsStatic) {
            return addParameters 
                ? Symbol.ToMinimalDisplayString(SemanticModel, Position, BcfType.AutoCompleteCodeFormat)
                : Symbol.ToMinimalDisplayString(SemanticModel, Position, BcfType.AutoCompleteCodeFormatNoParameters);
        }
        return addParameters 
            ? Symbol.ToMinimalDisplayString(SemanticModel, Position, BcfType.AutoCompleteCodeFormatNonStatic)
            : Symbol.ToMinimalDisplayString(SemanticModel, Position, BcfType.AutoCompleteCodeFormatNoParametersNonStatic);
    }

    public string ToFilterString() {
        return Symbol.Name;
    }

    /// <summary>
    /// Checks the runtime class name of the symbol object rather than its SymbolKind.
    /// </summary>
    public bool IsParameter => Symbol.GetType().Name == "SourceSimpleParameterSymbol";
    public bool IsStaticOrType => Symbol.IsStatic || Symbol is ITypeSymbol;

    private bool NameOnly(ISymbol symbol) {
        switch (symbol.Kind) {
            case SymbolKind.Event:
            case SymbolKind.Field:
            case SymbolKind.Parameter:
            case SymbolKind.Property:
                return true;
        }
        return false;
    }

}
