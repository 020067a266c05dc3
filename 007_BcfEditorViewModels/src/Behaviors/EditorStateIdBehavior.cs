/*
 * Keeps the current state id when an editor transaction has no serializable changes; any other
 * transaction, including one not of the editor type, goes to base generation.
 */
using System;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Behaviors;

namespace BcfEditor.ViewModels.Behaviors
{
  public class EditorStateIdBehavior : BcfDataSetStateIdBehavior
  {
    protected override Guid Generate(BcfTransaction transaction)
    {
      var workTransaction = transaction as EditorTransaction;

      if (workTransaction != null && !workTransaction.HasSerializableChanges())
        return Value;

      return base.Generate(transaction);
    }
  }
}
