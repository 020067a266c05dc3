/*
 * Yields the class name: the entered override when present, otherwise ObjectName placed into the
 * default format.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
  internal sealed class ClassNameOverrideFunction : BcfFunctionBase<string>
  {
    public override bool CanExecuteParallel
    {
      get {
        return false;
      }
    }

    [BcfMandatory]
    public string ObjectName { get; set; }

    [BcfMandatory]
    public string DefaultFormatString { get; set; }

    [BcfMandatory]
    public string DefaultFormatStringFallback { get; set; }

    [BcfMandatory]
    public string ClassNameOverride { get; set; }

    public override string Compute()
    {
      try {
        // For example, format "{0}Row" with object name "Order" gives "OrderRow".
        if (string.IsNullOrEmpty(ClassNameOverride)) return string.Format(DefaultFormatString, ObjectName);
        return ClassNameOverride;
      }
      catch {
        if (string.IsNullOrEmpty(ClassNameOverride)) return string.Format(DefaultFormatStringFallback, ObjectName);
        return ClassNameOverride;
      }
    }
  }
}
