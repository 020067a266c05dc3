/*
 * Supplies the arguments that BcfTableViewBase needs to build a view; its constructor reads
 * ViewType to choose the implementation it creates. One constructor takes any view type with a
 * table, an optional filter and optional base views. The other builds a child view from a parent
 * row view and a relation, and takes the table from the relation's child table. Each constructor
 * leaves the other's fields at their defaults.
 */
using System;
using System.Collections.Immutable;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Windows
{
    /// <summary>
    /// BcfTableViewBase maps ChildView to a child implementation and any other value to a custom
    /// one; only CustomView supports Sources and SetSources.
    /// </summary>
    public enum BcfTableViewType
    {
        ChildView,
        CustomView
    }

    /// <summary>表ビュー生成用のインスタンス生成をつかさどるクラス。</summary>
    public sealed class BcfTableViewBuilder
    {
        /// <summary>親行ビュー。</summary>
        internal readonly BcfRowView ParentRowView;

        /// <summary>子リレーション。</summary>
        internal readonly BcfRelation Relation;

        /// <summary>表の種類。</summary>
        public BcfTableViewType ViewType { get; private set; }

        /// <summary>対象表。</summary>
        [NotNull]
        internal readonly BcfTable Table;

        /// <summary>行フィルタ。nullならば行フィルタなし。</summary>
        [CanBeNull]
        internal readonly Predicate<BcfRowView> Filter;

        /// <summary>表が所属するビューマネージャ。</summary>
        [NotNull]
        internal readonly BcfViewManager ViewManager;

        /// <summary>元になる表ビューの集合。表ビューが持つ行ビューは元になる表ビューが持つ行ビューを使用する。</summary>
        [CanBeNull]
        internal readonly ImmutableHashSet<IRowViewSource> BaseTableViews;

        /// <summary>インスタンスを初期化する。</summary>
        /// <param name="viewManager">表ビューが所属するビューマネージャ。</param>
        /// <param name="table">対象表。</param>
        /// <param name="viewType">表ビューの種類。</param>
        /// <param name="filter">行フィルタ。フィルタを適用しないならばnull。</param>
        /// <param name="baseTableViews">元になる表ビューの集合。nullは不定。</param>
        internal BcfTableViewBuilder([NotNull] BcfViewManager viewManager, [NotNull] BcfTable table, BcfTableViewType viewType, Predicate<BcfRowView> filter = null, ImmutableHashSet<IRowViewSource> baseTableViews = null)
        {
            // ParentRowView and Relation stay null here, and no argument is checked for null.
            ViewType = viewType;
            ViewManager = viewManager;
            Table = table;
            Filter = filter;
            BaseTableViews = baseTableViews;
        }

        /// <summary>子表ビューのため<see cref="BcfTableViewBuilder"/>を初期化する。</summary>
        /// <param name="viewManager">表ビューが所属するビューマネージャ。</param>
        /// <param name="parentRowView">親行ビュー。</param>
        /// <param name="relation">子リレーション。対象表はその子表になる。</param>
        internal BcfTableViewBuilder([NotNull] BcfViewManager viewManager, [NotNull] BcfRowView parentRowView, [NotNull] BcfRelation relation)
        {
            // ViewType is fixed to ChildView, while Filter and BaseTableViews stay null.
            ViewType = BcfTableViewType.ChildView;
            ParentRowView = parentRowView;
            ViewManager = viewManager;
            Relation = relation;
            // The table is taken from the relation, so a null relation throws
            // NullReferenceException here.
            Table = relation.ChildTable;
        }
    }
}
