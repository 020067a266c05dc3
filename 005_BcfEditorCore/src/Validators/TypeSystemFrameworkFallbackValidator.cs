/*
 * Reports when the module resolver of a type system had to fall back because the target framework
 * was not recognized, naming the framework whose types were loaded instead. Redirect turns the
 * check off. Each link from the type system down to the resolver must be present before its
 * fallback flag is read, and ProjectFileName is not consulted.
 */
using System.Diagnostics.CodeAnalysis;
using BcfEditor.Core.ParserLogic;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
    /// <summary>Issues business rule validation errors when a type system uses framework fallback</summary>
    [SuppressMessage("Microsoft.Documentation", "CW1700:MissingXmlTag", Justification = "BCF Editor 3 Class Reference")]
    public class TypeSystemFrameworkFallbackValidator : BcfValidatorBase
    {
        /// <summary>Returns/Sets whether the validation is skipped</summary>
        [BcfProperty(Tagging = BcfParameterTagging.Path)]
        public bool Redirect { get; set; }

        /// <summary>Returns/Sets the file name of the project</summary>
        [BcfMandatory(Tagging = BcfParameterTagging.Attribute)]
        public string ProjectFileName { get; set; }

        /// <summary>Returns the name of the target frmework</summary>
        [BcfMandatory(Tagging = BcfParameterTagging.Attribute)]
        public string FrameworkUsed { get; set; }


        /// <summary>Returns/sets the type system we are trying to validate</summary>
        [BcfMandatory(Tagging = BcfParameterTagging.Path)]
        public TypeSystem2 TypeSystem { get; set; }

        /// <inheritdoc />            
        public override BcfValidatorMessage Validate()
        {
            if (Redirect)
                return null;
            // Any missing link in the chain to the resolver yields no message rather than an
            // error.
            if (TypeSystem == null)
                return null;
            if (TypeSystem.ModuleLoaderResult == null)
                return null;
            if (TypeSystem.ModuleLoaderResult.Resolver == null)
                return null;
            // FrameworkUsed appears only in the message text and is not compared with anything.
            if(TypeSystem.ModuleLoaderResult.Resolver.FrameworkFallback)
                return new ProjectValidatorMessage(false, true, false, $"Target framework not recognized; loaded types of '{FrameworkUsed}'");
            return null;
        }
    }
}
