/*
 * Builds one self-contained HTML page, with inline CSS, that shows a sequence of row views as a
 * table for inspection. The header has Index, RowView ID and Row State, then one column for each
 * reflected column, parent relation and child relation of the repository, and each row fills cells
 * in that same order. RenderCell formats column values and shows a hover tooltip with the faults
 * when a cell has any. The sequence is enumerated twice: once by Count() for the caption and once
 * for the rows.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Text;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Internals;
using MelbeBex.ViewModel.Internals;
using MelbeBex.ViewModel.Windows;

namespace MelbeBex.BusinessModel.Internals {
    [ExcludeFromCodeCoverage]
    internal static class HtmlRowViewCollectionRenderer {
        /// <summary>
        /// Exact runtime types only, so a nullable type such as int? is not in the set and gets the
        /// text style.
        /// </summary>
        private static readonly HashSet<Type>   NumericTypes =
            new HashSet<Type>() {
                typeof(int),
                typeof(uint),
                typeof(byte),
                typeof(sbyte),
                typeof(long),
                typeof(ulong),
                typeof(short),
                typeof(ushort),
                typeof(float),
                typeof(double),
                typeof(decimal)
            };

        /// <summary>
        /// Guid cells are centred, numeric cells are right-aligned without wrapping, and anything
        /// else is left-aligned and cut off with an ellipsis at 300px.
        /// </summary>
        private static string GetCssStyleFromType(Type type) {
            return type == typeof(Guid) ? " class=\"guid\"" : 
                        NumericTypes.Contains(type) ? " class=\"num\"" : " class=\"txt\"";
        }

        public static string ToPage(IEnumerable<RowViewBase> rowviews, BcfRowViewRepository repository, string caption) {
            var b = new StringBuilder("<!doctype html><html><head><style>");
            b.AppendLine("table {border-collapse: collapse}");
            b.AppendLine("caption {text-align: left; color: blue; font: bold 13px 'Microsoft Sans Serif', sans-serif}");
            b.AppendLine("tr {background-color: #f0f8ff;}");
            b.AppendLine("tr:nth-child(even) {background-color: #ffffff;}");
            b.AppendLine("th {border:1px solid #CCC; text-align: center; color: blue; font: 12px 'Microsoft Sans Serif', sans-serif; white-space: nowrap; overflow: hidden; text-overflow: ellipsis; max-width: 300px; padding: 1px 3px; background-color: #FFF}");
            b.AppendLine("td {border:1px solid #CCC; text-align: left; color: black; font: 12px 'Courier New', monospace; padding: 1px 3px;}");
            b.AppendLine(".guid {text-align: center; white-space: nowrap}");
            b.AppendLine(".num {text-align: right; white-space: nowrap}");
            b.AppendLine(".txt {text-align: left; white-space: nowrap; overflow: hidden; text-overflow: ellipsis;max-width: 300px;}");
            // The fault span is hidden until its cell is hovered, and then shows as an absolutely
            // positioned box.
            b.AppendLine(".hasTooltip {background-color: red; color: white} span {display: none;padding: 5px;}");
            b.AppendLine(
                ".hasTooltip:hover span {display: block;position: absolute;background-color: #EEF; color: black;border: 1px solid #CCC;margin: 5px; white-space: nowrap; overflow: hidden; text-overflow: ellipsis; max-width: 600px;}");
    
            b.Append("</style></head><body><table>");
            b.Append($"<caption>{WebUtility.HtmlEncode(caption)} - {rowviews.Count()} Rows</caption>");
            b.Append("<tr>");
            b.Append("<th>Index</th>");
            b.Append("<th>RowView ID</th>");
            b.Append("<th>Row State</th>");
            // Header cells are emitted in the same three loops and order as the data cells below,
            // so the columns line up.
            foreach (var column in repository.ReflectedColumns) {
                b.Append($"<th>{WebUtility.HtmlEncode(column.Name)}</th>");
            }
            foreach (var parentRelation in repository.ReflectedParentRelations) {
                b.Append($"<th>{WebUtility.HtmlEncode(repository.ReflectedParentRelations.GetPropertyName(parentRelation))}</th>");
            }
            foreach (var childRelation in repository.ReflectedChildRelations) {
                b.Append($"<th>{WebUtility.HtmlEncode(repository.ReflectedChildRelations.GetPropertyName(childRelation))}</th>");
            }
            b.Append("</tr>");

            var index = 0;
            foreach (var rowView in rowviews) {
                b.Append("<tr>");
                // Zero-based position in the given sequence, not an id.
                b.Append($"<td class=\"num\">{index}</td>");
                b.Append($"<td class=\"num\">{rowView.Host.RowViewId}</td>");
                // Empty when the row view has no Row.
                b.Append($"<td>{rowView.Row?.RowState}</td>");
                foreach (var column in repository.ReflectedColumns) {
                    b.Append($"<td{GetCssStyleFromType(column.DataType)}>{RenderCell(column, rowView)}</td>");
                }
                foreach (var parentRelation in repository.ReflectedParentRelations) {
                    // Empty when there is no parent row view for that relation.
                    b.Append($"<td class=\"num\">{rowView.GetParentRowView(parentRelation)?.RowViewId}</td>");
                }
                foreach (var childRelation in repository.ReflectedChildRelations) {
                    // Child ids are joined with "; ", e.g. "-3; -7".
                    b.Append($"<td class=\"txt\">{WebUtility.HtmlEncode(string.Join("; ", rowView.GetChildView(childRelation).RowViews.Select(r => r.RowViewId.ToString())))}</td>");
                }
                b.Append("</tr>");
                index++;
            }
            b.Append("</table></body></html>");
            return b.ToString();
        }

        /// <summary>
        /// With no faults it returns just the encoded value. Otherwise each fault is encoded on its
        /// own and then joined with &lt;br/&gt;, so the break tags stay as markup.
        /// </summary>
        private static string RenderCell(BcfColumn column, RowViewBase rowView) {
            var faults = rowView.GetFaults(column);
            var value = rowView.GetValue(column)?.ToString();
            if (!faults.Any()) {
                return WebUtility.HtmlEncode(value);
            }
            var errors = string.Join("<br/>", faults.Select(f => WebUtility.HtmlEncode(f.ToString())));
            // A blank value becomes &nbsp; so the red cell still has content to hover over.
            return $"<div class=\"hasTooltip\">{(!string.IsNullOrWhiteSpace(value) ? WebUtility.HtmlEncode(value) : "&nbsp;")}<span>{errors}</span></div>";
        }
    }
}
