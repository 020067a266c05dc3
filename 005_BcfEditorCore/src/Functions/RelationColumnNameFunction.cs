/*
 * Yields ColumnName, falling back to ColumnNameMan only when ColumnName is null; an empty string
 * is kept, not replaced.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
    public class RelationColumnNameFunction
        : BcfFunctionBase<string>
    {
        [BcfMandatory]
        public string ColumnName 
        {
            get;
            set;
        }

        [BcfMandatory]
        public string ColumnNameMan 
        {
            get;
            set;
        }

        public override string Compute()
        {
            return this.ColumnName ?? ColumnNameMan;
        }
    }
}
