/*
 * Edits relation behavior rows. It reports whether the current row still has unused property
 * names, and it lets the user pick a behavior type for the selected grid rows. BrowseBehavior
 * opens a type browser. Its callback applies the chosen type to every selected row inside one
 * ViewManager.Perform action: it removes empty property rows first and adds properties for the new
 * type last.
 */
using System;
using System.Linq;

using BcfEditor.Core.Models;
using MelbeBex.BusinessModel.Behaviors;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    public class RelationBehaviorBindingSource : ProjectBindingSource<RelationBehaviorTableViewModel, RelationBehaviorRowViewModel, RelationBehaviorRow>
    {
        public RelationBehaviorBindingSource(BcfBindingSourceBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// False when no row is current; otherwise true while the current row reports at least one
        /// unused property name.
        /// </summary>
        public bool CanAddProperties
        {
            get
            {
                if (!this.HasRow)
                {
                    return false;
                }
                return this.CurrentRow.GetUnusedPropertyNames().Length != 0;
            }
        }

        /// <summary>
        /// Same rule as CanAddProperties, but it counts only unused mandatory property names.
        /// </summary>
        public bool CanAddMandatoryProperties
        {
            get
            {
                if (!this.HasRow)
                {
                    return false;
                }
                return this.CurrentRow.GetUnusedMandatoryPropertyNames().Length != 0;
            }
        }

        /// <summary>
        /// Returns an empty array, never null, when no row is current.
        /// </summary>
        public string[] GetUnusedPropertyNames()
        {
            if (!this.HasRow)
            {
                return new string[0];
            }
            return this.CurrentRow.GetUnusedPropertyNames();
        }

        public void BrowseBehavior()
        {
            this.ViewManager.NavigateTo(this.CurrentRow);
            // The browser starts from the current row's type name and offers
            // BcfRelationBehaviorItemBase types. The chosen name goes to
            // TypeBrowserSetBehaviorTypeName.
            BrowseBehavior<BcfRelationBehaviorItemBase>(this.CurrentRow.BehaviorTypeName, TypeBrowserSetBehaviorTypeName, true, "Relation Behavior Item");
        }

        private void TypeBrowserSetBehaviorTypeName(string typeName)
        {
            // Acts on all selected grid rows, not only the current one, and casts each to
            // RelationBehaviorRow. With no selection nothing changes.
            RelationBehaviorRow[] rows = (from RelationBehaviorRow r in this.Grid.GetSelectedRows() select r).ToArray();
            if (rows.Length == 0)
            {
                return;
            }
            this.ViewManager.Perform(delegate
            {
                foreach (RelationBehaviorRow relationBehaviorRow in rows)
                {
                    foreach (RelationBehaviorPropertyRow relationBehaviorPropertyRow in relationBehaviorRow.GetEmptyPropertyRows())
                    {
                        relationBehaviorPropertyRow.Delete();
                    }
                }
                // The order is fixed: delete empty property rows, Compute, set the type, Compute
                // again, then add properties through each row's view.
                this.ViewManager.ProjectDataSet.CurrentTransaction.Compute();
                foreach (RelationBehaviorRow relationBehaviorRow2 in rows)
                {
                    relationBehaviorRow2.BehaviorTypeName = typeName;
                }
                this.ViewManager.ProjectDataSet.CurrentTransaction.Compute();
                foreach (RelationBehaviorRow rowToChange in rows)
                {
                    RelationBehaviorRowViewModel siblingRowView = this.CurrentTableView.GetRowView(rowToChange);
                    siblingRowView.AddProperties(false);
                }
            }, "Set Relation Behavior Type");
        }
    }
}
