/*
 * Edits validator behavior rows. It exposes whether the current row has unused property names and
 * a browser limited to BcfValidatorBehaviorItemBase types. The browser's callback applies the
 * chosen type to every selected row within one Perform action named "Set Validator Behavior Type":
 * it deletes empty property rows, recomputes, sets the type, recomputes, and then calls
 * AddProperties(false) on each row's view.
 */
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel.Behaviors;
using MelbeBex.BusinessModel;
using System.Linq;

using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    public class ValidatorBehaviorBindingSource : ProjectBindingSource<ValidatorBehaviorTableViewModel, ValidatorBehaviorRowViewModel, ValidatorBehaviorRow>
    {
        public ValidatorBehaviorBindingSource(BcfBindingSourceBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// False with no current row; otherwise true when any property name is still unused.
        /// </summary>
        public bool CanAddProperties
        {
            get
            {
                if (!HasRow)
                {
                    return false;
                }
                return CurrentRow.GetUnusedPropertyNames().Length != 0;
            }
        }

        /// <summary>
        /// As CanAddProperties, counting only mandatory names.
        /// </summary>
        public bool CanAddMandatoryProperties
        {
            get
            {
                if (!HasRow)
                {
                    return false;
                }
                return CurrentRow.GetUnusedMandatoryPropertyNames().Length != 0;
            }
        }

        /// <summary>
        /// An empty array when no row is current.
        /// </summary>
        public string[] GetUnusedPropertyNames()
        {
            if (!HasRow)
            {
                return new string[0];
            }
            return CurrentRow.GetUnusedPropertyNames();
        }

        public void BrowseBehavior()
        {
            ViewManager.NavigateTo(CurrentRow);
            // Starts the browser at the current row's type name and sends the choice to
            // TypeBrowserSetBehaviorTypeName.
            this.BrowseBehavior<BcfValidatorBehaviorItemBase>(CurrentRow.BehaviorTypeName, TypeBrowserSetBehaviorTypeName, true, "Validator Behavior Item");
        }

        private void TypeBrowserSetBehaviorTypeName(string typeName)
        {
            // The selection, not the current row, decides which rows change; each is cast to
            // ValidatorBehaviorRow, and an empty selection ends here.
            ValidatorBehaviorRow[] rows = (from ValidatorBehaviorRow r in this.Grid.GetSelectedRows() select r).ToArray();
            if (rows.Length == 0)
            {
                return;
            }
            this.ViewManager.Perform(delegate
            {
                foreach (ValidatorBehaviorRow validatorBehaviorRow in rows)
                {
                    foreach (ValidatorBehaviorPropertyRow validatorBehaviorPropertyRow in validatorBehaviorRow.GetEmptyPropertyRows())
                    {
                        validatorBehaviorPropertyRow.Delete();
                    }
                }
                // Compute follows the deletions and again the type change, so property rows are
                // added last.
                this.ViewManager.ProjectDataSet.CurrentTransaction.Compute();
                foreach (ValidatorBehaviorRow validatorBehaviorRow2 in rows)
                {
                    validatorBehaviorRow2.BehaviorTypeName = typeName;
                }
                this.ViewManager.ProjectDataSet.CurrentTransaction.Compute();
                foreach (ValidatorBehaviorRow rowToChange in rows)
                {
                    ValidatorBehaviorRowViewModel siblingRowView = this.CurrentTableView.GetRowView(rowToChange);
                    siblingRowView.AddProperties(false);
                }
            }, "Set Validator Behavior Type");
        }
    }
}
