using BcfEditor.Core;
using BcfEditor.Core.Models;
using BcfEditor.ViewModels.BindingSources;
using MelbeBex;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.UndoSerialization;
using MelbeBex.ViewModel.Forms;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace BcfEditor.ViewModels
{
    public sealed partial class ProjectViewManager : BcfHierarchicalViewManager, IViewManager
    {
        #region Properties (private fields)

        /// <summary>
        /// Set once the binding sources exist. Until then every Adjust*Properties call returns
        /// without touching the repositories.
        /// </summary>
        private bool _bindingsourcesInitialized;

        #endregion

		#region Methods (irregular columns)

		/// <summary>
		/// Keeps the column grid's option columns in step with the column option properties. There
		/// is one "Option.{id}" property per option, and stale descriptors are dropped. The three
		/// methods below do the same for tables, rules and relations.
		/// </summary>
		private void AdjustColumnProperties()
        {
            // Before initialization the binding source lists and their repositories may not be
            // ready, so the call is a no-op rather than a failure.
            if (!_bindingsourcesInitialized)
                return;

            var repository = ColumnBindingSource.List.Repository;
            var propertyDescriptorCollection = repository.GetRowViewProperties();

            // Starts as the removal set: every descriptor not marked with CustomColumnAttribute.
            // Each name that still matches a current option is struck out in the loop, so whatever
            // is left afterwards is removed.
            var fixedProperties = propertyDescriptorCollection.Cast<PropertyDescriptor>().Where(x => !x.GetCustomAttributes<CustomColumnAttribute>().Any()).ToList();
            // New descriptors are added in ProperyOrder order, so on a first pass the grid columns
            // follow the option order. A descriptor that already exists is kept where it is and is
            // not moved.
            foreach (var columnOptionsPropertyRowView in ColumnOptionsPropertyBindingSource.List.OrderBy(x => x.ColumnOptionsPropertyRow.ProperyOrder))
            {
                // The name is built only from the option id, so renaming an option keeps its
                // column. Two options with the same id would map to one column.
                string propName = $"Option.{columnOptionsPropertyRowView.ColumnOptionsPropertyId}";
                // The lookup searches the snapshot taken before the loop, so descriptors added in
                // this pass are not seen by it. Duplicate ids in the list would therefore add a
                // second descriptor with the same name.
                var prop = propertyDescriptorCollection.Find(propName, true);
                if (prop == null)
                {
                    // The row's value is read through ColumnOptionInColumnRelation. The predicate
                    // accepts a row only when its holder chain reaches this exact option, and the
                    // null checks keep rows without a holder from throwing. The add callback
                    // creates a holder for this option. Missing values show as an empty string.
                    // The setter does nothing when the row has no holder, and a null value is
                    // passed on as null.
                    prop = new BcfReflectedRowViewPropertyDescriptor(propName, nameof(BcfValueRowView.ValueCode), DataSet.ColumnOptionInColumnRelation, false,
                                                    rv => ((BcfColumnRowView)rv).ColumnOptionInColumnRowView != null
                                                            && ((BcfColumnRowView)rv).ColumnOptionInColumnRowView.ValueHolderRowView != null
                                                            && ((BcfColumnRowView)rv).ColumnOptionInColumnRowView.ValueHolderRowView.ColumnOptionsPropertyRowView != null
                                                            && ((BcfColumnRowView)rv).ColumnOptionInColumnRowView.ValueHolderRowView.ColumnOptionsPropertyRowView == columnOptionsPropertyRowView,
                                                    (rv, op) => ((BcfColumnRowView)rv).AddHolder(columnOptionsPropertyRowView),
                                                    string.Empty, (rv, v) => ((BcfColumnRowView)rv).ColumnOptionInColumnHolder?.SetValueCode(v?.ToString()),
                                                    false, typeof(string));
                    // Added to the repository, not to the local snapshot, which is why the lookup
                    // above never finds it in the same pass.
                    repository.AddProperty(prop);
                }
                // Any descriptor with this name counts as still wanted, whether it was just added
                // or already existed, so it survives the removal below.
                fixedProperties.RemoveAll(x => x.Name == propName);
            }
            // When nothing is left, no removal runs and the repository is untouched. Removal goes
            // by name, after the loop has finished with the snapshot.
            if (fixedProperties.Count != 0)
            {
                foreach (var prop in fixedProperties)
                {
                    repository.RemoveProperty(prop.Name);
                }
            }
        }

        #endregion

        #region Methods (irregular other tables)

        /// <summary>
        /// Table counterpart of AdjustColumnProperties. It uses TableOptionsPropertyBindingSource,
        /// TableOptionInTableRelation and BcfTableRowView, with the same naming, ordering and
        /// removal rules.
        /// </summary>
        private void AdjustTableProperties()
        {
            if (!_bindingsourcesInitialized)
                return;

            var repository = TableBindingSource.List.Repository;
            var propertyDescriptorCollection = repository.GetRowViewProperties();

            var fixedProperties = propertyDescriptorCollection.Cast<PropertyDescriptor>().Where(x => !x.GetCustomAttributes<CustomColumnAttribute>().Any()).ToList();
            foreach (var columnOptionsPropertyRowView in TableOptionsPropertyBindingSource.List.OrderBy(x => x.TableOptionsPropertyRow.ProperyOrder))
            {
                string propName = $"Option.{columnOptionsPropertyRowView.TableOptionsPropertyId}";
                var prop = propertyDescriptorCollection.Find(propName, true);
                if (prop == null)
                {
                    prop = new BcfReflectedRowViewPropertyDescriptor(propName, nameof(BcfValueRowView.ValueCode), DataSet.TableOptionInTableRelation, false,
                                                    rv => ((BcfTableRowView)rv).TableOptionInTableRowView != null
                                                            && ((BcfTableRowView)rv).TableOptionInTableRowView.ValueHolderRowView != null
                                                            && ((BcfTableRowView)rv).TableOptionInTableRowView.ValueHolderRowView.TableOptionsPropertyRowView != null
                                                            && ((BcfTableRowView)rv).TableOptionInTableRowView.ValueHolderRowView.TableOptionsPropertyRowView == columnOptionsPropertyRowView,
                                                    (rv, op) => ((BcfTableRowView)rv).AddHolder(columnOptionsPropertyRowView),
                                                    string.Empty, (rv, v) => ((BcfTableRowView)rv).TableOptionInTableHolder?.SetValueCode(v?.ToString()),
                                                    false, typeof(string));
                    repository.AddProperty(prop);
                }
                fixedProperties.RemoveAll(x => x.Name == propName);
            }
            if (fixedProperties.Count != 0)
            {
                foreach (var prop in fixedProperties)
                {
                    repository.RemoveProperty(prop.Name);
                }
            }
        }

        #endregion

        #region Methods (irregular rules0)

        /// <summary>
        /// Rule counterpart of AdjustColumnProperties. It uses RuleOptionsPropertyBindingSource,
        /// RuleOptionInRuleRelation and BcfRuleRowView, with the same naming, ordering and removal
        /// rules.
        /// </summary>
        private void AdjustRuleProperties()
        {
            if (!_bindingsourcesInitialized)
                return;

			var repository = RuleBindingSource.List.Repository;
			var propertyDescriptorCollection = repository.GetRowViewProperties();

			var fixedProperties = propertyDescriptorCollection.Cast<PropertyDescriptor>().Where(x => !x.GetCustomAttributes<CustomColumnAttribute>().Any()).ToList();
			foreach (var columnOptionsPropertyRowView in RuleOptionsPropertyBindingSource.List.OrderBy(x => x.RuleOptionsPropertyRow.ProperyOrder))
			{
				string propName = $"Option.{columnOptionsPropertyRowView.RuleOptionsPropertyId}";
				var prop = propertyDescriptorCollection.Find(propName, true);
				if (prop == null)
				{
					prop = new BcfReflectedRowViewPropertyDescriptor(propName, nameof(BcfValueRowView.ValueCode), DataSet.RuleOptionInRuleRelation, false,
													rv => ((BcfRuleRowView)rv).RuleOptionInRuleRowView != null
															&& ((BcfRuleRowView)rv).RuleOptionInRuleRowView.ValueHolderRowView != null
															&& ((BcfRuleRowView)rv).RuleOptionInRuleRowView.ValueHolderRowView.RuleOptionsPropertyRowView != null
															&& ((BcfRuleRowView)rv).RuleOptionInRuleRowView.ValueHolderRowView.RuleOptionsPropertyRowView == columnOptionsPropertyRowView,
													(rv, op) => ((BcfRuleRowView)rv).AddHolder(columnOptionsPropertyRowView),
													string.Empty, (rv, v) => ((BcfRuleRowView)rv).RuleOptionInRuleHolder?.SetValueCode(v?.ToString()),
													false, typeof(string));
					repository.AddProperty(prop);
				}
				fixedProperties.RemoveAll(x => x.Name == propName);
			}
            if (fixedProperties.Count != 0)
			{
				foreach (var prop in fixedProperties)
				{
					repository.RemoveProperty(prop.Name);
				}
			}
        }

        #endregion

        #region Methods (irregular relations)

        /// <summary>
        /// Relation counterpart of AdjustColumnProperties. It uses
        /// RelationOptionsPropertyBindingSource, RelationOptionInRelationRelation and
        /// BcfRelationRowView, with the same naming, ordering and removal rules.
        /// </summary>
        private void AdjustRelationProperties()
        {
            if (!_bindingsourcesInitialized)
                return;

            var repository = RelationBindingSource.List.Repository;
            var propertyDescriptorCollection = repository.GetRowViewProperties();

            var fixedProperties = propertyDescriptorCollection.Cast<PropertyDescriptor>().Where(x => !x.GetCustomAttributes<CustomColumnAttribute>().Any()).ToList();
            foreach (var columnOptionsPropertyRowView in RelationOptionsPropertyBindingSource.List.OrderBy(x => x.RelationOptionsPropertyRow.ProperyOrder))
            {
                string propName = $"Option.{columnOptionsPropertyRowView.RelationOptionsPropertyId}";
                var prop = propertyDescriptorCollection.Find(propName, true);
                if (prop == null)
                {
                    prop = new BcfReflectedRowViewPropertyDescriptor(propName, nameof(BcfValueRowView.ValueCode), DataSet.RelationOptionInRelationRelation, false,
                                                    rv => ((BcfRelationRowView)rv).RelationOptionInRelationRowView != null
                                                            && ((BcfRelationRowView)rv).RelationOptionInRelationRowView.ValueHolderRowView != null
                                                            && ((BcfRelationRowView)rv).RelationOptionInRelationRowView.ValueHolderRowView.RelationOptionsPropertyRowView != null
                                                            && ((BcfRelationRowView)rv).RelationOptionInRelationRowView.ValueHolderRowView.RelationOptionsPropertyRowView == columnOptionsPropertyRowView,
                                                    (rv, op) => ((BcfRelationRowView)rv).AddHolder(columnOptionsPropertyRowView),
                                                    string.Empty, (rv, v) => ((BcfRelationRowView)rv).RelationOptionInRelationHolder?.SetValueCode(v?.ToString()),
                                                    false, typeof(string));
                    repository.AddProperty(prop);
                }
				fixedProperties.RemoveAll(x => x.Name == propName);
            }
            if (fixedProperties.Count != 0)
            {
                foreach (var prop in fixedProperties)
                {
                    repository.RemoveProperty(prop.Name);
                }
            }
        }

        #endregion
    }
}
