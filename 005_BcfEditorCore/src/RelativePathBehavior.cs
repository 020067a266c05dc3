/*
 * A column behavior item type that adds nothing to its base class.
 */
using MelbeBex.BusinessModel.Behaviors;

namespace BcfEditor.Core {
    public class RelativePathBehavior : BcfColumnBehaviorItemBase {
    }
}
