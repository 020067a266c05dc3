/*
 * Accepts a format string only if formatting it with three identical markers succeeds and a marker
 * shows up, so at least one of {0}, {1} or {2} must be used.
 */
using System;
using System.Linq;
using MelbeBex.BusinessModel;
using BcfEditor.Core.Types;
using BcfEditor.Core;

namespace BcfEditor.Core.Validators
{
    internal sealed class FormatStringWithThreeParameterValidator : BcfValidatorBase
    {
        [BcfMandatory]
        public  string  FormatString { get; set; }

        public override BcfValidatorMessage  Validate()
        {
            try
            {
                // A reference to {3} or above throws and is caught.
                if (String.Format(FormatString , marker,marker,marker).Contains(marker)) return null;
            }
            catch{}
            return new ProjectValidatorMessage(true,false,false, "Invalid FormatString");
        }

        private static string marker = Guid.NewGuid().ToString();
    }
}
