/*
 * Edits parameter behavior rows. CanAddProperties and CanAddMandatoryProperties enable actions
 * while the current row has unused property names. BrowseBehavior opens a type browser limited to
 * BcfParameterBehaviorItemBase. Its callback retypes every selected row in one Perform action
 * named "Set Parameter Behavior Type": it drops empty property rows, recomputes, sets the type,
 * recomputes, and then has each row's view add properties.
 */
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel.Behaviors;
using MelbeBex.BusinessModel;
using System.Linq;

using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    public class ParameterBehaviorBindingSource : ProjectBindingSource<ParameterBehaviorTableViewModel, ParameterBehaviorRowViewModel, ParameterBehaviorRow>
    {
        public ParameterBehaviorBindingSource(BcfBindingSourceBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// No current row gives false; otherwise the result is true when any property name is still
        /// unused.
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
        /// Like CanAddProperties, but it looks only at mandatory names.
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
        /// Empty array when no row is current, so callers can always enumerate the result.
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
            // Seeds the browser with the current row's type name and passes
            // TypeBrowserSetBehaviorTypeName as the callback for the chosen type.
            this.BrowseBehavior<BcfParameterBehaviorItemBase>(CurrentRow.BehaviorTypeName, TypeBrowserSetBehaviorTypeName, true, "Parameter Behavior Item");
        }

        private void TypeBrowserSetBehaviorTypeName(string typeName)
        {
            // Takes the whole grid selection cast to ParameterBehaviorRow, so one choice retypes
            // several rows; an empty selection returns before any change.
            ParameterBehaviorRow[] rows = (from ParameterBehaviorRow r in this.Grid.GetSelectedRows() select r).ToArray();
            if (rows.Length == 0)
            {
                return;
            }
            this.ViewManager.Perform(delegate
            {
                foreach (ParameterBehaviorRow parameterBehaviorRow in rows)
                {
                    foreach (ParameterBehaviorPropertyRow parameterBehaviorPropertyRow in parameterBehaviorRow.GetEmptyPropertyRows())
                    {
                        parameterBehaviorPropertyRow.Delete();
                    }
                }
                // Compute sits between the steps, so the deletions are computed before the type is
                // set and the new type before AddProperties(false) runs.
                this.ViewManager.ProjectDataSet.CurrentTransaction.Compute();
                foreach (ParameterBehaviorRow parameterBehaviorRow2 in rows)
                {
                    parameterBehaviorRow2.BehaviorTypeName = typeName;
                }
                this.ViewManager.ProjectDataSet.CurrentTransaction.Compute();
                foreach (ParameterBehaviorRow rowToChange in rows)
                {
                    ParameterBehaviorRowViewModel siblingRowView = this.CurrentTableView.GetRowView(rowToChange);
                    siblingRowView.AddProperties(false);
                }
            }, "Set Parameter Behavior Type");
        }
    }
}
