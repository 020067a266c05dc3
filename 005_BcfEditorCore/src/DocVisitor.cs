/*
 * Carries a single string builder for callers to write text into.
 */
using System.Text;
using Mono.Cecil;
using Mono.Collections.Generic;

namespace BcfEditor.Core
{
    internal class DocVisitor
    {
        public StringBuilder Builder { get; set; }
    }
}
