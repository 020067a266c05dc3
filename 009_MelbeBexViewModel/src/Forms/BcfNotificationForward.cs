/*
 * Relays a change notice raised on one row view to other row views so that their displayed
 * property is refreshed. Callers pick one of three entry points: a value change, an error change,
 * or both. Each entry point asks SelectTargetRows for the targets and passes every target to
 * NotifyTargetProperty with matching flags. The base SelectTargetRows targets only the source
 * row's Host, and subclasses override it to walk a relation. PropertyDescriptor must be assigned
 * before any forward runs, because its Name is what the targets announce.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeBex.ViewModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Forms
{
    /// <summary>
    /// プロパティ変更通知を別の行にフォワードするためのクラス。
    /// </summary>
    public abstract class BcfNotificationForward
    {
        #region フィールド

        /// <summary>
        /// Name of the table the source row belongs to; the subclasses pass the parent or child
        /// table of their relation.
        /// </summary>
        internal readonly string SourceTableName;

        internal IForwardCollection PropertyDescriptor { get; set; }

        #endregion

        #region プロパティ

        public string SourcePropertyName { get; }

        /// <summary>
        /// Forward対象行のエラーをターゲット行に対して通知するかどうか。
        /// </summary>
        public bool ForwardErrors { get; } = true;

        #endregion
        #region コンストラクタ

        internal BcfNotificationForward([NotNull] string sourcePropertyName, [NotNull] string sourceTableName)
        {
            if (sourcePropertyName == null) { throw new ArgumentNullException(nameof(sourcePropertyName)); }
            if (sourceTableName == null) { throw new ArgumentNullException(nameof(sourceTableName)); }

            SourcePropertyName = sourcePropertyName;
            SourceTableName = sourceTableName;
        }

        #endregion

        #region メソッド

        internal void ForwardValueChanged([NotNull] RowViewBase sourceRowView)
        {
            foreach (var row in SelectTargetRows(sourceRowView))
            {
                NotifyTargetProperty(row, true, false);
            }
        }

        internal void ForwardErrorsChanged([NotNull] RowViewBase sourceRowView)
        {
            if (!ForwardErrors) { return; }

            foreach (var row in SelectTargetRows(sourceRowView))
            {
                NotifyTargetProperty(row, false, true);
            }
        }

        internal void ForwardChanged([NotNull] RowViewBase sourceRowView)
        {
            foreach (var row in SelectTargetRows(sourceRowView))
            {
                NotifyTargetProperty(row, true, true);
            }
        }

        internal void NotifyTargetProperty([NotNull] BcfRowView targetRowView, bool valueUpdate, bool errorUpdate)
        {
            if (valueUpdate)
            {
                // The cast requires the assigned object to derive from PropertyDescriptor; its
                // Name, not SourcePropertyName, is what the target row announces.
                targetRowView.NotifyPropertyChanged(((System.ComponentModel.PropertyDescriptor)PropertyDescriptor).Name);
            }
            if (errorUpdate && ForwardErrors)
            {
                targetRowView.NotifyErrorsChanged(((System.ComponentModel.PropertyDescriptor)PropertyDescriptor).Name);
            }
            // NotifyItemChanged is raised once whenever either notice above was sent, so a call
            // with both flags false sends nothing at all.
            if (valueUpdate || (errorUpdate && ForwardErrors))
            {
                targetRowView.NotifyItemChanged();
            }
        }

        internal virtual IEnumerable<BcfRowView> SelectTargetRows(RowViewBase sourceRowView)
        {
            return Enumerable.Repeat(sourceRowView.Host, 1);
        }

        #endregion
    }
}
