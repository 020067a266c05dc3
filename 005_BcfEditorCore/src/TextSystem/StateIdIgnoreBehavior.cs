/*
 * Adds no members; the column behavior is recognised by its type alone.
 */
using MelbeBex.BusinessModel.Behaviors;

namespace BcfEditor.Core.TextSystem
{
  public class StateIdIgnoreBehavior : BcfColumnBehaviorItemBase
  {
  }
}
