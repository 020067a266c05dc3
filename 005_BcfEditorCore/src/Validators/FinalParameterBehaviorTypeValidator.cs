/*
 * Reports every compiler error of the final compiled type as one message, one error per line. A
 * null type or an empty or null error list gives no message, and Tag1 is not read.
 */
using System;
using System.Linq;
using MelbeBex.BusinessModel;
using BcfEditor.Core.Types;
using BcfEditor.Core;

namespace BcfEditor.Core.Validators
{
    
    internal sealed class FinalParameterBehaviorTypeValidator : BcfValidatorBase
    {
        [BcfMandatory]
        public  CompiledType  FinalCompiledType { get; set; }

        [BcfProperty]
        public object Tag1 { get; set; }

        public override BcfValidatorMessage  Validate()
        {
            if (FinalCompiledType==null) return null;
            if (FinalCompiledType.ErrorMessages !=null && FinalCompiledType.ErrorMessages.Length>0)
            return new ProjectValidatorMessage(true,false,false, String.Join( Environment.NewLine,FinalCompiledType.ErrorMessages));
            return null;
        }
    }
}
