/*
 * Exposes, on a target row view, a property whose value is read from and written to a related
 * source row. The source is either the parent across a relation or the first child across it that
 * passes an optional filter. GetSourceRowView finds that source row, and GetValue, SetValue and
 * GetFaults all go through it. When no source row exists they fall back to a fixed value, a
 * creation callback, or null. The descriptor also builds one notification forward pointing from
 * the source table toward the target, so that changes on the source row reach the rows displaying
 * it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Forms
{
    public class BcfReflectedRowViewPropertyDescriptor : PropertyDescriptor, IForwardCollection
    {
        #region フィールド

        [NotNull] private readonly string _sourcePropertyName;
        [NotNull] private readonly BcfRelation _relation;
        private readonly bool _sourceTableIsParent;
        [CanBeNull] private readonly Predicate<BcfRowView> _sourceRowViewFilter;
        [CanBeNull] private readonly Action<BcfRowView, object> _createSourceRowAndSetValue;
        [CanBeNull] private readonly object _noSourceRowViewValue;
        [CanBeNull] private readonly Action<BcfRowView, object> _setValueOrDeleteSourceRowView;
        private readonly BcfNotificationForward[] _forwards;

        #endregion
        #region コンストラクタ

        public BcfReflectedRowViewPropertyDescriptor(
            [NotNull] string targetPropertyName,
            [NotNull] string sourcePropertyName,
            [NotNull] BcfRelation relation,
            bool sourceTableIsParent,
            [CanBeNull] Predicate<BcfRowView> sourceRowViewFilter,
            [CanBeNull] Action<BcfRowView, object> createSourceRowAndSetValue,
            [CanBeNull] object noSourceRowViewValue,
            [CanBeNull] Action<BcfRowView, object> setValueOrDeleteSourceRowView,
            bool readOnly,
            [NotNull] Type sourcePropertyType)
            : base(targetPropertyName, BcfArrayHelper.Empty<Attribute>())
        {
            if (targetPropertyName == null) { throw new ArgumentNullException(nameof(targetPropertyName)); }
            if (sourcePropertyName == null) { throw new ArgumentNullException(nameof(sourcePropertyName)); }
            if (relation == null) { throw new ArgumentNullException(nameof(relation)); }
            if (sourcePropertyType == null) { throw new ArgumentNullException(nameof(sourcePropertyType)); }
            // Value types are widened to Nullable so the property can report a missing source row:
            // int becomes int?, while int?, string and other reference types are kept as given.
            if (sourcePropertyType.IsValueType
                && !(sourcePropertyType.IsGenericType && sourcePropertyType.GetGenericTypeDefinition() == typeof(Nullable<>)))
            {
                PropertyType = typeof(Nullable<>).MakeGenericType(sourcePropertyType);
            }
            else
            {
                PropertyType = sourcePropertyType;
            }

            _sourcePropertyName = sourcePropertyName;
            _relation = relation;
            _sourceTableIsParent = sourceTableIsParent;
            _sourceRowViewFilter = sourceRowViewFilter;
            _createSourceRowAndSetValue = createSourceRowAndSetValue;
            _noSourceRowViewValue = noSourceRowViewValue;
            _setValueOrDeleteSourceRowView = setValueOrDeleteSourceRowView;
            IsReadOnly = readOnly;
            BcfNotificationForward forward;
            // A parent source means changes must flow down to its children, and a child source
            // means they flow up to the parent that shows the value.
            if (sourceTableIsParent)
            {
                forward = new BcfToChildNotificationForward(sourcePropertyName, relation);
            }
            else
            {
                forward = new BcfToParentNotificationForward(sourcePropertyName, relation);
            }
            _forwards = new BcfNotificationForward[] { forward };
        }

        #endregion

        #region プロパティ

        public override Type ComponentType => typeof(BcfRowView);

        #endregion
        #region メソッド

        public override bool CanResetValue(object component)
        {
            if (component == null) { throw new ArgumentNullException(nameof(component)); }
            return false;
        }

        public override object GetValue(object component)
        {
            if (component == null) { throw new ArgumentNullException(nameof(component)); }
            var rowView = (BcfRowView)component;
            var sourceRowView = GetSourceRowView(rowView);
            if (sourceRowView != null)
            {
                return sourceRowView.GetValue(_sourcePropertyName);
            }
            // With no source row the configured fallback is returned, which is null when none was
            // given.
            return _noSourceRowViewValue;
        }

        [CanBeNull]
        public BcfRowView GetSourceRowView([NotNull] BcfRowView rowView)
        {
            if (rowView == null) { throw new ArgumentNullException(nameof(rowView)); }
            if (_sourceTableIsParent)
            {
                var parentRowView = rowView.GetParentRowView(_relation);
                // The filter is called on the parent exactly as returned, with no null check
                // before it; a rejected parent counts as no source row.
                if (_sourceRowViewFilter != null && !_sourceRowViewFilter(parentRowView))
                {
                    return null;
                }
                return parentRowView;
            }
            // Takes the first child row view, in the child view's order, that passes the filter,
            // or simply the first child when no filter is set; with no match the result is null.
            return rowView.GetChildView(_relation).RowViews
                .FirstOrDefault(r => _sourceRowViewFilter == null || _sourceRowViewFilter(r));
        }

        public override void ResetValue(object component)
        {
            if (component == null) { throw new ArgumentNullException(nameof(component)); }
        }

        public override void SetValue([NotNull] object component, object value)
        {
            if (component == null) { throw new ArgumentNullException(nameof(component)); }

            var rowView = (BcfRowView)component;
            var sourceRowView = GetSourceRowView(rowView);
            if (sourceRowView != null)
            {
                // A supplied callback replaces the plain SetValue call entirely and receives the
                // source row view and the new value.
                if (_setValueOrDeleteSourceRowView != null)
                {
                    _setValueOrDeleteSourceRowView(sourceRowView, value);
                }
                else
                {
                    sourceRowView.SetValue(_sourcePropertyName, value);
                }
            }
            else if (_createSourceRowAndSetValue != null)
            {
                _createSourceRowAndSetValue(rowView, value);
            }
        }

        public override bool ShouldSerializeValue(object component)
        {
            if (component == null) { throw new ArgumentNullException(nameof(component)); }
            return false;
        }

        /// <summary>
        /// Set from the readOnly argument, independent of whether any write callback was supplied.
        /// </summary>
        public override bool IsReadOnly { get; }

        [NotNull]
        public override Type PropertyType { get; }

        BcfNotificationForward[] IForwardCollection.Forwards => _forwards;

        internal IEnumerable<BcfFault> GetFaults([NotNull] BcfRowView rowView)
        {
            if (rowView == null) { throw new ArgumentNullException(nameof(rowView)); }
            // Returns null, not an empty sequence, when there is no source row, so callers must
            // check for null.
            return GetSourceRowView(rowView)?.GetFaults(_sourcePropertyName);
        }

        #endregion

    }
}
