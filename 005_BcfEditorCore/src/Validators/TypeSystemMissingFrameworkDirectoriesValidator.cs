/*
 * Reports framework reference directories that the type system's resolver could not find, together
 * with the target framework that needed them. Redirect skips the check. The chain from the type
 * system down to the resolver's target framework must be complete before the missing list is read.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using BcfEditor.Core.ParserLogic;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
    /// <summary>Issues business rule validation errors if one or more framework reference paths has not been found</summary>
    [SuppressMessage("Microsoft.Documentation", "CW1700:MissingXmlTag", Justification = "BCF Editor 3 Class Reference")]
    public class TypeSystemMissingFrameworkDirectoriesValidator : BcfValidatorBase
    {
        /// <summary>Returns/Sets whether the validation should be skipped</summary>
        [BcfProperty(Tagging = BcfParameterTagging.Path)]
        public bool Redirect { get; set; }

        /// <summary>Returns/Sets the type system we are trying to validate</summary>
        [BcfMandatory(Tagging = BcfParameterTagging.Path)]
        public TypeSystem2 TypeSystem { get; set; }

        /// <summary>Returns/Sets the file name of the project</summary>
        [BcfMandatory(Tagging = BcfParameterTagging.Attribute)]
        public string ProjectFileName { get; set; }

        /// <inheritdoc />
        public override BcfValidatorMessage Validate()
        {
            if (Redirect)
                return null;
            if (TypeSystem == null)
                return null;
            if (TypeSystem.ModuleLoaderResult == null)
                return null;
            if (TypeSystem.ModuleLoaderResult.Resolver == null)
                return null;
            // The target framework is needed only for its full name in the message.
            if (TypeSystem.ModuleLoaderResult.Resolver.TargetFramework==null)
                return null;
            var missingDirectories = TypeSystem.ModuleLoaderResult.Resolver.MissingFrameWorkDirs;
            // An empty list yields no message. Each directory is wrapped in single quotes and
            // joined with '; ', and the whole list is quoted again, so directories X and Y read
            // ''X'; 'Y''.
            if(missingDirectories.Any())
                return new ProjectValidatorMessage(false, true, false, $"Target framework reference directory not found: '{string.Join("; ", missingDirectories.Select(i => "'" + i + "'"))}' dependency uses: '{TypeSystem.ModuleLoaderResult.Resolver.TargetFramework.FullName}'");
            return null;
        }
    }
}
