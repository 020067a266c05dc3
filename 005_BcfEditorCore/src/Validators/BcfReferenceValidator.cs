/*
 * Reports a missing business-model library reference when Enabled is set. It checks for the core,
 * forms or WPF library, depending on which view-model flags are set, and returns the first one
 * missing.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
    using Types;

    internal sealed class BcfReferenceValidator : BcfValidatorBase
    {
        #region Properties

        [BcfMandatory(Tagging = BcfParameterTagging.DefaultValueCount)]
        public TypeSystem2 TypeSystem2 { get; set; }

        [BcfMandatory(Tagging = BcfParameterTagging.TableId)]
        public string Filename { get; set; }

        [BcfProperty(Tagging = BcfParameterTagging.TableId)]
        public bool UsePrevious { get; set; }

        [BcfProperty(Tagging = BcfParameterTagging.DefaultValueCount)]
        public bool Forms { get; set; }

        [BcfProperty(Tagging = BcfParameterTagging.DefaultValueCount)]
        public bool Wpf { get; set; }

        [BcfMandatory(Tagging = BcfParameterTagging.DefaultValueCount)]
        public bool Enabled { get; set; }

        [BcfProperty(Tagging = BcfParameterTagging.DefaultValueCount)]
        public bool Fatal { get; set; }

        #endregion

        public override BcfValidatorMessage Validate()
        {
            if (!this.Enabled)
            {
                return null;
            }

            // The core reference is demanded only when neither Forms nor Wpf is set; with either
            // flag, only that flag's module is checked. Fatal is passed both to the constructor
            // and to the Fatal property.
            if (!this.Forms && !this.Wpf && this.TypeSystem2.BcfCoreModule == null)
            {
                return new ProjectValidatorMessage(this.Filter, this.Fatal, false, false, "missing MelbeBex.BusinessModel.dll reference")
                    {
                        Fatal = this.Fatal
                    };
            }

            // Forms is checked before Wpf, so with both set and both missing only the forms
            // message appears.
            if (this.Forms && this.TypeSystem2.BcfFormsModule == null)
            {
                return new ProjectValidatorMessage(this.Filter, false, true, false, "missing MelbeBex.ViewModel.Forms.dll reference");
            }

            if (this.Wpf && this.TypeSystem2.BcfWpfModule == null)
            {
                return new ProjectValidatorMessage(this.Filter, false, true, false, "missing MelbeBex.ViewModel.Windwos.dll reference");
            }

            return null;
        }

        /// <summary>
        /// Same rule as the version validator's Filter: null or empty strings and false bools are
        /// rejected, and everything else passes, including a null bool.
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
