/*
 * Extends Command with a typed argument: callers set Param, Execute hands it to the action and
 * then resets it, and GetSubItems enumerates an optional function again on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BcfEditor.Util
{
  public class Command<TParam> : Command
  {
    private Func<IEnumerable<TParam>> subItemsFunc;

    public Command(Action<TParam> executeAction, Func<IEnumerable<TParam>> subItemsFunc, Func<bool> canExecuteFunc)
      : base(null, canExecuteFunc, null)
    {
      ExecuteAction = () =>
        {
          executeAction(Param);
          // After a run Param is default again, so an Execute without setting it first passes
          // default(TParam), such as null for string.
          Param = default(TParam);
        };
      SubItemsFunc = subItemsFunc;
    }

    public TParam Param { get; set; }

    public Func<IEnumerable<TParam>> SubItemsFunc
    {
      get { return subItemsFunc; }
      set { subItemsFunc = value; }
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
      if (disposing)
      {
        subItemsFunc = null;
      }
    }

    public override IEnumerable<object> GetSubItems()
    {
      return SubItemsFunc == null
        ? base.GetSubItems()
        : SubItemsFunc().Cast<object>();
    }
  }
}
