/*
 * Delegate shapes for column and row callbacks. BcfFunc computes a value from a parameter list and
 * a row. BcfFormat returns a T from a column and a proposed value. BcfValueConstraint accepts or
 * rejects a proposed value. BcfConvert reports success as a bool and hands back the result through
 * an out parameter. BcfTrigger receives the cell and a BcfUpdateCurrentCell callback whose force
 * flag defaults to false.
 */
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
    public delegate T BcfFunc<out T>(BcfReadOnlyArrayList<BcfParameter> parameters, BcfRow row);

    public delegate T BcfFormat<T>(BcfColumn<T> column, T proposedValue);

    public delegate void BcfDiscard<T>([NotNull] BcfColumn<T> column, [NotNull] T value);

    public delegate void BcfTrigger<T>(BcfCell<T> cell, T proposedValue, BcfUpdateCurrentCell update);

    public delegate bool BcfValueConstraint<T>(BcfColumn<T> column, T proposedValue);

    public delegate bool BcfConvert<T>(BcfColumn<T> column, object proposedValue, out T convertedValue);

    public delegate void BcfUpdateCurrentCell(bool force = false);
}
