/*
 * Compiles the property type's source in the given compiler context and reports a project message
 * naming the type and context when compilation yields error messages. It runs only when both
 * enable conditions hold, the skip flag is off, a context is set and there is source to compile.
 */
using System.Diagnostics.CodeAnalysis;
using BcfEditor.Core.ParserLogic;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
    /// <summary>Issues business rule validation errors when a property type cannot be compiled</summary>
    [SuppressMessage("Microsoft.Documentation", "CW1700:MissingXmlTag", Justification = "BCF Editor 3 Class Reference")]
    public class PropertyTypeContextValidator : BcfValidatorBase
    {
        /// <summary>Returns/Sets the type compiler context</summary>
        [BcfMandatoryAttribute(Tagging = BcfParameterTagging.Path)]
        public CompilerContext Context { get; set; }

        /// <summary>Returns/Sets the type name</summary>
        [BcfMandatoryAttribute(Tagging = BcfParameterTagging.Path)]
        public string PropertyTypeName { get; set; }

        /// <summary>Returns/Sets the property type source code</summary>
        [BcfMandatoryAttribute(Tagging = BcfParameterTagging.Attribute)]
        public string PropertyTypeCsCode { get; set; }

        /// <summary>Returns/Sets the first condition required for the validation</summary>
        [BcfMandatoryAttribute(Tagging = BcfParameterTagging.Path)]
        public bool Enabled1 { get; set; }

        /// <summary>Returns/Sets the second condition required for the validation</summary>
        [BcfMandatoryAttribute(Tagging = BcfParameterTagging.Path)]
        public bool Enabled2 { get; set; }

        /// <summary>Returns/Sets whether the validation is skipped</summary>
        [BcfMandatoryAttribute(Tagging = BcfParameterTagging.Path)]
        public bool Disabled { get; set; }

        /// <summary>Returns/Sets the name of the compiler context</summary>
        [BcfMandatoryAttribute(Tagging = BcfParameterTagging.Path)]
        public string ContextName { get; set; }
        /// <inheritdoc />
        public override BcfValidatorMessage Validate()
        {
            // Any one of these conditions ends validation with no message, so an empty source
            // string is never compiled.
            if (!Enabled1 || !Enabled2 || Disabled || Context == null || string.IsNullOrEmpty(PropertyTypeCsCode))
                return null;
            // The compiled result is used only for its error messages and is then discarded.
            var result = Context.Compile(PropertyTypeCsCode, false);
            // Only the presence of an ErrorMessages value is tested, not its length.
            // PropertyTypeName and ContextName serve only to build the message text.
            if (result.ErrorMessages != null)
            {
                return new ProjectValidatorMessage(false, true, false, $"Cannot compile type '{PropertyTypeName}' in '{ContextName}' context. (missing reference?)");
            }
            return null;
        }
    }
}
