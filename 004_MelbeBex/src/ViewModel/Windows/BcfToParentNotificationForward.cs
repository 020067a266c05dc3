/*
 * Forwards a property notification from a child row view up one relation to at most one parent row
 * view. The relation is stored at construction and used to look up that parent.
 */
using System.Collections.Generic;
using System.Linq;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Windows
{
    public class BcfToParentNotificationForward : BcfNotificationForward
    {
        #region コンストラクタ

        /// <summary>
        /// The base gets the child table's name, because the source rows here are child rows whose
        /// parent row view is looked up.
        /// </summary>
        [UsedImplicitly]
        public BcfToParentNotificationForward([NotNull] string sourcePropertyName, [NotNull] BcfRelation relation)
            : base(sourcePropertyName, relation.ChildTable.Name)
        {
            Relation = relation;
        }

        #endregion
        #region プロパティ

        [NotNull]
        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        public BcfRelation Relation { get; }

        #endregion

        #region メソッド

        /// <summary>
        /// Yields no rows when the source row has no parent, so forwarding from an orphan child row
        /// does nothing.
        /// </summary>
        internal override IEnumerable<BcfRowView> SelectTargetRows(RowViewBase sourceRowView)
        {
            var parentRowView = sourceRowView.GetParentRowView(Relation);
            if (parentRowView != null)
            {
                // Enumerable.Repeat with a count of 1 wraps the parent as a one-element sequence,
                // so callers iterate the result the same way as the child forward's list.
                return Enumerable.Repeat(parentRowView, 1);
            }

            return Enumerable.Empty<BcfRowView>();
        }

        #endregion
    }
}
