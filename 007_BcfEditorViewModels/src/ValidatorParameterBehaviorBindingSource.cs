/*
 * Edits the behavior rows attached to validator parameters. The two Can properties enable actions
 * while the current row has unused property names. BrowseBehavior offers
 * BcfParameterBehaviorItemBase types, the same base and title that parameter behaviors use. The
 * callback retypes all selected rows in one Perform action named "Set Validator Parameter Behavior
 * Type": it deletes empty property rows, recomputes, sets the type, recomputes, and then adds
 * properties through each row's view.
 */
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel.Behaviors;
using MelbeBex.BusinessModel;
using System.Linq;

using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    public class ValidatorParameterBehaviorBindingSource : ProjectBindingSource<ValidatorParameterBehaviorTableViewModel, ValidatorParameterBehaviorRowViewModel, ValidatorParameterBehaviorRow>
    {
        public ValidatorParameterBehaviorBindingSource(BcfBindingSourceBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// False without a current row; otherwise true while at least one property name is unused.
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
        /// Same test as CanAddProperties, restricted to mandatory names.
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
        /// Returns an empty array, never null, when no row is current.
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
            // Starts from the current row's type name; the chosen name goes to
            // TypeBrowserSetBehaviorTypeName.
            this.BrowseBehavior<BcfParameterBehaviorItemBase>(CurrentRow.BehaviorTypeName, TypeBrowserSetBehaviorTypeName, true, "Parameter Behavior Item");
        }

        private void TypeBrowserSetBehaviorTypeName(string typeName)
        {
            // Uses every selected grid row, cast to ValidatorParameterBehaviorRow, not just the
            // current one; nothing happens with an empty selection.
            ValidatorParameterBehaviorRow[] rows = (from ValidatorParameterBehaviorRow r in this.Grid.GetSelectedRows() select r).ToArray();
            if (rows.Length == 0)
            {
                return;
            }
            this.ViewManager.Perform(delegate
            {
                foreach (ValidatorParameterBehaviorRow validatorParameterBehaviorRow in rows)
                {
                    foreach (ValidatorParameterBehaviorPropertyRow validatorParameterBehaviorPropertyRow in validatorParameterBehaviorRow.GetEmptyPropertyRows())
                    {
                        validatorParameterBehaviorPropertyRow.Delete();
                    }
                }
                // Compute runs once after the deletions and once after the type change, before
                // each row view calls AddProperties(false).
                this.ViewManager.ProjectDataSet.CurrentTransaction.Compute();
                foreach (ValidatorParameterBehaviorRow validatorParameterBehaviorRow2 in rows)
                {
                    validatorParameterBehaviorRow2.BehaviorTypeName = typeName;
                }
                this.ViewManager.ProjectDataSet.CurrentTransaction.Compute();
                foreach (ValidatorParameterBehaviorRow rowToChange in rows)
                {
                    ValidatorParameterBehaviorRowViewModel siblingRowView = this.CurrentTableView.GetRowView(rowToChange);
                    siblingRowView.AddProperties(false);
                }
            }, "Set Validator Parameter Behavior Type");
        }
    }
}
