/*
 * Carries shared state for writing code text: an alias flag, the set of namespaces already open,
 * and the output builder.
 */
using System.Collections.Generic;
using System.Text;

namespace BcfEditor.Core
{
    internal class Visitor
    {
        public bool UseAlias { get; set; }

        public HashSet<string> Namespaces { get; set; }

        public StringBuilder Builder { get; set; }

        /// <summary>
        /// A null set means no namespace is open, so every non-empty namespace is required.
        /// </summary>
        public bool NamespaceRequired(string ns)
        {
            if (string.IsNullOrEmpty(ns))
            {
                return false;
            }

            if (this.Namespaces == null)
            {
                return true;
            }

            return !this.Namespaces.Contains(ns);
        }
    }
}
