/*
 * Backs the validator grid. It reports whether the current validator has unused parameter names
 * and copies generated validator or parameter code to the clipboard. It also chains behavior
 * creation to the validator behavior source. BrowseValidator offers BcfValidatorBase types, and
 * its callback retypes all selected validators in one Perform action named "Set Validator Type":
 * it removes empty parameter rows, recomputes, sets the type, recomputes, and then adds parameters
 * through each row's view.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using BcfEditor.Core.CodeGenerators;
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    public class ValidatorBindingSource : ProjectBindingSource<ValidatorTableViewModel, ValidatorRowViewModel, ValidatorRow>
    {
        public ValidatorBindingSource(BcfBindingSourceBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// False with no current row; otherwise true while the validator has any unused parameter
        /// name.
        /// </summary>
        public bool CanAddValidatorParameters
        {
            get
            {
                if (!this.HasRow)
                {
                    return false;
                }
                return this.CurrentRow.GetUnusedParameterNames().Length != 0;
            }
        }

        /// <summary>
        /// Same test, counting only mandatory parameter names.
        /// </summary>
        public bool CanAddMandatoryValidatorParameters
        {
            get
            {
                if (!this.HasRow)
                {
                    return false;
                }
                return this.CurrentRow.GetUnusedMandatoryParameterNames().Length != 0;
            }
        }

        public void GenerateValidatorCode()
        {
            // Generates code for the current row only, then passes it to the clipboard helper
            // together with the caption and message texts.
            string text = BcfCodeGenerator.GenerateValidatorCode(this.CurrentRow);
            Util.SetClipboardText(text, "Code Generator", "Nothing to create or add.");
        }

        public void GenerateOptionalParameterCode(BcfRow[] selectedRows)
        {
            string text = GetParameterCode(selectedRows, false);
            Util.SetClipboardText(text, "Code Generator", "Nothing to create or add.");
        }

        /// <summary>
        /// Casts each passed row to ValidatorParameterRow, skips rows whose Name is null or empty,
        /// and joins the generated snippets in the order the rows were given. Starting from
        /// string.Empty, an input with no named rows yields an empty string. Example: rows named A,
        /// empty and B give the code for A followed by the code for B. The mandatory flag is passed
        /// unchanged to every snippet.
        /// </summary>
        private static string GetParameterCode(BcfRow[] selectedRows, bool mandatory)
        {
            return (from ValidatorParameterRow p in selectedRows
                    where !string.IsNullOrEmpty(p.Name)
                    select p).Aggregate(string.Empty, delegate (string current, ValidatorParameterRow r)
                    {
                        return current + BcfCodeGenerator.GenerateParameterCode(r, mandatory);
                    });
        }

        /// <summary>
        /// Same path as GenerateOptionalParameterCode with mandatory set to true.
        /// </summary>
        public void GenerateMandatoryParameterCode(BcfRow[] selectedRows)
        {
            string text = GetParameterCode(selectedRows, true);
            Util.SetClipboardText(text, "Code Generator", "Nothing to create or add.");
        }

        /// <summary>
        /// Returns an empty array rather than null when no row is current.
        /// </summary>
        public string[] GetUnusedParameterNames()
        {
            if (!this.HasRow)
            {
                return new string[0];
            }
            return this.CurrentRow.GetUnusedParameterNames();
        }

        public void AddBehavior()
        {
            this.ViewManager.NavigateTo(this.CurrentRow);
            this.CurrentRowView.AddBehavior();
            // The behavior browser then acts on the validator behavior source's current row,
            // prepared by the two preceding calls.
            this.ViewManager.ValidatorBehaviorBindingSource.BrowseBehavior();
        }

        public void BrowseValidator()
        {
            this.ViewManager.NavigateTo(this.CurrentRow);
            this.BrowseBehavior<BcfValidatorBase>(CurrentRow.ValidatorTypeName, TypeBrowserSetValidatorTypeName, true, "Validator");
        }

        private void TypeBrowserSetValidatorTypeName(string typeName)
        {
            // Acts on every selected validator row, not only the current one; an empty selection
            // leaves the data untouched.
            BcfEditor.Core.Models.ValidatorRow[] rows = (from BcfEditor.Core.Models.ValidatorRow r in Grid.GetSelectedRows() select r).ToArray();
            if (rows.Length == 0)
            {
                return;
            }
            ViewManager.Perform(delegate
            {
                foreach (BcfEditor.Core.Models.ValidatorRow validatorRowToChange in rows)
                {
                    foreach (ValidatorParameterRow validatorParameterRow in validatorRowToChange.GetEmptyParameterRows())
                    {
                        validatorParameterRow.Delete();
                    }
                }
                // Compute runs between removing empty parameters and setting the type, and again
                // before AddValidatorParameters(false) runs on each row view.
                ViewManager.ProjectDataSet.CurrentTransaction.Compute();
                foreach (BcfEditor.Core.Models.ValidatorRow validatorRow2 in rows)
                {
                    validatorRow2.ValidatorTypeName = typeName;
                }
                ViewManager.ProjectDataSet.CurrentTransaction.Compute();
                foreach (BcfEditor.Core.Models.ValidatorRow validatorRowToChange in rows)
                {
                    ValidatorRowViewModel siblingRowView = this.CurrentTableView.GetRowView(validatorRowToChange);
                    siblingRowView.AddValidatorParameters(false);
                }
            }, "Set Validator Type");
        }
    }
}
