/*
 * Builds C# source text for option classes and for the constructor calls that create them.
 * CreateClassDefinition emits a partial class, wrapped in a namespace, whose constructor takes one
 * optional parameter per OptionProp and copies it into a property with the upper-case name. The
 * CreateCtorCall overloads emit an "Options = new X(...)," assignment for a column, table,
 * relation or rule, passing named arguments taken from that row's option rows. Type names are
 * resolved through CompileOpenGenericType on a project context, and the private AppendLine
 * extension handles indentation for all generated lines.
 */
using System.Linq;
using System.Text;
using BcfEditor.Core.Models;
using BcfEditor.Core.Types;
using JetBrains.Annotations;
using Microsoft.CodeAnalysis;

namespace BcfEditor.Core.CodeGenerators
{
    /// <summary>
    /// Holds an array of OptionProp entries as InnerList and adds nothing else.
    /// </summary>
    public class CustomOptions
    {
        internal OptionProp[] InnerList { get; set; }

        internal CustomOptions(OptionProp[] innerList)
        {
            this.InnerList = innerList;
        }
    }

    /// <summary>
    /// Gives names to the five tuple items: parameter name, property name, type symbol,
    /// default-value code and summary text.
    /// </summary>
    internal class OptionProp : System.Tuple<string, string, ITypeSymbol, string, string>
    {
        public OptionProp(string lowerName, string upperName, ITypeSymbol type, string defaultValueCode, string summary) : base(lowerName, upperName, type, defaultValueCode, summary)
        {
        }

        public string LowerName => this.Item1;
        public string UpperName => this.Item2;
        public ITypeSymbol Type => this.Item3;
        public string DefaultValueCode => this.Item4;
        public string Summary => this.Item5;
    }

    static public class OptionsGenerator
    {
        internal static string CreateClassDefinition(BcfProject context, string ns, string dataSetName, string classNameSuffix, OptionProp[] customProps, bool generateComments)
        {
            // A null array is treated as having no properties, which yields a parameterless
            // constructor with an empty body.
            if (customProps == null)
            {
                customProps = new OptionProp[0];
            }

            string className = dataSetName + classNameSuffix;
            var buff = new StringBuilder();

            buff.AppendLine(0, string.Format("namespace {0} {{", ns));
            buff.AppendLine(1, string.Format("public partial class {0} {{", className));

            if (generateComments)
            {
                buff.AppendLine(2, "/// <summary>");
                buff.AppendLine(2, "/// Creates a new instance");
                buff.AppendLine(2, "/// </summary>");

                foreach (var item in customProps)
                {
                    var type = context.CompileOpenGenericType(item.Type);
                    // When no default code is given, the parameter defaults to default of the
                    // compiled type, so every constructor parameter stays optional; an int
                    // property with blank code gets "default(int)".
                    var defaultValue = string.IsNullOrWhiteSpace(item.DefaultValueCode) ? string.Format("default({0})", type) : item.DefaultValueCode;
                    buff.AppendLine(2, string.Format("/// <param name=\"{0}\">{1} - Default: {2}</param>", item.LowerName, item.UpperName, defaultValue));
                }
            }

            buff.AppendLine(2, $"public {className}(");
            foreach (var item in customProps)
            {
                var type = context.CompileOpenGenericType(item.Type);


                var defaultValue = string.IsNullOrWhiteSpace(item.DefaultValueCode) ? string.Format("default({0})", type) : item.DefaultValueCode;
                // Each parameter line ends with a comma except the one for the last array element,
                // which keeps the parameter list valid C#.
                buff.AppendLine(3, string.Format("{0} {1} = {2}", type.ToCsCode(), item.LowerName, defaultValue) + (item == customProps[customProps.Length - 1] ? "" : ","));
            }
            // With no properties the constructor closes on this line as " { }" and the assignment
            // block below is skipped; otherwise the brace opened here is closed after the
            // assignments.
            buff.AppendLine(2, ")" + (customProps.Length == 0 ? " { }" : " {"));

            if (customProps.Length != 0)
            {
                foreach (var item in customProps)
                {
                    // Each lower-case parameter is copied into its upper-case property.
                    buff.AppendLine(3, string.Format("{0} = {1};", item.UpperName, item.LowerName));
                }

                buff.AppendLine(2, "}");
            }


            foreach (var item in customProps)
            {
                if (generateComments)
                {
                    buff.AppendLine(2, "/// <summary>");
                    // A null summary falls back to the property name.
                    buff.AppendLine(2, string.Format("/// {0}", item.Summary ?? item.UpperName));
                    buff.AppendLine(2, "/// </summary>");
                }
                // The private setter means these properties can only be set from the generated
                // class, here by its constructor.
                buff.AppendLine(2, string.Format("public {0} {1} {{ get; private set; }}", context.CompileOpenGenericType(item.Type), item.UpperName));
            }
            buff.AppendLine(1, "}");
            // The final namespace brace is written without a trailing newline.
            buff.Append("}");

            return buff.ToString();
        }

        /// <summary>
        /// Writes four spaces per indent level before the text and ends the line; indent 2 gives
        /// eight spaces.
        /// </summary>
        private static void AppendLine(this StringBuilder sb, int indent, [NotNull] string text)
        {
            sb.Append(new string(' ', indent * 4));
            sb.AppendLine(text);
        }

        /// <summary>
        /// Collects one named argument per column option row whose ValueCode is not blank, ordered
        /// by the option property's Position, and resolves the class name through the core context.
        /// </summary>
        internal static string CreateCtorCall(string className, ColumnRow column, int indent)
        {
            var values = new System.Collections.Generic.List<string>();
            var type = column.TableRow.DataSetRow.CoreContext.CompileOpenGenericType($"{className}");
            // A generic type keeps the name as passed in; any other type is replaced by the C#
            // code of the resolved type. The cast assumes the resolved symbol is a named type.
            className = ((INamedTypeSymbol)type.TypeSymbol).IsGenericType ? className : type.ToCsCode();

            foreach (var c in column.ColumnOptionRows.Where(o => !string.IsNullOrWhiteSpace(o.ValueCode)).OrderBy(o => o.ColumnOptionsPropertyRow.Position))
            {
                // Named arguments let any option without a value fall back to its constructor
                // default; a property with lower-case name maxLength and ValueCode 10 gives
                // "maxLength: 10".
                values.Add($"{c.ColumnOptionsPropertyRow.NameFirstLowerCase}: {c.ValueCode}");
            }

            if (values.Count == 0)
            {
                // With no valued options the whole call is one line, "Options = new X(),", with no
                // trailing newline.
                return $"{new string(' ', indent * 4)}Options = new {className}(),";
            }
            
            var buff = new StringBuilder();
            buff.AppendLine(indent, $"Options = new {className}(");
            foreach (var item in values)
            {
                // Every argument except the last is followed by a comma.
                buff.AppendLine(indent + 1, item + (item == values[values.Count - 1] ? "" : ","));
            }
            // The closing line ends in a comma, matching the single-line form, and likewise has no
            // trailing newline.
            buff.Append(new string(' ', indent * 4) + "),");

            return buff.ToString();
        }

        /// <summary>
        /// Same steps as the column overload, but reads the table's option rows and resolves the
        /// name through the data set context.
        /// </summary>
        internal static string CreateCtorCall(string className, TableRow table, int indent)
        {
            var values = new System.Collections.Generic.List<string>();
            var type = table.DataSetRow.DataSetContext.CompileOpenGenericType($"{className}");
            className = ((INamedTypeSymbol)type.TypeSymbol).IsGenericType ? className : type.ToCsCode();


            foreach (var c in table.TableOptionRows.Where(o => !string.IsNullOrWhiteSpace(o.ValueCode)).OrderBy(o => o.TableOptionsPropertyRow.Position))
            {
                values.Add($"{c.TableOptionsPropertyRow.NameFirstLowerCase}: {c.ValueCode}");
            }

            if (values.Count == 0)
            {
                return $"{new string(' ', indent * 4)}Options = new {className}(),";
            }

            var buff = new StringBuilder();
            buff.AppendLine(indent, $"Options = new {className}(");
            foreach (var item in values)
            {
                buff.AppendLine(indent + 1, item + (item == values[values.Count - 1] ? "" : ","));
            }
            buff.Append(new string(' ', indent * 4) + "),");

            return buff.ToString();
        }

        /// <summary>
        /// Same steps for a relation's option rows, resolved through the data set context.
        /// </summary>
        internal static string CreateCtorCall(string className, RelationRow relation, int indent)
        {
            var values = new System.Collections.Generic.List<string>();
            var type = relation.DataSetRow.DataSetContext.CompileOpenGenericType($"{className}");
            className = ((INamedTypeSymbol)type.TypeSymbol).IsGenericType ? className : type.ToCsCode();

            foreach (var c in relation.RelationOptionRows.Where(o => !string.IsNullOrWhiteSpace(o.ValueCode)).OrderBy(o => o.RelationOptionsPropertyRow.Position))
            {
                values.Add($"{c.RelationOptionsPropertyRow.NameFirstLowerCase}: {c.ValueCode}");
            }

            if (values.Count == 0)
            {
                return $"{new string(' ', indent * 4)}Options = new {className}(),";
            }

            var buff = new StringBuilder();
            buff.AppendLine(indent, $"Options = new {className}(");
            foreach (var item in values)
            {
                buff.AppendLine(indent + 1, item + (item == values[values.Count - 1] ? "" : ","));
            }
            buff.Append(new string(' ', indent * 4) + "),");

            return buff.ToString();
        }

        /// <summary>
        /// Same steps for a rule's option rows, resolved through the core context of the rule's
        /// table's data set.
        /// </summary>
        internal static string CreateCtorCall(string className, RuleRow rule, int indent)
        {
            var values = new System.Collections.Generic.List<string>();
            var type = rule.TableRow.DataSetRow.CoreContext.CompileOpenGenericType($"{className}");
            className = ((INamedTypeSymbol)type.TypeSymbol).IsGenericType ? className : type.ToCsCode();

            foreach (var c in rule.RuleOptionRows.Where(o => !string.IsNullOrWhiteSpace(o.ValueCode)).OrderBy(o => o.RuleOptionsPropertyRow.Position))
            {
                values.Add($"{c.RuleOptionsPropertyRow.NameFirstLowerCase}: {c.ValueCode}");
            }

            if (values.Count == 0)
            {
                return $"{new string(' ', indent * 4)}Options = new {className}(),";
            }

            var buff = new StringBuilder();
            buff.AppendLine(indent, $"Options = new {className}(");
            foreach (var item in values)
            {
                buff.AppendLine(indent + 1, item + (item == values[values.Count - 1] ? "" : ","));
            }
            buff.Append(new string(' ', indent * 4) + "),");

            return buff.ToString();
        }
    }
}
