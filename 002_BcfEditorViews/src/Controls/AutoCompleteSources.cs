using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BcfEditor.Core;
using BcfEditor.Core.Types;
using Microsoft.CodeAnalysis;

namespace BcfEditor.Views.Controls
{
	/// <summary>
	/// The suggestions of the type-name and expression boxes: the types that the project's
	/// namespaces make visible by their short name, and the parameters of an expression.
	/// </summary>
	internal static class AutoCompleteSources
	{
		public static IAutoCompleteListItem[] GetTypeNames(BcfProject project)
		{
			if (project?.Compilation == null)
				return new IAutoCompleteListItem[0];
			var namespaces = new HashSet<string>(project.Namespaces ?? Enumerable.Empty<string>());
			var names = new SortedSet<string>(StringComparer.Ordinal);
			CollectTypeNames(project.Compilation.GlobalNamespace, namespaces, names);
			return names.Select(n => (IAutoCompleteListItem)new AutoCompleteString(n)).ToArray();
		}

		/// <summary>
		/// The parameter names first, then the visible type names.
		/// </summary>
		public static IAutoCompleteListItem[] GetExpressionItems(BcfProject project, KeyValuePair<string, BcfType>[] parameters)
		{
			var items = (parameters ?? new KeyValuePair<string, BcfType>[0])
				.Where(p => !string.IsNullOrEmpty(p.Key))
				.Select(p => (IAutoCompleteListItem)new AutoCompleteString(p.Key));
			return items.Concat(GetTypeNames(project)).ToArray();
		}

		private static void CollectTypeNames(INamespaceSymbol ns, HashSet<string> namespaces, SortedSet<string> names)
		{
			var visible = ns.IsGlobalNamespace || namespaces.Contains(ns.ToDisplayString());
			foreach (var member in ns.GetMembers())
			{
				if (member is INamespaceSymbol childNamespace)
				{
					CollectTypeNames(childNamespace, namespaces, names);
				}
				else if (visible && member is INamedTypeSymbol type && type.DeclaredAccessibility == Microsoft.CodeAnalysis.Accessibility.Public && type.CanBeReferencedByName)
				{
					names.Add(type.Name);
				}
			}
		}

		/// <summary>
		/// Replaces the word in front of the caret with the picked item and keeps the caret after
		/// it, so a pick inside an expression leaves the rest of it as it was.
		/// </summary>
		public static void InsertWord(IAutoCompleteBox box, IAutoCompleteListItem item)
		{
			var textbox = box.AutoCompleteAdapter.Textbox;
			var text = textbox.Text ?? string.Empty;
			var end = Math.Min(textbox.SelectionStart + textbox.SelectionLength, text.Length);
			var start = Math.Min(textbox.SelectionStart, text.Length);
			while (start > 0 && (char.IsLetterOrDigit(text[start - 1]) || text[start - 1] == '_'))
				start--;
			var code = item.ToCodeString(false);
			box.SetText(text.Substring(0, start) + code + text.Substring(end));
			textbox.Select(start + code.Length, 0);
		}
	}
}
