/*
 * Settles the effective null handling of a column from its settings. Nullable columns get None,
 * columns with converter behaviors get CustomConverter, and key columns get ThrowException. For
 * any other column, the stored mode is kept but adjusted to fit the column's type.
 */
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
    public class NullHandlingFunction
        : BcfFunctionBase<NullHandling>
    {
        [BcfMandatory]
        public bool AllowNull 
        {
            get;
            set;
        }

        [BcfMandatory]
        public bool IsKeyColumn 
        {
            get;
            set;
        }

        [BcfMandatory]
        public int ConverterBehaviorCount 
        {
            get;
            set;
        }

        [BcfMandatory]
        public NullHandling NullHandling 
        {
            get;
            set;
        }

        [BcfMandatory]
        public CompiledType DataType
        {
            get;
            set;
        }

        public override NullHandling Compute()
        {
            if (this.AllowNull)
            {
                return NullHandling.None;
            }

            // Converter behaviors are checked before the key flag, so a key column with converters
            // yields CustomConverter.
            if (this.ConverterBehaviorCount != 0)
            {
                return NullHandling.CustomConverter;
            }

            if (this.IsKeyColumn)
            {
                return NullHandling.ThrowException;
            }

            NullHandling current = this.NullHandling;
            // A stored CustomConverter without any converters, like the enum's default value,
            // falls back to UseTypeDefault.
            if (current == NullHandling.CustomConverter)
            {
                current = NullHandling.UseTypeDefault;
            }

            if (current == default(NullHandling))
            {
                current = NullHandling.UseTypeDefault;
            }

            // A resolved type that is not a value type cannot use the type default; for example, a
            // string column set to UseTypeDefault yields UseColumnDefault.
            if (current == NullHandling.UseTypeDefault && DataType.IsType() && DataType.IsValueType() == false)
            {
                return NullHandling.UseColumnDefault;
            }
            
            return current;
        }
    }
}
