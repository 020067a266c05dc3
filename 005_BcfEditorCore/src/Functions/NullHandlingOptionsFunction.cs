/*
 * Lists the null handling modes a column may offer, checking conditions in the same order as the
 * effective mode: nullable columns, then converter behaviors, then keys, then resolved non-value
 * types. Value types come last and get all three default-related choices. The arrays are shared
 * static instances, so callers receive the same array each time.
 */
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
    public class NullHandlingOptionsFunction
        : BcfFunctionBase<NullHandling[]>
    {
        /// <summary>
        /// A single element holding the enum's default value.
        /// </summary>
        private static NullHandling[] None = new NullHandling[1];

        private static NullHandling[] TypeColumnThrow =
        {
            NullHandling.ThrowException, 
            NullHandling.UseColumnDefault, 
            NullHandling.UseTypeDefault
        };

        private static NullHandling[] ColumnThrow =
        {
            NullHandling.ThrowException, 
            NullHandling.UseColumnDefault
        };

        /// <summary>
        /// Key columns get the same choices as non-value types: throw, or use the column default.
        /// </summary>
        private static NullHandling[] Throw =
        {
            NullHandling.ThrowException, 
            NullHandling.UseColumnDefault
        };

        private static NullHandling[] CustomConverter =
        {
            NullHandling.CustomConverter
        };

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
        public CompiledType DataType 
        {
            get;
            set;
        }

        public override NullHandling[] Compute()
        {
            if (this.AllowNull)
            {
                return None;
            }

            if (this.ConverterBehaviorCount != 0)
            {
                return CustomConverter;
            }

            if (this.IsKeyColumn)
            {
                return Throw;
            }

            // The type default is left out here, matching how NullHandlingFunction moves such
            // types to UseColumnDefault.
            if (this.DataType.IsType() && this.DataType.IsValueType() == false)
            {
                return ColumnThrow;
            }

            return TypeColumnThrow;
        }
    }
}
