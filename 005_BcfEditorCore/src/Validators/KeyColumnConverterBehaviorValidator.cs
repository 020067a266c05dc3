/*
 * Rejects a converter behavior on a key column. For key columns only, a valid behavior type that
 * Is reports as the named converter interface yields a message, and the tag properties are not
 * read.
 */
using MelbeBex.BusinessModel;
using BcfEditor.Core.Types;
using BcfEditor.Core;

namespace BcfEditor.Core.Validators
{
    internal sealed class KeyColumnConverterBehaviorValidator : BcfValidatorBase
    {
        [BcfMandatory]
        public CompiledType ColumnBehaviorType { get; set; }

        [BcfMandatory]
        public bool IsKeyColumn { get; set; }
        
        [BcfProperty]
        public object Tag1 { get; set; }

        [BcfProperty]
        public object Tag2 { get; set; }


        public override BcfValidatorMessage Validate()
        {
            if (!IsKeyColumn) return null;
            // IsValid is checked first, so Is is asked only of a valid type.
            if (ColumnBehaviorType.IsValid() && ColumnBehaviorType.Is("MelbeBex.BusinessModel.Behaviors.IBcfColumnValueConverter"))
                return new ProjectValidatorMessage(true,false,false,"key columns do not support converters");
            return null;
        }
    }
}
