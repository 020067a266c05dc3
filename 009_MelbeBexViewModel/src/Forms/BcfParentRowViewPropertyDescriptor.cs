/*
 * Describes a property on BcfRowView whose value is the parent row view reached through one
 * relation, so that data binding can show or follow the parent. Reads and writes go to the row
 * view's GetParentRowView and SetParentRowView, keyed by the relation's name. The descriptor
 * itself holds no value.
 */
using System;
using System.ComponentModel;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Forms
{
    public sealed class BcfParentRowViewPropertyDescriptor : PropertyDescriptor
    {
        #region フィールド

        [NotNull] private readonly BcfRelation _relation;
        [NotNull] private readonly Type _parentRowViewType;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// The base receives no attributes, and only parentRowViewType is checked for null here.
        /// </summary>
        internal BcfParentRowViewPropertyDescriptor(
            [NotNull] BcfRelation relation,
            string propertyName,
            [NotNull] Type parentRowViewType)
            : base(propertyName, BcfArrayHelper.Empty<Attribute>())
        {

            if (parentRowViewType == null) { throw new ArgumentNullException(nameof(parentRowViewType)); }

            _relation = relation;
            _parentRowViewType = parentRowViewType;
        }

        #endregion

        #region プロパティ

        [NotNull]
        public BcfRelation Relation
        {
            get { return _relation; }
        }

        public override Type ComponentType
        {
            get { return typeof(BcfRowView); }
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override Type PropertyType
        {
            // Reported to binders as the parent row view type given at construction, rather than
            // BcfRowView.
            get { return _parentRowViewType; }
        }

        #endregion

        #region メソッド

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override object GetValue(object component)
        {
            if (component == null) { throw new ArgumentNullException(nameof(component)); }

            // Throws InvalidCastException for a component that is not a BcfRowView.
            return ((BcfRowView)component).GetParentRowView(_relation.Name);
        }

        public override void ResetValue(object component) { }

        public override void SetValue([NotNull] object component, object value)
        {
            if (component == null) { throw new ArgumentNullException(nameof(component)); }

            ((BcfRowView)component).SetParentRowView(_relation.Name, (BcfRowView)value.ToNull());
        }

        /// <summary>
        /// Always false, so designers never treat the value as something to persist.
        /// </summary>
        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }

        #endregion
    }
}
