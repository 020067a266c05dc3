/*
 * Works like the single-name class name override, but fills three object names into placeholders
 * {0}, {1} and {2} of the default format.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
  sealed class NameOverride3ParamFunction : BcfFunctionBase<string>
  {
    [BcfMandatory]
    public string ObjectName1 { get; set; }

    [BcfMandatory]
    public string ObjectName2 { get; set; }

    [BcfMandatory]
    public string ObjectName3 { get; set; }

    [BcfMandatory]
    public string DefaultFormatString { get; set; }

    [BcfMandatory]
    public string DefaultFormatStringFallback { get; set; }

    [BcfMandatory]
    public string ClassNameOverride { get; set; }

    public override string Compute()
    {
      try {
        // For example, "{0}{1}{2}Row" with "Order", "Line" and "Item" gives "OrderLineItemRow";
        // names the format does not reference are ignored.
        if (string.IsNullOrEmpty(ClassNameOverride)) return string.Format(DefaultFormatString, ObjectName1, ObjectName2, ObjectName3);
        return ClassNameOverride;
      }
      catch {
        if (string.IsNullOrEmpty(ClassNameOverride)) return string.Format(DefaultFormatStringFallback, ObjectName1, ObjectName2, ObjectName3);
        return ClassNameOverride;
      }
    }
  }
}
