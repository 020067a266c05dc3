/*
 * Text behaviour for a table that holds a singular display name and a plural one. The plural falls
 * back to the singular with an s appended.
 */
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Behaviors;

namespace BcfEditor.Core.TextSystem
{
    /// <summary>
    ///     TableTextBehaviorItem: defines DisplayName and DisplayName2 on a table for plural
    /// </summary>
    public class TableTextBehaviorItem : BcfTableBehaviorItemBase
    {
        /// <summary>
        /// Null means no explicit plural has been set.
        /// </summary>
        private string displayName2Field;

        /// <summary>
        ///     In the Behavior Descriptor this should use a BcfMandatoryProperty
        /// </summary>
        [BcfMandatory]
        public string DisplayName { get; set; }

        /// <summary>
        ///     In the Behavior Descriptor this should use a BcfProperty
        /// </summary>
        [BcfProperty]
        public string DisplayName2
        {
            // Example: DisplayName Order with no DisplayName2 reads Orders. Assigning null brings
            // the fallback back.
            get { return displayName2Field ?? DisplayName + "s"; }
            set => displayName2Field = value;
        }
    }
}
