/*
 * Compares the framework name set in the project with the full name of the framework the type
 * system's resolver actually targeted, and reports a mismatch showing both names. The check is
 * skipped when Redirect is set, when the setting is blank, or when any link down to the resolver's
 * target framework is missing.
 */
using System.Diagnostics.CodeAnalysis;
using BcfEditor.Core.ParserLogic;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
    /// <summary>Issues business rule validation errors when a target framework does not match loaded types</summary>
    [SuppressMessage("Microsoft.Documentation", "CW1700:MissingXmlTag", Justification = "BCF Editor 3 Class Reference")]
    public class TypeSystemFrameworkNameValidator : BcfValidatorBase
    {
        /// <summary>Returns/Sets whether the validation is skipped</summary>
        [BcfProperty(Tagging = BcfParameterTagging.Path)]
        public bool Redirect { get; set; }

        /// <summary>Returns/Sets the name of the target framework</summary>
        [BcfMandatory(Tagging = BcfParameterTagging.Attribute)]
        public string Framework { get; set; }

        /// <summary>Returns/sets the type system we are trying to validate</summary>
        [BcfMandatory(Tagging = BcfParameterTagging.Path)]
        public TypeSystem2 TypeSystem { get; set; }

        /// <inheritdoc />            
        public override BcfValidatorMessage Validate()
        {
            if (Redirect)
                return null;
            if (string.IsNullOrWhiteSpace(Framework))
                return null;
            if (TypeSystem == null)
                return null;
            if (TypeSystem.ModuleLoaderResult == null)
                return null;
            if (TypeSystem.ModuleLoaderResult.Resolver == null)
                return null;
            if (TypeSystem.ModuleLoaderResult.Resolver.TargetFramework==null)
                return null;
            // The comparison is exact and case-sensitive. When the resolver used fallback nothing
            // is reported, so this message and the fallback validator's never both fire for one
            // resolver. Example: setting 'A' with resolver target 'B' and no fallback gives a
            // message, while the same with fallback gives none.
            if (TypeSystem.ModuleLoaderResult.Resolver.TargetFramework.FullName != Framework &&
                !TypeSystem.ModuleLoaderResult.Resolver.FrameworkFallback)
                return new ProjectValidatorMessage(false, true, false, $"Different target frameworks specified; setting: '{Framework}' dependency uses: '{TypeSystem.ModuleLoaderResult.Resolver.TargetFramework.FullName}'");
            return null;
        }
    }
}
