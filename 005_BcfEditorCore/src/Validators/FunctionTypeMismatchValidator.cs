/*
 * Reports when a function's return type cannot be assigned to the type of the column it feeds,
 * showing both types as C# code. Both types must be valid for the check to run, and the user input
 * and tag properties are not read.
 */
using MelbeBex.BusinessModel;
using BcfEditor.Core.Types;
using BcfEditor.Core;

namespace BcfEditor.Core.Validators
{
    internal sealed class FunctionTypeMismatchValidator : BcfValidatorBase
    {
        [BcfMandatory]
        public CompiledType ColumnType { get; set; }

        [BcfMandatory]
        public CompiledType FunctionReturnType { get; set; }
        
        [BcfProperty]
        public string UserInput1 { get; set; }

        [BcfProperty]
        public string UserInput2 { get; set; }

        [BcfProperty]
        public object Tag1 { get; set; }

        [BcfProperty]
        public object Tag2 { get; set; }


        public override BcfValidatorMessage Validate()
        {
            if (!ColumnType.IsValid() || !FunctionReturnType.IsValid()) return null;
            // Assignability is tested from the return type to the column type, not the other way
            // round.
            if (FunctionReturnType.CanAssignTo(ColumnType, false, true)) return null;
            else return new ProjectValidatorMessage(false,true,false,"function return type mismatch: '{0}' is not assignable to '{1}'",FunctionReturnType.ToCsCode(true),ColumnType.ToCsCode(true));
        }
    }
}
