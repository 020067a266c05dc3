#region

using System.ComponentModel;
using BcfEditor.Core.Types;

#endregion

namespace BcfEditor.Core {
    /// <summary>
    /// Event data for events raised when editor is searching
    /// for a type by name
    /// </summary>
    public class TypeBrowserEventArgs : CancelEventArgs {
        /// <summary>
        /// Filter settings determining what type can be returned
        /// </summary>
        public TypeFilterSettings TypeFilterSettings { get; set; }
        /// <summary>
        /// The compiled type found
        /// </summary>
        public CompiledType Result { get; set; }
    }
}
