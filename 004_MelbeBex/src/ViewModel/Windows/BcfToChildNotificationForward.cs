/*
 * Forwards a property notification from a parent row view down one relation. The targets are the
 * row views in the source row's child view for that relation, which is stored at construction.
 */
using System.Collections.Generic;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Windows
{
    public class BcfToChildNotificationForward : BcfNotificationForward
    {
        #region コンストラクタ

        /// <summary>
        /// The base gets the parent table's name, because the source rows here are parent rows
        /// whose child view is read.
        /// </summary>
        [UsedImplicitly]
        public BcfToChildNotificationForward([NotNull] string sourcePropertyName, [NotNull] BcfRelation relation)
            : base(sourcePropertyName, relation.ParentTable.Name)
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

        internal override IEnumerable<BcfRowView> SelectTargetRows(RowViewBase sourceRowView)
        {
            // Every child row view in the relation is notified; an empty child view notifies none.
            return sourceRowView.GetChildView(Relation).RowViews;
        }

        #endregion
    }
}
