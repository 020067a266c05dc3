/*
 * Serves as the shared base for the row-level implementations behind a BcfRowView. It fixes the
 * owning row view and the default view of the row's table, keeps an optional set of child table
 * views, and declares the value, validation and relation operations that each implementation must
 * supply. Discard disposes whatever child views were set.
 */
using System.Collections.Generic;
using MelbeBex.BusinessModel;
using JetBrains.Annotations;
using System.Diagnostics;

namespace MelbeBex.ViewModel.Windows.Internal
{
    /// <summary>
    /// The debugger shows whatever the abstract DebuggerDisplay method returns.
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay()}")]
    internal abstract class RowViewBase
    {
        [NotNull]
        internal readonly BcfRowView Host;

        [CanBeNull]
        internal BcfModelObjectCollection<BcfTableViewBase> ChildViews;

        [NotNull]
        internal readonly DefaultView DefaultViewImp;

        internal abstract string DebuggerDisplay();

        [CanBeNull]
        public abstract BcfRowView GetParentRowView([NotNull] BcfRelation relation);

        [CanBeNull]
        public abstract BcfRow Row { get; }

        public abstract bool IsVirtual { get; }

        [NotNull]
        public abstract IEnumerable<BcfValidatorCellContent> GetValidationTags([NotNull] BcfColumn column);

        public abstract bool GetHasErrors();

        public abstract bool Delete();

        public abstract object GetValue(string propertyName);

        public abstract void SetValue(string propertyName, object value);

        public abstract void SetParentRow(string childRelationName, BcfRow parentRow);

        [NotNull]
        public abstract IEnumerable<string> GetColumnsInError();

        public abstract void SetDictionaryValue(string propertyName, object value);

        public abstract object GetDictionaryValue(string propertyName);

        protected RowViewBase([NotNull] BcfRowViewBuilder builder, [NotNull] BcfRowView host)
        {
            Host = host;
            // The builder's default table view must have a DefaultView as its Imp, otherwise the
            // cast throws InvalidCastException.
            DefaultViewImp = (DefaultView)builder.DefaultTableView.Imp;
		}

        internal virtual void Discard()
        {
            if (ChildViews != null)
            {
                foreach (var childView in ChildViews)
                {
                    childView.Dispose();
                }
            }
        }

        /// <summary>
        /// Looks the child view up by relation name, so ChildViews must have been set first.
        /// </summary>
        [NotNull]
        public BcfTableViewBase GetChildView([NotNull] BcfRelation relation)
        {
            return ChildViews[relation.Name];
        }
    }
}
