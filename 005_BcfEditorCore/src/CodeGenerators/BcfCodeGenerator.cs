/*
 * Turns a loaded project data set into generated C# source text. The constructor keeps the data
 * set and its first data-set row. The six Generate methods each wrap this object in a dedicated
 * generator and return that generator's TransformText result. The remaining public methods are
 * string builders. They derive class, property, variable and namespace names, XML documentation
 * fragments, nullability attributes and call expressions from table, column, relation, rule and
 * parameter rows. The option-class names and documentation cref namespaces read the data-set row
 * stored at construction, not the row reached from the argument.
 */
using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using BcfEditor.Core.Models;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;
using Microsoft.CodeAnalysis;
using JetBrains.Annotations;
using Microsoft.CodeAnalysis.CSharp;

namespace BcfEditor.Core.CodeGenerators {
    internal class BcfCodeGenerator {

        /// <summary>
        /// Only the first row of the data set's DataSetTable is kept. Every option-class name and
        /// every cref namespace built below comes from that row.
        /// </summary>
        public BcfCodeGenerator(ProjectDataSet dataSet) {
            DataSet = dataSet;
            DataSetRow = dataSet.DataSetTable[0];
        }

        [CanBeNull]
        public ProjectDataSet DataSet { get; }
        [CanBeNull]
        public DataSetRow DataSetRow { get; }

        #region Generators

        /// <summary>
        /// Each call builds a new generator around this instance, so the text reflects the model at
        /// the time of the call; nothing is cached between calls.
        /// </summary>
        public string GenerateDataSet() => new DataSetGenerator(this).TransformText();
        public string GeneratePoco() => new PocoGenerator(this).TransformText();
        public string GenerateFormsViewManager() => new FormsViewManagerGenerator(this).TransformText();
        public string GenerateWpfViewManager() => new WpfViewManagerGenerator(this).TransformText();
        public string GenerateDataSetSetup() => new DataSetSetupGenerator(this).TransformText();
        public string GenerateOptionSets() => new OptionSetGenerator(this).TransformText();
        #endregion

        #region General

        /// <summary>
        /// Needs a non-null string of at least one character, because Substring(0, 1) throws on an
        /// empty string. Only the first character changes, e.g. "orderLine" becomes "OrderLine".
        /// </summary>
        public string UpperFirstLetter(string s) => s.Substring(0, 1).ToUpper() + s.Substring(1);
        public string LowerFirstLetter(string s) => s.Substring(0, 1).ToLower() + s.Substring(1);

        public string GetTablePropertyName([NotNull] TableRow table) => table.ObjectModelCollectionPropertyName;
        /// <summary>
        /// Example: a table named "OrderLine" gives "orderLineTable". GetColumnVariableName builds
        /// on this name.
        /// </summary>
        public string GetTableVariableName([NotNull]TableRow table) => LowerFirstLetter(table.Name) + "Table";
        /// <summary>
        /// Each keyword text ends with a space so it can sit directly before the next token. Any
        /// value outside the five listed members throws.
        /// </summary>
        public string GetModifierCsCode(Modifier modifier) {
            switch(modifier) {
                case Modifier.Public: return "public ";
                case Modifier.Internal: return "internal ";
                case Modifier.Protected: return "protected ";
                case Modifier.ProtectedInternal: return "protected internal ";
                case Modifier.Private: return "private ";
                default: throw new ArgumentOutOfRangeException(nameof(modifier));
            }
        }

        /// <summary>
        /// The configured base class, or the default generic table type, has everything from its
        /// first '&lt;' to its last '&gt;' replaced, because the pattern is greedy. Example:
        /// "...BcfTable&lt;&gt;" for a table whose item class is OrderRow, in a data set named
        /// Sales, becomes "...BcfTable&lt;OrderRow, SalesTableOptions&gt;". A base type without
        /// angle brackets is returned unchanged.
        /// </summary>
        public string GetTableBaseClassName(TableRow table) {
            var baseType = table.DataSetRow.TableBaseClassCsCode;
            if(string.IsNullOrWhiteSpace(baseType)) baseType = "MelbeBex.BusinessModel.BcfTable<>";
            var r = Regex.Replace(baseType, "<.*>", $"<{table.ObjectModelItemClassName}, {GetTableOptionClassName()}>");
            return r;
        }

        /// <summary>
        /// Tables with AddTable false get no class of their own, so the shared base table type name
        /// is returned instead of a collection class name.
        /// </summary>
        public string GetTableClassName(TableRow table) { 
            if(!table.AddTable) return "MelbeBex.BusinessModel.BcfTable";
            return $"{table.ObjectModelCollectionClassName}";
        }
        /// <summary>
        /// Same fallback as GetTableClassName, but the generated class is qualified with the
        /// table's data-set namespace.
        /// </summary>
        public string GetFullTableClassName(TableRow table) {
            if(!table.AddTable) return "MelbeBex.BusinessModel.BcfTable";
            return $"{table.DataSetRow.DataSetNamespace}.{table.ObjectModelCollectionClassName}";
        }

        /// <summary>
        /// Wraps the table name in double quotes for use as a string-literal key; the name itself
        /// is not escaped.
        /// </summary>
        public string GetTableIndex(TableRow table) => $"\"{table.Name}\"";

        #endregion General

        #region Table Code Generation 

        /// <summary>
        /// Rows of tables with AddTable false fall back to the shared base row type, as tables do
        /// in GetTableClassName.
        /// </summary>
        public string GetRowClassName(TableRow table) {
            if(!table.AddTable) return "MelbeBex.BusinessModel.BcfRow";
            return $"{table.ObjectModelItemClassName}";
        }
        public string GetFullRowClassName(TableRow table) {
            if(!table.AddTable) return "MelbeBex.BusinessModel.BcfRow";
            return $"{table.DataSetRow.DataSetNamespace}.{GetRowClassName(table)}";
        }

        #endregion Table Code Generation 


        public string GetChildRowsGetterName(RelationRow relation) => relation.GetChildRowsMethodName;
        public string GetChildRowsAddName(RelationRow relation) => relation.AddChildRowsMethodName;

        public string GetParentRowPropertyName(RelationRow relation) => relation.ParentRowPropertyName;
        public string GetParentRowViewPropertyName(RelationRow relation) => relation.ParentRowViewPropertyName;


        public string GetDataSetClassName(DataSetRow dataSet) => dataSet.DataSetClassName;
        public string GetDataSetSetupClassName(DataSetRow dataSet) => dataSet.DataSetSetupClassName;
        public string GetFullDataSetSetupClassName(DataSetRow dataSet) => $"{dataSet.DataSetSetupNamespace}.{dataSet.DataSetSetupClassName}";
        public string GetFullDataSetClassName(DataSetRow dataSet) => $"{dataSet.DataSetNamespace}.{GetDataSetClassName(dataSet)}";

        public string GetColumnPropertyTypeCsCode(ColumnRow column) => column.PropertyTypeCsCode;
        public string GetColumnPocoTypeCsCode(ColumnRow column) => column.PropertyTypeCsCode;
        public string GetColumnPocoPropertyName(ColumnRow column) => UpperFirstLetter(column.Name);
        /// <summary>
        /// Example: table "Order" and column "total" give "orderTableTotalColumn".
        /// </summary>
        public string GetColumnVariableName(ColumnRow column) => GetTableVariableName(column.TableRow) + UpperFirstLetter(column.Name) + "Column";
        public string GetColumnPropertyName(ColumnRow column) => column.ColumnPropertyName;
        /// <summary>
        /// Closes the column type over the column's property type and the column option class, e.g.
        /// BcfColumn&lt;int, SalesColumnOptions&gt; for a data set named Sales.
        /// </summary>
        public string GetColumnType(ColumnRow column) => $"BcfColumn<{column.PropertyTypeCsCode}, {GetColumnOptionClassName()}>";


        public string GetViewPropertyName(TableRow table) => table.ViewModelCollectionPropertyName;
        public string GetViewClassName(TableRow table) => table.ViewModelCollectionClassName;
        public string GetViewIndex(TableRow table) => $"\"{table.Name}\"";
        public string GetRowViewClassName(TableRow table) => $"{table.ViewModelItemClassName}";

        public string GetViewManagerClassName(DataSetRow dataSet) => dataSet.ViewManagerClassName;
        public string GetRowGetterName(TableRow table) => "Get" + GetRowClassName(table);

        public string GetRelationPropertyName(RelationRow relation) => relation.RelationPropertyName;
        
        /// <summary>
        /// A configured base class name ending in '&gt;' counts as generic, and its whole type
        /// argument list is replaced by the row view class name. For example, "TableView&lt;T&gt;"
        /// becomes "TableView&lt;OrderRowView&gt;". Other names are used as they stand.
        /// </summary>
        public string GetFormsTableViewBaseType([NotNull] TableRow table) {
            var dataSetRow = table!.DataSetRow;
            var r = dataSetRow.FormsTableViewBaseClassName.EndsWith(">") ?
                    Regex.Replace(dataSetRow.FormsTableViewBaseClassName, "<.*>", "<" + GetRowViewClassName(table) + ">") :
                    dataSetRow.FormsTableViewBaseClassName;
            return r;
        }
        /// <summary>
        /// Uses the same '&gt;' test as GetFormsTableViewBaseType. A generic table view base
        /// returns the table's own row view class; otherwise the configured row view base class is
        /// the return type.
        /// </summary>
        public string GetFormsTableViewCreateRowViewReturnType([NotNull] TableRow table) { 
            var dataSetRow = table!.DataSetRow;
            var r = dataSetRow.FormsTableViewBaseClassName.EndsWith(">") ?
                    GetRowViewClassName(table):
                    dataSetRow.FormsRowViewBaseClassName;
            return r;
        }

        /// <summary>
        /// WPF counterpart of GetFormsTableViewBaseType, reading the WPF base class name from the
        /// table's data-set row.
        /// </summary>
        public string GetWpfTableViewBaseType([NotNull]TableRow table) {
            var dataSetRow = table!.DataSetRow;
            var r = dataSetRow.WpfTableViewBaseClassName.EndsWith(">") ?
                Regex.Replace(dataSetRow.WpfTableViewBaseClassName, "<.*>", "<" + GetRowViewClassName(table) + ">") :
                dataSetRow.WpfTableViewBaseClassName;
            return r;
        }
        /// <summary>
        /// WPF counterpart of GetFormsTableViewCreateRowViewReturnType, with the same '&gt;' test
        /// on the WPF table view base name.
        /// </summary>
        public string GetWpfTableViewCreateRowViewReturnType([NotNull] TableRow table) { 
            var dataSetRow = table!.DataSetRow;
            var r = dataSetRow.WpfTableViewBaseClassName.EndsWith(">") ?
                    GetRowViewClassName(table):
                    dataSetRow.WpfRowViewBaseClassName;
            return r;
        }
        #region Comment code generation

        /// <summary>
        /// Produces a verbatim C# string literal, where doubling each quote is the required escape,
        /// e.g. a"b becomes @"a""b".
        /// </summary>
        private static string EscapeCsString(string value) => "@\"" + value.Replace("\"", "\"\"") + "\"";

        public string Quote(string text) => "\"" + text + "\"";

        /// <summary>
        /// Gives three-way text for optional flags: null yields an empty string rather than "no".
        /// </summary>
        public string YesNo(bool? value) {
            if(!value.HasValue) return "";
            return value.Value ? "yes" : "no";
        }

        /// <summary>
        /// A null or empty configured base class falls back to the default data-set base type.
        /// Whitespace-only text is kept as configured, since the test here is IsNullOrEmpty.
        /// </summary>
        public string GetDataSetBaseClassName(DataSetRow dataSet) => string.IsNullOrEmpty(dataSet.DataSetBaseClassCsCode) ? "MelbeBex.BusinessModel.BcfDataSet" : dataSet.DataSetBaseClassCsCode;
        public string GetRowBaseClassName(TableRow table) {
            var dataSetRow = table!.DataSetRow;
            return string.IsNullOrEmpty(dataSetRow.RowBaseClassCsCode) ? "MelbeBex.BusinessModel.BcfRow" : dataSetRow.RowBaseClassCsCode;
        }
        
        /// <summary>
        /// Builds a documentation comment ID from the Roslyn type symbol, in the prefixed form that
        /// cref attributes accept.
        /// </summary>
        public string GetTypeDocumentationReference(BcfType type) => DocumentationCommentId.CreateReferenceId(type.TypeSymbol);
        /// <summary>
        /// A table with its own class becomes a cref to the generated collection class in the
        /// stored row's namespace. A table without one is shown as its quoted name.
        /// </summary>
        public string GetTableDocumentationReference([NotNull]TableRow table) => table.AddTable ? 
                $@"<see cref=""T:{DataSetRow.DataSetNamespace}.{table.ObjectModelCollectionClassName}"">{table.Name}</see>" : Quote(table.Name);
        /// <summary>
        /// For a table without its own class the result is plain text, e.g. "Order" "Total".
        /// Otherwise it is a property cref on the generated table class. That cref is prefixed with
        /// the table reference and a dot unless omitTableReference is set.
        /// </summary>
        public string GetColumnDocumentationReference([NotNull]ColumnRow column, bool omitTableReference = false) {
            var tableRef = GetTableDocumentationReference(column.TableRow);
            if(!column.TableRow.AddTable) return tableRef + $" \"{column.Name}\"";
            var r = $@"<see cref=""P:{DataSetRow.DataSetNamespace}.{GetTableClassName(column.TableRow)}.{GetColumnPropertyName(column)}"">{column.Name}</see>";
            return omitTableReference ? r : tableRef + "." + r;
        }
        public string HtmlEncode(string text) => WebUtility.HtmlEncode(text);
        /// <summary>
        /// The cref targets the relation property on the generated data-set class of the stored
        /// data-set row.
        /// </summary>
        public string GetRelationDocumentationReference([NotNull]RelationRow relationRow) => $@"<see cref=""P:{DataSetRow.DataSetNamespace}.{GetDataSetClassName(DataSetRow)}.{GetRelationPropertyName(relationRow)}"">{relationRow.Name}</see>";
        /// <summary>
        /// Rows of tables without their own class are referred to by the plain word "row".
        /// </summary>
        public string GetRowDocumentationReference([NotNull] TableRow table) => table.AddTable ? $@"<see cref=""T:{DataSetRow.DataSetNamespace}.{GetRowClassName(table)}""/>" : "row";
        /// <summary>
        /// A non-blank Summary is returned verbatim, so it must already be valid XML documentation
        /// content. A blank one gets a generic paragraph naming the table.
        /// </summary>
        public string GetTableClassSummaryComment([NotNull]TableRow tableRow) {
            if(string.IsNullOrWhiteSpace(tableRow.Summary))
                return $"<para>Represents the \"{tableRow.Name}\"-table.</para>";
            return tableRow.Summary;
        }
        
        /// <summary>
        /// Same rule as GetTableClassSummaryComment, with "-row" in the generated paragraph instead
        /// of "-table".
        /// </summary>
        public string GetRowClassSummaryComment([NotNull]TableRow tableRow)
        {
            if(string.IsNullOrWhiteSpace(tableRow.Summary)) return $"<para>Represents the \"{tableRow.Name}\"-row.</para>";
            return tableRow.Summary;
            
        }

        #endregion Comment code generation

        /// <summary>
        /// Builds, in order: the table reference, '#' and the position, the HTML-encoded
        /// AltFunction inside code tags, then "[Tagging: ...]". The tagging list holds the column
        /// references of parameters that tag cells and have a source column, joined by "; ". With
        /// no such parameters the result ends in "[Tagging: ]".
        /// </summary>
        public string GetValidatorDocumentationReference([NotNull]RuleRow validator, bool omitTableRef = false) 
            => (omitTableRef ? "" : $"{GetTableDocumentationReference(validator.TableRow)} #{validator.Position} ")
                + $@"<code>{HtmlEncode(validator.AltFunction)}</code> [Tagging: " + string.Join("; ", validator
                    .RuleParameterRows.Where(p => p.TagCells && p.SourceColumnRow!=null).Select(p => GetColumnDocumentationReference(p.SourceColumnRow)))! 
                + "]";

        #region Xml generation

        /// <summary>
        /// Returns an empty string for a null or empty summary, so callers can insert the result
        /// unconditionally. Otherwise it emits a description element on its own doc-comment lines,
        /// with four spaces per XML level. Example with xmlIndent 1 and lineIndent 4: the tags
        /// follow "    /// " plus four spaces and the summary lines get eight. The text ends on a
        /// fresh "    /// " line with no extra indent, so the caller can close the enclosing
        /// element there.
        /// </summary>
        public string Description(string summary, int xmlIndent, int lineIndent = 4) {
            if(string.IsNullOrEmpty(summary))
                return "";
            var indent = new string(' ', lineIndent);
            return $"\r\n{indent}/// {new string(' ', xmlIndent * 4)}<description>{HandleLineFeed(summary, xmlIndent + 1, lineIndent)}\r\n{indent}/// {new string(' ', xmlIndent * 4)}</description>\r\n{indent}/// {new string(' ', (xmlIndent - 1) * 4)}";
        }
        /// <summary>
        /// Carriage returns are dropped and each line feed starts a new "///" line. The same prefix
        /// also goes before the first line, so every text line begins on its own indented comment
        /// line. Example: "a\r\nb" with xmlIndent 2 and lineIndent 4 gives two lines, each "    ///
        /// " plus eight spaces plus the text.
        /// </summary>
        public string HandleLineFeed(string? text, int xmlIndent, int lineIndent = 4) {
            if(text == null)
                return string.Empty;

            var prefix = "\r\n" + new string(' ', lineIndent) + "/// " + new string(' ', xmlIndent * 4);
            var r = text.Replace("\r", string.Empty).Replace("\n", prefix);
            return prefix + r;
        }

        #endregion Xml generation


        /// <summary>
        /// Qualifies the view class name with the Forms view-manager namespace of the table's own
        /// data-set row.
        /// </summary>
        [CanBeNull]
        public string GetFullFormsTableViewModel([NotNull]TableRow table) => $"{table.DataSetRow.FormsViewManagerNamespace}.{GetViewClassName(table)}";
        [CanBeNull]
        public string GetFullFormsRowViewModel([NotNull]TableRow table) => $"{table.DataSetRow.FormsViewManagerNamespace}.{GetRowViewClassName(table)}";

        /// <summary>
        /// WPF counterparts of the two Forms names above, using the WPF view-manager namespace.
        /// </summary>
        public string GetFullWpfTableViewModel([NotNull]TableRow table) => $"{table.DataSetRow.WpfViewManagerNamespace}.{GetViewClassName(table)}";
        public string GetFullWpfRowViewModel([NotNull]TableRow table) => $"{table.DataSetRow.WpfViewManagerNamespace}.{GetRowViewClassName(table)}";

        #region Undo code generation

        /// <summary>
        /// Undo state classes live in the data-set setup namespace. For example, table "Order"
        /// gives the class name "OrderRowDataState".
        /// </summary>
        public string GetRowUndoPocoClassFullName([NotNull]TableRow table) => $"{GetUndoNamespace(table.DataSetRow)}.{GetRowUndoPocoClassName(table)}";
        public string GetRowUndoPocoClassName([NotNull]TableRow table) => $"{table.Name}RowDataState";
        public string GetUndoNamespace([NotNull]DataSetRow dataSet) => dataSet.DataSetSetupNamespace;


        #endregion Undo code generation

        #region Poco code generation
        /// <summary>
        /// Prefixes the interface name from GetTablePocoTypeName with the data set's PocoNamespace.
        /// </summary>
        public string GetTablePocoTypeCsCode([NotNull]TableRow table) => $"{table.DataSetRow.PocoNamespace}.{GetTablePocoTypeName(table)}";
        /// <summary>
        /// Builds "I", the capitalized table name and the DtoNameSuffix, e.g. "IOrderDto" when the
        /// suffix is "Dto". The variable name below lower-cases the first letter and drops the "I".
        /// </summary>
        public string GetTablePocoTypeName([NotNull]TableRow table) => $"I{UpperFirstLetter(table.Name)}{table.DataSetRow.DtoNameSuffix}";
        public string GetTablePocoPropertyName([NotNull]TableRow table) => UpperFirstLetter(table.Name);
        public string GetTablePocoVarName([NotNull]TableRow table) => LowerFirstLetter(table.Name) + table.DataSetRow.DtoNameSuffix;
        #endregion Poco code generation

        /// <summary>
        /// Returns attribute text with a trailing space, or an empty string. Invalid symbols and
        /// value types get nothing. For reference types it picks NotNull or CanBeNull from
        /// canBeNull. It emits the attribute only when the project resolves that attribute type by
        /// full name and the type is public.
        /// </summary>
        public string NullableAttribute(BcfProject ctx, ITypeSymbol ts, bool canBeNull) {
            if(ts.IsInValid()) return "";
            if(ts.IsValueType) return "";
            if(!canBeNull) {
                var notNullType = ctx.CompileOpenGenericType(typeof(NotNullAttribute).FullName);
                if(notNullType.IsValid() && notNullType.TypeSymbol!.DeclaredAccessibility == Accessibility.Public)
                    return $"[{ctx.WriteAttribute<NotNullAttribute>()}] ";
                return string.Empty;
            }
            var canBeNullType = ctx.CompileOpenGenericType(typeof(CanBeNullAttribute).FullName);
            if(canBeNullType.IsValid() && canBeNullType.TypeSymbol!.DeclaredAccessibility == Accessibility.Public)
                return $"[{ctx.WriteAttribute<CanBeNullAttribute>()}] ";
            return string.Empty;
        }

        /// <summary>
        /// Example: column "Total" of table "Order" gives "OrderTableTotalFunction";
        /// GetStaticFunction2Name appends "Bcf".
        /// </summary>
        public string GetStaticFunction1Name(ColumnRow column) => $"{column.TableName}Table{column.Name}Function";
        /// <summary>
        /// Builds the call to the Bcf-suffixed function with parameters in Position order. With no
        /// parameters it is just "Name()" on the same line. Otherwise the call starts on a new line
        /// indented 12 spaces. With two or more arguments, each argument gets its own line indented
        /// 16 spaces, joined by commas.
        /// </summary>
        public string GetStaticFunction3Code(ColumnRow column) {
            if(!column.ParameterRows.Any())return $"{GetStaticFunction2Name(column)}()";
            // CoreContext must be set here; the null-forgiving operator only silences the
            // compiler.
            var parameters = column.ParameterRows.OrderBy(p => p.Position).Select(p => GetParameterCode(p, column.TableRow.DataSetRow.CoreContext!)).ToArray();
            var multipleparameters = parameters.Length > 1 ? Environment.NewLine + new string(' ', 16) : "";
            return Environment.NewLine + new string(' ', 12) + $"{GetStaticFunction2Name(column)}({multipleparameters}{string.Join("," + Environment.NewLine + new string(' ', 16), parameters)})";
        }

        

        /// <summary>
        /// Emits a return statement that forwards each positional argument to the Bcf-suffixed
        /// function in Position order. Each argument is cast by GetParameterCast.
        /// </summary>
        public string GetStaticFunction1Code(ColumnRow column) {
            var args = column.ParameterRows.OrderBy(p => p.Position).Select(p => GetParameterCast(p, column.TableRow.DataSetRow.CoreContext!));
            return $"return {GetStaticFunction2Name(column)}({string.Join(", ", args)});";
        }
        public string GetStaticFunction2Name(ColumnRow column) => $"{GetStaticFunction1Name(column)}Bcf";
        /// <summary>
        /// Declares one "Type name" pair per parameter in Position order. An empty parameter list
        /// yields an empty string.
        /// </summary>
        public string GetStaticFunction2ArgumentList(ColumnRow column) {
            var args = column.ParameterRows.OrderBy(p => p.Position).Select(p => $"{p.ParameterTypeCode} {p.Name}");
            return string.Join(", ", args);
        }

        /// <summary>
        /// Rules are named by table and IndexName rather than by column, e.g. "OrderTableMaxRule",
        /// and "OrderTableMaxRuleBcf" for the second name.
        /// </summary>
        public string GetStaticRule1Name(RuleRow rule) => $"{rule.TableName}Table{rule.IndexName}Rule";
        public string GetStaticRule2Name(RuleRow rule) => $"{GetStaticRule1Name(rule)}Bcf";
        /// <summary>
        /// Mirrors GetStaticFunction1Code, using the rule's parameter rows.
        /// </summary>
        public string GetStaticRule1Code(RuleRow rule) {
            var args = rule.RuleParameterRows.OrderBy(p => p.Position).Select(p => GetParameterCast(p, rule.TableRow.DataSetRow.CoreContext!));
            return $"return {GetStaticRule2Name(rule)}({string.Join(", ", args)});";
        }

        /// <summary>
        /// Same layout as GetStaticFunction3Code: no arguments stays on one line, and two or more
        /// arguments each get a 16-space line.
        /// </summary>
        public string GetStaticRule3Code(RuleRow rule) {
            if(!rule.RuleParameterRows.Any()) return $"{GetStaticRule2Name(rule)}()";
            var parameters = rule.RuleParameterRows.OrderBy(p => p.Position).Select(p => GetParameterCode(p, rule.TableRow.DataSetRow.CoreContext!)).ToArray();
            var multipleparameters = parameters.Length > 1 ? Environment.NewLine + new string(' ', 16) : "";
            return Environment.NewLine + new string(' ', 12) + $"{GetStaticRule2Name(rule)}({multipleparameters}{string.Join("," + Environment.NewLine + new string(' ', 16), parameters)})";
        }
        public string GetStaticRule2ArgumentList(RuleRow rule) {
            var args = rule.RuleParameterRows.OrderBy(p => p.Position).Select(p => $"{p.ParameterTypeCode} {p.Name}");
            return string.Join(", ", args);
        }

        /// <summary>
        /// Chooses the argument expression for one parameter position. Concatenated values are
        /// flattened. A generic enumerable type is cast to an array of element arrays and flattened
        /// with Enumerable.SelectMany; other types go through the array helper's Concat. Plain
        /// values are cast directly. With InitWithFallback, a null argument is replaced by default
        /// of the parameter type before the cast.
        /// </summary>
        public string GetParameterCast(IParameterRow parameterRow, BcfProject ctx) {
            string r;
            if(parameterRow.ConcatValue) {
                if(parameterRow.ParameterType.IsEnumerableGeneric()) {
                    r = $"{ctx.Write("System.Linq.Enumerable")}.SelectMany(({parameterRow.ParameterType.GetElementType().ToCsCodeWithFallback()}[][]) args[{parameterRow.Position}], arg => arg)";
                } else {
                    r = $"{ctx.Write("MelbeBex.BusinessModel.BcfArrayHelper")}.Concat(({parameterRow.ParameterType.ToCsCodeWithFallback()})bcfArgs[{parameterRow.Position}])";
                }
            } else {
                r = parameterRow.InitWithFallback ? $"({parameterRow.ParameterType.ToCsCodeWithFallback()})(args[{parameterRow.Position}] ?? default({parameterRow.ParameterType.ToCsCodeWithFallback()}))"
                    : $"({parameterRow.ParameterType.ToCsCodeWithFallback()})args[{parameterRow.Position}]";
            }
            return r;
        }

        /// <summary>
        /// Casts the parameter object at its position to the type from
        /// ParameterRow.GetParameterType. A non-empty access path reads the value per row, as an
        /// enumerable, an array or a single value depending on AccessToMany and the parameter type.
        /// Without a path, function code still reads per row; otherwise the fixed Value is used.
        /// </summary>
        public string GetParameterCode(IParameterRow parameterRow, BcfProject ctx) {
            string value;
            var type = ParameterRow.GetParameterType(ctx, parameterRow);
            var @class = $"(({type.ToCsCode()})parameters[{parameterRow.Position}])";
            if(!string.IsNullOrEmpty(parameterRow.AccessPathString)) {
                if(parameterRow.AccessToMany) {
                    if(parameterRow.ParameterType.IsEnumerableGeneric())
                        value = $"{@class}.GetValueEnumerableUnchecked(row)";
                    else
                        value = $"{@class}.GetValueArrayUnchecked(row)";
                } else {
                    value = $"{@class}.GetValueUnchecked(row)";
                }
            } else {
                if(!string.IsNullOrWhiteSpace(parameterRow.FunctionCsCode)) {
                    value = $"{@class}.GetValueUnchecked(row)";
                } else {
                    value = $"{@class}.Value";
                }
            }
            // The fallback type is the first type argument of the parameter type's first type
            // argument, so both casts require a generic type nested at least two levels. For
            // example, X<Y<int>> appends "?? default(int)".
            return parameterRow.InitWithFallback ? value + $" ?? default({ctx.CompileOpenGenericType(((INamedTypeSymbol)((INamedTypeSymbol)type.TypeSymbol!).TypeArguments[0]).TypeArguments[0]).ToCsCode()})" : value;
        }

        #region UndoPoco generation
        
        /// <summary>
        /// Example for table "Order" whose row class is OrderRow:
        /// "CopyOrderRowDataToOrderRowDataState". Without its own class, the table name plus
        /// "RowData" is used instead.
        /// </summary>
        public string GetTableUndoMappingCopyToRowMethodName(TableRow table) => table.AddTable ? $"Copy{GetRowClassName(table)}DataTo{GetRowUndoPocoClassName(table)}" : $"Copy{table.Name}RowDataTo{GetRowUndoPocoClassName(table)}";
        public string GetTableUndoMappingCopyToStateObjectMethodName(TableRow table) => table.AddTable ? $"Copy{GetRowUndoPocoClassName(table)}To{GetRowClassName(table)}Data" : $"Copy{GetRowUndoPocoClassName(table)}To{table.Name}RowData";
        #endregion UndoPoco generation

        #region Option generation
        /// <summary>
        /// Every option class name is the stored data-set row's Name plus a fixed suffix, e.g.
        /// "SalesColumnOptions". The WithNamespace variants prefix that row's DataSetNamespace.
        /// </summary>
        public string GetColumnOptionClassName() { return $"{DataSetRow!.Name}ColumnOptions"; }
        public string GetColumnOptionClassNameWithNamespace() { return $"{DataSetRow!.DataSetNamespace}.{GetColumnOptionClassName()}"; }
        public string GetTableOptionClassName() { return $"{DataSetRow!.Name}TableOptions"; }
        public string GetTableOptionClassNameWithNamespace() { return $"{DataSetRow!.DataSetNamespace}.{GetTableOptionClassName()}"; }
        /// <summary>
        /// Closes the rule type over the rule option class, e.g. BcfRule&lt;SalesRuleOptions&gt;;
        /// GetRelationType does the same for relations.
        /// </summary>
        public string GetRuleType() { return $"BcfRule<{GetRuleOptionClassName()}>"; }
        public string GetRulePropertyName(RuleRow ruleRow) => ruleRow.RulePropertyName;

        public string GetRelationType() { return $"BcfRelation<{GetRelationOptionClassName()}>"; }

        public string GetRuleOptionClassName() { return $"{DataSetRow!.Name}RuleOptions"; }
        public string GetRuleOptionClassNameWithNamespace() { return $"{DataSetRow!.DataSetNamespace}.{GetRuleOptionClassName()}"; }
        public string GetRelationOptionClassName() { return $"{DataSetRow!.Name}RelationOptions"; }
        public string GetRelationOptionClassNameWithNamespace() { return $"{DataSetRow!.DataSetNamespace}.{GetRelationOptionClassName()}"; }

        #endregion
    }
}
