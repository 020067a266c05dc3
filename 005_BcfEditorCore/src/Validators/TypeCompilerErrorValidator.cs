/*
 * Reports compiler errors of a parsed type unless switched off. The static overload holds the
 * error check and can be called with any compiled type.
 */
using System;
using BcfEditor.Core.ParserLogic;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
    internal sealed class TypeCompilerErrorValidator : BcfValidatorBase
    {
        [BcfMandatory]
        public string UserInput { get; set; }

        [BcfProperty]
        public string DisabledWhenUserInput { get; set; }

        [BcfMandatory]
        public CompiledType ParserResult { get; set; }

        [BcfProperty]
        public bool? Disabled { get; set; }

        [BcfProperty]
        public bool? Enabled { get; set; }

        public override BcfValidatorMessage Validate()
        {
            // A null Disabled or Enabled means unset, so only an explicit true or an explicit
            // false, respectively, skips the check.
            if (Disabled == true) return null;
            if (Enabled == false) return null;
            // This is plain string equality, so two null values also skip.
            if (UserInput == DisabledWhenUserInput) return null;

            var type = ParserResult;
            return Validate(type);
        }

        internal static BcfValidatorMessage Validate(CompiledType type)
        {
            if (type == null) return null;
            if (type.ErrorMessages == null) return null;
            if (type.ErrorMessages.Length == 0) return null;
            // All errors are joined one per line into the single format placeholder.
            return new ProjectValidatorMessage(true, false, false, "error: {0}", string.Join(Environment.NewLine, type.ErrorMessages));
        }
    }
}
