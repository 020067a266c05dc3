/*
 * Two enums: how a parameter is reached and where its value comes from.
 */
namespace BcfEditor.Core.Types {
    public enum ParameterAccessType {
        Natural,
        ToMany,
        ToParent,
    }

    public enum ParameterValueSourceType {
        None,
        Cell,
        Value,
        Func,
    }
}
