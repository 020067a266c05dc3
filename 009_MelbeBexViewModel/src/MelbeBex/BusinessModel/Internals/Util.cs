/*
 * Holds a small comparer and set helper that match items by reference, two bit-mask constants, and
 * an HTML renderer for row views. ToPage builds a standalone page with an inline stylesheet and
 * one table whose header and cells follow the repository's reflected columns, parent relations and
 * child relations in the same order. Each cell's alignment class comes from the column's data
 * type, and RenderCell flags cells that have faults with a hover tooltip listing them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Diagnostics.CodeAnalysis;

using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace MelbeBex.BusinessModel.Internals
{
    internal class ReferenceComparer<T>: IEqualityComparer<T>
        where T: class
    {
        public static ReferenceComparer<T> Default = new ReferenceComparer<T>();
        
        public bool Equals(T x, T y)
        {
            // With T constrained to class, == compares references, so distinct objects with equal
            // contents count as different.
            return x == y;
        }

        public int GetHashCode(T obj)
        {
            // Equal references always give equal hash codes, so the pairing with Equals holds even
            // when T overrides GetHashCode.
            return obj.GetHashCode();
        }
    }

    internal static class Util
    {
        /// <summary>
        /// ANDing with either mask clears the sign bit plus one more bit, so the result is never
        /// negative.
        /// </summary>
        internal const int PositiveIntPartsMask = unchecked((int)0b01111111_11111111_01111111_11111111);
        internal const long PositiveLongPartsMask = unchecked((long)0b01111111_11111111_01111111_11111111_11111111_11111111_11111111_11111111);

        public static HashSet<T> ToHashSet<T>(this IEnumerable<T> items) 
            where T: class 
        {
            // Duplicates are collapsed only when they are the same instance, unlike a set built
            // with the type's own equality.
            return new HashSet<T>(items, ReferenceComparer<T>.Default);
        }
    }

    [
        ExcludeFromCodeCoverage
    ]
    internal static class HtmlRowViewCollectionRenderer
    {
        /// <summary>
        /// Types in this set get the right-aligned num class; any other type except Guid falls back
        /// to txt.
        /// </summary>
        static HashSet<Type> NumericTypes = new HashSet<Type>()
        {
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
        /// The leading space lets the result be placed directly after "&lt;td" in the cell markup.
        /// </summary>
        static string GetCssStyleFromType(Type type)
        {
            if (type == typeof(System.Guid))
                return " class=\"guid\"";
            if (NumericTypes.Contains(type))
                return " class=\"num\"";
            return " class=\"txt\"";
        }

        public static string ToPage(IEnumerable<ViewModel.Internals.RowViewBase> rowviews, BcfRowViewRepository repository, string caption)
        {
            var builder = new StringBuilder("<!doctype html><html><head><style>");
            builder.AppendLine("table {border-collapse: collapse}");
            builder.AppendLine("caption {text-align: left; color: blue; font: bold 13px 'Microsoft Sans Serif', sans-serif}");
            builder.AppendLine("tr {background-color: #f0f8ff;}");
            builder.AppendLine("tr:nth-child(even) {background-color: #ffffff;}");
            builder.AppendLine("th {border:1px solid #CCC; text-align: center; color: blue; font: 12px 'Microsoft Sans Serif', sans-serif; white-space: nowrap; overflow: hidden; text-overflow: ellipsis; max-width: 300px; padding: 1px 3px; background-color: #FFF}");
            builder.AppendLine("td {border:1px solid #CCC; text-align: left; color: black; font: 12px 'Courier New', monospace; padding: 1px 3px;}");
            builder.AppendLine(".guid {text-align: center; white-space: nowrap}");
            builder.AppendLine(".num {text-align: right; white-space: nowrap}");
            builder.AppendLine(".txt {text-align: left; white-space: nowrap; overflow: hidden; text-overflow: ellipsis;max-width: 300px;}");
            builder.AppendLine(".hasTooltip {background-color: red; color: white} span {display: none;padding: 5px;}");
            builder.AppendLine(".hasTooltip:hover span {display: block;position: absolute;background-color: #EEF; color: black;border: 1px solid #CCC;margin: 5px; white-space: nowrap; overflow: hidden; text-overflow: ellipsis; max-width: 600px;}");
            builder.Append("</style></head><body><table>");
            // Count() enumerates rowviews once before the row loop enumerates it again, so the
            // sequence must give the same items both times; caption and header names are
            // HTML-encoded.
            builder.Append($"<caption>{WebUtility.HtmlEncode(caption)} - {rowviews.Count()} Rows</caption>");
            builder.Append("<tr>");
            builder.Append("<th>Index</th>");
            builder.Append("<th>RowView ID</th>");
            builder.Append("<th>Row State</th>");

            foreach (var column in repository.ReflectedColumns)
            {
                builder.Append($"<th>{WebUtility.HtmlEncode(column.Name)}</th>");
            }

            foreach (var relation in repository.ReflectedParentRelations)
            {
                builder.Append($"<th>{WebUtility.HtmlEncode(repository.ReflectedParentRelations.GetPropertyName(relation))}</th>");
            }

            foreach (var relation in repository.ReflectedChildRelations)
            {
                builder.Append($"<th>{WebUtility.HtmlEncode(repository.ReflectedChildRelations.GetPropertyName(relation))}</th>");
            }

            builder.Append("</tr>");

            var index = 0;

            foreach (var rowview in rowviews)
            {
                builder.Append($"<tr>");
                // The index is the position within this enumeration, not a position in any list.
                builder.Append($"<td class=\"num\">{index}</td>");
                builder.Append($"<td class=\"num\">{rowview.Host.RowViewId}</td>");
                // A row view without a Row gives an empty state cell.
                builder.Append($"<td>{rowview.Row?.RowState.ToString()}</td>");

                foreach (var column in repository.ReflectedColumns)
                {
                    builder.Append($"<td{ GetCssStyleFromType(column.DataType) }>{ RenderCell(column, rowview) }</td>");
                }

                foreach (var relation in repository.ReflectedParentRelations)
                {
                    // Shows the parent's row-view id, or an empty cell when there is no parent.
                    builder.Append($"<td class=\"num\">{rowview.GetParentRowView(relation)?.RowViewId}</td>");
                }

                foreach (var relation in repository.ReflectedChildRelations)
                {
                    // Child ids are joined with "; ", e.g. "4; 9", and encoded as one string.
                    builder.Append($"<td class=\"txt\">{WebUtility.HtmlEncode(String.Join("; ", rowview.GetChildView(relation).RowViews.Select(r => r.RowViewId.ToString())))}</td>");
                }

                builder.Append("</tr>");
                index++;
            }


            builder.Append("</table></body></html>");


            return builder.ToString();
        }

        static string RenderCell(BcfColumn column, ViewModel.Internals.RowViewBase rowView)
        {
            var faults = rowView.GetFaults(column);
            var value = rowView.GetValue(column)?.ToString();
            // Faulted cells get a div with the encoded value, or a non-breaking space when the
            // value is blank so the red box stays visible, plus a span listing each fault, which
            // the hover style reveals.
            if (faults.Any())
            {
                var tooltip = String.Join("<br/>", faults.Select(f => WebUtility.HtmlEncode(f.ToString())));
                return $"<div class=\"hasTooltip\">{ (!String.IsNullOrWhiteSpace(value) ? WebUtility.HtmlEncode(value) : "&nbsp;") }<span>{tooltip}</span></div>";
            }
            else
                return WebUtility.HtmlEncode(value);
        }
    }

}
