/*
 * Renders a table's rows as a self-contained HTML page for inspection. ToPage writes embedded CSS
 * and a caption. It then writes a header of the fixed columns, the defined columns and the
 * relation columns, followed by one row per BcfRow up to a cap. RenderCell and GetCssStyleFromType
 * supply each value cell's markup and alignment class, and cells carrying faults get a hover
 * tooltip listing them. Names, values and fault texts are HTML-encoded.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Text;

namespace MelbeBex.BusinessModel.Internals
{
    [ExcludeFromCodeCoverage]
    internal static class HtmlTableRenderer
    {
        /// <summary>
        /// Matches the exact type, so a nullable type such as int? is not in the numeric set and
        /// gets the txt class.
        /// </summary>
        private static string GetCssStyleFromType(Type type)
        {
            if (type == typeof(Guid))
            {
                return " class=\"guid\"";
            }

            if (_numericTypes.Contains(type))
            {
                return " class=\"num\"";
            }

            return " class=\"txt\"";
        }

        public static string ToPage(IEnumerable<BcfRow> rows, BcfTable table, string caption)
        {
            // Rows beyond this cap are counted but not rendered.
            var maxRows = 1000;
            // rows is enumerated here and again by Take below, so the sequence must be
            // re-enumerable.
            var count = rows.Count();

            var sb = new StringBuilder("<!doctype html><html><head><style>");
            sb.AppendLine("table {border-collapse: collapse}");
            sb.AppendLine("caption {text-align: left; color: blue; font: bold 13px 'Microsoft Sans Serif', sans-serif}");
            sb.AppendLine("tr {background-color: #f0f8ff;}");
            sb.AppendLine("tr:nth-child(even) {background-color: #ffffff;}");
            sb.AppendLine("th {border:1px solid #CCC; text-align: center; color: blue; font: 12px 'Microsoft Sans Serif', sans-serif; white-space: nowrap; overflow: hidden; text-overflow: ellipsis; max-width: 300px; padding: 1px 3px; background-color: #FFF}");
            sb.AppendLine("td {border:1px solid #CCC; text-align: left; color: black; font: 12px 'Courier New', monospace; padding: 1px 3px;}");
            sb.AppendLine(".guid {text-align: center; white-space: nowrap}");
            sb.AppendLine(".num {text-align: right; white-space: nowrap}");
            sb.AppendLine(".txt {text-align: left; white-space: nowrap; overflow: hidden; text-overflow: ellipsis;max-width: 300px;}");
            sb.AppendLine(".hasTooltip {background-color: red; color: white} span {display: none;padding: 5px;}");
            sb.AppendLine(".hasTooltip:hover span {display: block;position: absolute;background-color: #EEF; color: black;border: 1px solid #CCC;margin: 5px; white-space: nowrap; overflow: hidden; text-overflow: ellipsis; max-width: 600px;}");

            sb.Append("</style></head><body><table>");
            // Example: caption Orders with 1500 rows gives "Orders - First 1000 of 1500 Rows".
            // With 20 rows the middle part is empty, giving "Orders -  20 Rows".
            sb.Append($"<caption>{WebUtility.HtmlEncode(caption) + " - " + (count > maxRows ? $"First {maxRows} of" : "") + $" {count} Rows"}</caption>");
            sb.Append("<tr>");
            sb.Append("<th>Index</th>");
            sb.Append("<th>Row ID</th>");
            sb.Append("<th>Row State</th>");
            // Header order must match the cell order written for each row below.
            foreach (var column in table.Columns.Defined)
            {
                sb.Append($"<th>{WebUtility.HtmlEncode(column.Name)}</th>");
            }

            foreach (var outgoing in table.ToParentRelations)
            {
                sb.Append($"<th>{WebUtility.HtmlEncode("Parent " + outgoing.Name)}</th>");
            }

            foreach (var outgoing in table.ToChildRelations)
            {
                sb.Append($"<th>{WebUtility.HtmlEncode("Child " + outgoing.Name)}</th>");
            }

            sb.Append("</tr>");

            var i = 0;
            foreach (var row in rows.Take(maxRows))
            {
                sb.Append("<tr>");
                // Zero-based position in the rendered list, not the row id.
                sb.Append("<td class=\"num\">" + i + "</td>");
                sb.Append("<td class=\"num\">" + row.RowId + "</td>");
                sb.Append("<td>" + row.RowState + "</td>");
                foreach (var column in table.Columns.Defined)
                {
                    var cell = row.Cells.GetUnchecked(column);
                    sb.Append("<td" + GetCssStyleFromType(column.DataType) + ">" + RenderCell(cell) + "</td>");
                }

                foreach (var relation in table.ToParentRelations)
                {
                    // Each parent relation shows only the parent row id.
                    sb.Append("<td class=\"num\">" + row.ParentRowCells.GetUnchecked(relation).ParentRowId + "</td>");
                }

                foreach (var relation in table.ToChildRelations)
                {
                    // Child row ids are joined with semicolons, for example "4; 9; 12".
                    sb.Append("<td class=\"txt\">" + WebUtility.HtmlEncode(string.Join("; ", row.ChildRowsCells.GetUnchecked(relation).AsList().Select(r => r.RowId.ToString()))) + "</td>");
                }
                sb.Append("</tr>");
                i++;
            }

            sb.Append("</table></body></html>");
            return sb.ToString();
        }

        private static string RenderCell(BcfCell cell)
        {
            var f = cell.Faults;
            var v = cell.GetValueObject()?.ToString();

            // Without faults the cell holds only the encoded value, and a null value gives an
            // empty cell.
            if (!f.Any())
            {
                return WebUtility.HtmlEncode(v);
            }

            var faultsString = string.Join("<br/>", f.Select(f1 => WebUtility.HtmlEncode(f1.ToString())));
            // A blank value becomes a non-breaking space so the red box still has something to
            // hover over. The CSS above keeps the fault span hidden until hover.
            return "<div class=\"hasTooltip\">" + (!string.IsNullOrWhiteSpace(v) ? WebUtility.HtmlEncode(v) : "&nbsp;") + "<span>" + faultsString + "</span></div>";
        }

        /// <summary>
        /// Exact numeric types whose cells are right-aligned.
        /// </summary>
        private static HashSet<Type> _numericTypes = new HashSet<Type>
        {
            typeof (int),
            typeof (uint),
            typeof (byte),
            typeof (sbyte),
            typeof (long),
            typeof (ulong),
            typeof (short),
            typeof (ushort),
            typeof (float),
            typeof (double),
            typeof (decimal)
        };
    }
}
