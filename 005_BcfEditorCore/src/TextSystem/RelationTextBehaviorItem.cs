using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Behaviors;

namespace BcfEditor.Core.TextSystem
{
    /// <summary>
    ///     Text Behavior for Relations: holding the display name
    /// </summary>
    public class RelationTextBehaviorItem : BcfRelationBehaviorItemBase
    {
        /// <summary>
        ///     In the Behavior Descriptor this should use a BcfProperty
        /// </summary>
        [BcfProperty]
        public string DisplayName { get; set; }
    }
}
