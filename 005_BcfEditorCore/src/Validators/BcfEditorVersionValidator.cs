/*
 * Reports when a referenced business-model library differs from this editor in major or minor
 * version. It checks the core, forms and WPF modules in that order and returns only the first
 * mismatch.
 */
using MelbeBex.BusinessModel;
using System;

namespace BcfEditor.Core.Validators
{
    using Types;

    internal sealed class BcfEditorVersionValidator : BcfValidatorBase
    {
        [BcfMandatory(Tagging = BcfParameterTagging.DefaultValueCount)]
        public TypeSystem2 TypeSystem2 { get; set; }

        [BcfProperty(Tagging = BcfParameterTagging.TableId)]
        public bool UsePrevious { get; set; }

        [BcfMandatory(Tagging = BcfParameterTagging.TableId)]
        public string Filename { get; set; }

        private static Version GetEditorVersion()
        {
            return typeof(BcfEditorVersionValidator).Assembly.GetName().Version;
        }

        public override BcfValidatorMessage Validate()
        {
            // Nothing is checked without a type system or when UsePrevious is set.
            if (this.TypeSystem2 == null || this.UsePrevious)
            {
                return null;
            }

            var editorVersion = GetEditorVersion();

            foreach (var module in this.TypeSystem2.GetBcfModules())
            {
                var asmVersion = module.Assembly.Name.Version;

                // Build and revision numbers are ignored: with editor 3.2, library 3.1.9 is
                // outdated, 4.0 is newer, and 3.2.7 passes.
                if (asmVersion.Major < editorVersion.Major || (asmVersion.Major == editorVersion.Major && asmVersion.Minor < editorVersion.Minor))
                {
                    return new ProjectValidatorMessage(this.Filter, false, true, false, string.Format("assembly outdated. please update: v{1} - {0} ", module.FullyQualifiedName, module.Assembly.Name.Version));
                }

                if (asmVersion.Major > editorVersion.Major || (asmVersion.Major == editorVersion.Major && asmVersion.Minor > editorVersion.Minor))
                {
                    // ToString(2) prints only major.minor, for example '4.0'.
                    return new ProjectValidatorMessage(this.Filter, true, false, false, "BCF Editor v{0} needed. A referenced BCF Library assembly is newer than this Editor.", asmVersion.ToString(2));
                }
            }

            return null;
        }

        /// <summary>
        /// Passed to every message this validator creates: string cells that are null or empty and
        /// bool cells holding false are rejected, and every other cell passes, including a bool
        /// cell holding null.
        /// </summary>
        private bool Filter(BcfCell cell)
        {
            if (cell.Column.Behavior.DataType == typeof(string))
            {
                if (string.IsNullOrEmpty((string)cell.Value))
                {
                    return false;
                }
            }

            if (cell.Column.Behavior.DataType == typeof(bool))
            {
                if (cell.Value != null && ((bool)cell.Value) == false)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
