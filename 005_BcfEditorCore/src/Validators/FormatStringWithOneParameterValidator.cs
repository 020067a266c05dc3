/*
 * Accepts a format string only if formatting it with one unique marker succeeds and the marker
 * appears in the output, which means the string uses {0}.
 */
using System;
using System.Linq;
using MelbeBex.BusinessModel;
using BcfEditor.Core.Types;
using BcfEditor.Core;

namespace BcfEditor.Core.Validators
{
    internal sealed class FormatStringWithOneParameterValidator : BcfValidatorBase
    {
        [BcfMandatory]
        public  string  FormatString { get; set; }

        public override BcfValidatorMessage  Validate()
        {
            try
            {
                // Null or malformed strings and references such as {1} throw and fall through to
                // the message. Example: 'Total: {0}' passes, while 'Total' fails.
                if (String.Format(FormatString , marker).Contains(marker)) return null;
            }
            catch{}
            return new ProjectValidatorMessage(true,false,false, "Invalid FormatString");
        }
        
        private static string marker = Guid.NewGuid().ToString();
    }
}
