/*
 * Makes the data-set column-behavior factory produce the editor's ColumnBehavior: the override
 * takes the behavior item collection it receives and hands it unchanged to the new instance.
 */
using System.Collections.ObjectModel;
using MelbeBex.BusinessModel.Behaviors;
using BcfEditor.Core.TextSystem;

namespace BcfEditor.ViewModels.Behaviors
{
  using ColumnBehaviorItem = MelbeBex.BusinessModel.Behaviors.BcfColumnBehaviorItemBase;

  public class ColumnBehaviorFactory : BcfDataSetColumnBehaviorFactory
  {
    protected override BcfColumnBehavior CreateInstance(Collection<ColumnBehaviorItem> behaviorItems)
    {
      return new ColumnBehavior(behaviorItems);
    }
  }
}
