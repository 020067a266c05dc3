/*
 * Makes the data-set table-behavior factory produce the editor's TableBehavior, handing the
 * received behavior items to the new instance unchanged.
 */
using System.Collections.ObjectModel;
using MelbeBex.BusinessModel.Behaviors;
using BcfEditor.Core.TextSystem;

namespace BcfEditor.ViewModels.Behaviors
{
  using TableBehaviorItem = MelbeBex.BusinessModel.Behaviors.BcfTableBehaviorItemBase;

  public class TableBehaviorFactory : BcfDataSetTableBehaviorFactory
  {
    protected override BcfTableBehavior CreateInstance(Collection<TableBehaviorItem> behaviorItems)
    {
      return new TableBehavior(behaviorItems);
    }
  }
}
