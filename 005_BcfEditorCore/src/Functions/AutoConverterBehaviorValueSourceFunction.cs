/*
 * Picks where a non-null column gets a replacement value when null arrives, or returns no source.
 * A source is chosen only for columns that reject null, are not keys and have no converter
 * behaviors, and even then only for the two default-based null handling modes.
 */
using System;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
    public class AutoConverterBehaviorValueSourceFunction
        : BcfFunctionBase<NullValueSource?>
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

        public override NullValueSource? Compute()
        {
            if (this.AllowNull)
            {
                return null;
            }
            
            if (this.IsKeyColumn)
            {
                return null;
            }

            if (this.ConverterBehaviorCount != 0)
            {
                return null;
            }
            
            // Only the default modes map to a source; for example, UseTypeDefault gives
            // TypeDefault. None, ThrowException and CustomConverter leave it null.
            switch (this.NullHandling)
            {
            case NullHandling.None:
                return null;
            case NullHandling.ThrowException:
                return null;
            case NullHandling.UseColumnDefault:
                return NullValueSource.ColumnDefault;
            case NullHandling.UseTypeDefault:
                return NullValueSource.TypeDefault;
            case NullHandling.CustomConverter:
                return null;
            default:
                // Any enum value outside the listed ones raises an exception.
                throw new ArgumentOutOfRangeException();
            }
        }
    }
}
