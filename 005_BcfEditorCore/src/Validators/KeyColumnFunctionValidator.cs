/*
 * Reports any key column that has a function. Both flags must be true, the order of the two checks
 * does not change the outcome, and the tag properties are not read.
 */
using MelbeBex.BusinessModel;
using BcfEditor.Core.Types;
using BcfEditor.Core;

namespace BcfEditor.Core.Validators
{
    internal sealed class KeyColumnFunctionValidator : BcfValidatorBase
    {
        [BcfMandatory]
        public bool IsKeyColumn { get; set; }

        [BcfMandatory]
        public bool HasFunction { get; set; }
        
        [BcfProperty]
        public object Tag1 { get; set; }

        [BcfProperty]
        public object Tag2 { get; set; }
        
        public override BcfValidatorMessage Validate()
        {
            if (!HasFunction) return null;
            if (!IsKeyColumn) return null;
            return new ProjectValidatorMessage(true,false,false,"key columns do not support functions");
        }
    }
}
