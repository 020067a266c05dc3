/*
 * Keeps the dynamic "Option.<id>" properties of the column, table, rule and relation row views in
 * step with the current option-property rows. Each Adjust method reads its repository's
 * descriptors and adds a descriptor for each option property that has none. It then removes every
 * "Option." descriptor whose option no longer exists. Values written through a new descriptor
 * create option rows inside Perform, under a named action. All four methods share
 * _bindingsourcesInitialized and do nothing while it is false.
 */
using BcfEditor.Core;
using BcfEditor.Core.Models;
using BcfEditor.ViewModels.BindingSources;
using MelbeBex;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.UndoSerialization;
using MelbeBex.ViewModel.Forms;
using System.Collections.Generic;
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
        /// Gate for all four Adjust methods: while false they return before reading any binding
        /// source or repository.
        /// </summary>
        private bool _bindingsourcesInitialized;

        #endregion

		#region Methods (irregular columns)

		/// <summary>
		/// Reconciles the column repository with ColumnOptionsPropertyBindingSource. Example:
		/// options with ids 3 and 7, and existing descriptors Option.3 and Option.5. Option.3 is
		/// found and struck from the stale list, Option.7 is created and added, and Option.5 is
		/// left over and removed.
		/// </summary>
		private void AdjustColumnProperties()
        {
            if (!_bindingsourcesInitialized)
                return;

            // Descriptors are added to and removed from this repository, not from the binding
            // source's own view.
            var repository = ColumnBindingSource.List.Repository;
            var propertyDescriptorCollection = repository.GetRowViewProperties();

            // Starts as the removal set: every "Option." descriptor. Each name that still matches a
            // current option is struck out in the loop, so whatever is left afterwards is removed.
            var staleProperties = propertyDescriptorCollection.Cast<PropertyDescriptor>().Where(x => x.Name.StartsWith("Option.")).ToList();
            // New descriptors are added in Position order, so on a first pass the grid columns
            // follow the option order. A descriptor that already exists is kept where it is and is
            // not moved.
            foreach (var columnOptionsPropertyRowView in ColumnOptionsPropertyBindingSource.List.OrderBy(x => x.Position))
            {
                string propName = $"Option.{columnOptionsPropertyRowView.ColumnOptionsPropertyId}";
                // The second argument makes the lookup ignore case, while the stale filter and the
                // strike-out below compare names exactly.
                var prop = propertyDescriptorCollection.Find(propName, true);
                if (prop == null)
                {
                    // The row's value is read through ColumnOptionInColumnRelation. The predicate
                    // accepts the column option row of this exact option. The add callback creates
                    // that row with the value. Missing values show as an empty string. The setter
                    // stores the value, or deletes the row when the value is blank.
                    prop = new BcfReflectedRowViewPropertyDescriptor(propName, nameof(ColumnOptionRowViewModel.ValueCode), DataSet.ColumnOptionInColumnRelation, false,
                                                    rv => ((ColumnOptionRowViewModel)rv).ColumnOptionsPropertyId == columnOptionsPropertyRowView.ColumnOptionsPropertyId,
                                                    (rv, v) => Perform(() => DataSet.ColumnOptionTable.Load(new Dictionary<string, object> { { "ColumnId", ((ColumnRowViewModel)rv).ColumnId }, { "ColumnOptionsPropertyId", columnOptionsPropertyRowView.ColumnOptionsPropertyId }, { "ValueCode", v?.ToString() } }, true), "Add Column Option"),
                                                    string.Empty, ColumnOptionsPropRowChanged,
                                                    false, typeof(string));
                    // Only new descriptors are registered; an existing one keeps its original
                    // predicate and callbacks.
                    repository.AddProperty(prop);
                }
                // RemoveAll strikes every entry with this exact name, so a name listed twice is
                // not left behind for removal.
                staleProperties.RemoveAll(x => x.Name == propName);
            }
            // With no option rows at all, every "Option." descriptor is still in the list and all
            // of them are removed here.
            if (staleProperties.Count != 0)
            {
                foreach (var prop in staleProperties)
                {
                    // Removal is by name, so the repository drops whatever descriptor it holds
                    // under that name.
                    repository.RemoveProperty(prop.Name);
                }
            }
        }

        #endregion

        #region Methods (irregular other tables)

        /// <summary>
        /// Table counterpart of AdjustColumnProperties. It uses TableOptionsPropertyBindingSource,
        /// TableOptionInTableRelation and TableRowViewModel, with the same naming, ordering and
        /// removal rules.
        /// </summary>
        private void AdjustTableProperties()
        {
            // Shares the column method's gate, so table columns also stay unchanged until the
            // binding sources are initialized.
            if (!_bindingsourcesInitialized)
                return;

            var repository = TableBindingSource.List.Repository;
            var propertyDescriptorCollection = repository.GetRowViewProperties();

            // Only names starting with "Option." are candidates, so the table's ordinary
            // properties are never removed.
            var staleProperties = propertyDescriptorCollection.Cast<PropertyDescriptor>().Where(x => x.Name.StartsWith("Option.")).ToList();
            foreach (var tableOptionsPropertyRowView in TableOptionsPropertyBindingSource.List.OrderBy(x => x.Position))
            {
                string propName = $"Option.{tableOptionsPropertyRowView.TableOptionsPropertyId}";
                var prop = propertyDescriptorCollection.Find(propName, true);
                if (prop == null)
                {
                    // Each lambda captures this iteration's option row, because foreach variables
                    // are fresh per iteration. A descriptor therefore keeps matching and writing
                    // the option it was built for. The new row's key is "TableId", taken from the
                    // TableRowViewModel.
                    prop = new BcfReflectedRowViewPropertyDescriptor(propName, nameof(TableOptionRowViewModel.ValueCode), DataSet.TableOptionInTableRelation, false,
                                                    rv => ((TableOptionRowViewModel)rv).TableOptionsPropertyId == tableOptionsPropertyRowView.TableOptionsPropertyId,
                                                    (rv, v) => Perform(() => DataSet.TableOptionTable.Load(new Dictionary<string, object> { { "TableId", ((TableRowViewModel)rv).TableId }, { "TableOptionsPropertyId", tableOptionsPropertyRowView.TableOptionsPropertyId }, { "ValueCode", v?.ToString() } }, true), "Add Table Option"),
                                                    string.Empty, TableOptionsPropRowChanged,
                                                    false, typeof(string));
                    repository.AddProperty(prop);
                }
                // Strikes the name whether the descriptor was just added or already existed, so
                // current options survive the removal pass.
                staleProperties.RemoveAll(x => x.Name == propName);
            }
            // Whatever remains belongs to table options that are no longer in
            // TableOptionsPropertyBindingSource.
            if (staleProperties.Count != 0)
            {
                foreach (var prop in staleProperties)
                {
                    repository.RemoveProperty(prop.Name);
                }
            }
        }

        #endregion

        #region Methods (irregular rules0)

        /// <summary>
        /// Rule counterpart of AdjustColumnProperties. It uses RuleOptionsPropertyBindingSource,
        /// RuleOptionInRuleRelation and RuleRowViewModel, with the same naming, ordering and removal
        /// rules.
        /// </summary>
        private void AdjustRuleProperties()
        {
            // Returns before RuleBindingSource is touched, so it is safe to call before
            // initialization.
            if (!_bindingsourcesInitialized)
                return;

			var repository = RuleBindingSource.List.Repository;
			var propertyDescriptorCollection = repository.GetRowViewProperties();

			// Snapshot of the rule descriptors present before this pass; new additions are not in
			// it.
			var staleProperties = propertyDescriptorCollection.Cast<PropertyDescriptor>().Where(x => x.Name.StartsWith("Option.")).ToList();
			foreach (var ruleOptionsPropertyRowView in RuleOptionsPropertyBindingSource.List.OrderBy(x => x.Position))
			{
				string propName = $"Option.{ruleOptionsPropertyRowView.RuleOptionsPropertyId}";
				var prop = propertyDescriptorCollection.Find(propName, true);
				if (prop == null)
				{
					// Unlike the other three, the key value comes from a differently named
					// property: "RuleId" is filled from the row's ValidatorId.
					prop = new BcfReflectedRowViewPropertyDescriptor(propName, nameof(RuleOptionRowViewModel.ValueCode), DataSet.RuleOptionInRuleRelation, false,
												rv => ((RuleOptionRowViewModel)rv).RuleOptionsPropertyId == ruleOptionsPropertyRowView.RuleOptionsPropertyId,
												(rv, v) => Perform(() => DataSet.RuleOptionTable.Load(new Dictionary<string, object> { { "RuleId", ((RuleRowViewModel)rv).ValidatorId }, { "RuleOptionsPropertyId", ruleOptionsPropertyRowView.RuleOptionsPropertyId }, { "ValueCode", v?.ToString() } }, true), "Add Rule Option"),
												string.Empty, RuleOptionsPropRowChanged,
												false, typeof(string));
					repository.AddProperty(prop);
				}
				// An option present in RuleOptionsPropertyBindingSource is kept even when its
				// descriptor already existed.
				staleProperties.RemoveAll(x => x.Name == propName);
			}
            // Any rule descriptors still listed here have no matching option row and are removed.
            if (staleProperties.Count != 0)
			{
				foreach (var prop in staleProperties)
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
        /// RelationRowViewModel, with the same naming, ordering and removal rules.
        /// </summary>
        private void AdjustRelationProperties()
        {
            // Relation columns change only after the binding sources are initialized.
            if (!_bindingsourcesInitialized)
                return;

            var repository = RelationBindingSource.List.Repository;
            var propertyDescriptorCollection = repository.GetRowViewProperties();

            // Ordinary relation properties never start with "Option." and so are never candidates
            // for removal.
            var staleProperties = propertyDescriptorCollection.Cast<PropertyDescriptor>().Where(x => x.Name.StartsWith("Option.")).ToList();
            foreach (var relationOptionsPropertyRowView in RelationOptionsPropertyBindingSource.List.OrderBy(x => x.Position))
            {
                string propName = $"Option.{relationOptionsPropertyRowView.RelationOptionsPropertyId}";
                var prop = propertyDescriptorCollection.Find(propName, true);
                if (prop == null)
                {
                    // The new row is keyed by "RelationId" from the RelationRowViewModel and by
                    // this option's id. The value is stored as a string, or null when no value was
                    // given.
                    prop = new BcfReflectedRowViewPropertyDescriptor(propName, nameof(RelationOptionRowViewModel.ValueCode), DataSet.RelationOptionInRelationRelation, false,
                                                    rv => ((RelationOptionRowViewModel)rv).RelationOptionsPropertyId == relationOptionsPropertyRowView.RelationOptionsPropertyId,
                                                    (rv, v) => Perform(() => DataSet.RelationOptionTable.Load(new Dictionary<string, object> { { "RelationId", ((RelationRowViewModel)rv).RelationId }, { "RelationOptionsPropertyId", relationOptionsPropertyRowView.RelationOptionsPropertyId }, { "ValueCode", v?.ToString() } }, true), "Add Relation Option"),
                                                    string.Empty, RelationOptionsPropRowChanged,
                                                    false, typeof(string));
                    repository.AddProperty(prop);
                }
				// Strikes the name so that this current relation option survives the removal pass
				// below.
				staleProperties.RemoveAll(x => x.Name == propName);
            }
            if (staleProperties.Count != 0)
            {
                foreach (var prop in staleProperties)
                {
                    // Drops the relation descriptor of an option that no longer exists, by its
                    // exact name.
                    repository.RemoveProperty(prop.Name);
                }
            }
        }

        #endregion
    }
}
