namespace MelbeBex.BusinessModel
{
    using JetBrains.Annotations;

    /// <summary>Represents a column that produces a value for each <see cref="BcfRow"/></summary>
    /// <typeparam name="T">Value type</typeparam>
    public interface IBcfValueColumn<T> where T : struct
    {
        /// <summary>Gets the value cell for the row.</summary>
        /// <param name="row">Row.</param>
        /// <returns>Value cell.</returns>
        [NotNull]
        IBcfValueCell<T> GetValueCell([NotNull] BcfRow row);

        /// <summary>Gets the same column typed as Nullable{T} or null if already nullable.</summary>
        [CanBeNull]
        BcfColumn<T?> AsNullableColumn();

        /// <summary>Gets the same column typed as T or null if already not nullable.</summary>
        [CanBeNull]
        BcfColumn<T> AsNotNullableColumn();

        /// <summary>Gets the same column typed as an untyped <see cref="BcfColumn"/>.</summary>
        [NotNull]
        BcfColumn Column { get; }
    }
}
