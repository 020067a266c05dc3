using System.Collections.Generic;
using System.Linq;
using BcfEditor.Core.Types;
using Microsoft.CodeAnalysis;

namespace BcfEditor.Views
{
    /// <summary>
    /// The namespaces a project can import, offered by the namespace import dialog: those of its
    /// compilation that hold at least one type the project can see.
    /// </summary>
    public static class ProjectNamespaces
    {
        public static IEnumerable<string> GetAllNamespaces(this BcfProject project)
        {
            var result = new SortedSet<string>();
            if (project?.Compilation != null)
            {
                Collect(project.Compilation.GlobalNamespace, project.Compilation.Assembly, result);
            }
            return result;
        }

        private static void Collect(INamespaceSymbol ns, IAssemblySymbol ownAssembly, SortedSet<string> result)
        {
            foreach (var child in ns.GetNamespaceMembers())
            {
                if (child.GetTypeMembers().Any(t => t.DeclaredAccessibility == Microsoft.CodeAnalysis.Accessibility.Public || SymbolEqualityComparer.Default.Equals(t.ContainingAssembly, ownAssembly)))
                {
                    result.Add(child.ToDisplayString());
                }
                Collect(child, ownAssembly, result);
            }
        }
    }
}
