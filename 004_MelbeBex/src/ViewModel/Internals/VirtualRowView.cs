/*
 * A row view with no backing BcfRow. Its values live only in the cached cell array, which starts
 * from the builder's virtual properties or, failing that, column defaults. The view registers
 * itself with the repository when built. It has no parents and no faults, and edits change the
 * cache directly. Delete removes it from its primary collection, discards the host and unregisters
 * it. Fake row views refuse deletion.
 */
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Windows;
using JetBrains.Annotations;
using System.Collections.Generic;
using System.Linq;

namespace MelbeBex.ViewModel.Internals
{
    internal sealed class VirtualRowView : RowViewBase
    {
        private readonly int _id;

        private readonly CollectionViewModelBase _primaryCollection;

        public static VirtualRowView Create(BcfRowViewBuilder builder, BcfRowView host, out RowViewBase imp)
        {
            return new VirtualRowView(builder, host, out imp);
        }

        private VirtualRowView([NotNull]BcfRowViewBuilder builder, [NotNull]BcfRowView host, out RowViewBase imp)
            : base(builder, host, out imp)
        {
            // The id comes from the builder, since there is no row to supply one.
            this._id = builder.RowViewId;
            this.IsFakeRowView = builder.IsFakeRowView;
            this._primaryCollection = builder.PrimaryCollection;

            // CellValues の初期化.
            foreach (var column in this.Repository.ReflectedColumns)
            {
                object v;
                // A value named in VirtualProperties takes precedence over the column default. A
                // null dictionary means defaults for every column.
                if (builder.VirtualProperties == null || !builder.VirtualProperties.TryGetValue(column.Name, out v))
                    v = column.GetDefaultValue();
                // The base class sized this array to the reflected column count, so the looked-up
                // index always fits.
                this.CellValues[this.Repository.ReflectedColumns.TryGetValueRepositoryIndex(column)] = v;
            }

            // Registration happens last, after every cell value is set.
            this.Repository.AddVirtual(this.Host);
        }

        public override BcfRowView GetParentRowView(BcfRelation relation)
        {
            return null;
        }

        public override void SetParentRowView(BcfRelation relation, BcfRowView newParentRowView)
        {
        }

        public override BcfRow Row
        {
            get { return null; }
        }

        public override bool IsVirtual
        {
            get { return true; }
        }

        public override IEnumerable<BcfFault> GetFaults(BcfColumn column)
        {
            return Enumerable.Empty<BcfFault>();
        }

        public override bool HasErrors
        {
            get { return false; }
        }

        public override bool IsFakeRowView { get; }

        public override bool Delete()
        {
            // Fake row views cannot be deleted and report false.
            if (!this.IsFakeRowView)
            {
                // Order: remove from the collection, discard the host, then unregister it from the
                // repository.
                this._primaryCollection.RemoveVirtualRowView(this.Host);
                this.Host.Discard();
                this.Repository.UnregisterRowView(this.Host);
                return true;
            }
            return false;
        }

        public override void SetValue(BcfColumn column, object value)
        {
            // Columns this view does not reflect are ignored.
            var index = Repository.ReflectedColumns.TryGetValueRepositoryIndex(column);
            if (index == -1)
                return;

            // Plain object.Equals is used, so a boxed int 1 and a boxed long 1 count as different
            // and the value is replaced.
            if (!object.Equals(this.CellValues[index], value))
            {
                this.CellValues[index] = value;
                this.Host.NotifyPropertyChanged(column.Name);
                this.Host.NotifyItemChanged();
            }
        }

        public override IEnumerable<string> GetColumnsInError()
        {
            return Enumerable.Empty<string>();
        }

        public override int GetId()
        {
            return this._id;
        }
    }
}
