using JetBrains.Annotations;
using MelbeBex.BusinessModel.Internals;
using System;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// This is a class that converts value of Type T to another Type TSurrogate.<br />
    /// The converted value is accessed by <see cref="BcfRow{T}.GetOriginalValue(BcfColumn{T})"/> method<br />
    /// and a value to be converted to the original type is specified by <see cref="BcfRow{T}.SetOriginalValue(BcfColumn{T},T)"/> method.
    /// </summary>
    /// <typeparam name="T">Original type</typeparam>
    /// <typeparam name="TSurrogate">Converted type</typeparam>
    public abstract class BcfSurrogateConverter<T, TSurrogate> : BcfSurrogateConverter<T>
    {
        /// <summary>
        /// Converts the value passed by the argument and returns.
        /// </summary>
        [CanBeNull]
        public abstract TSurrogate ConvertToSurrogate([CanBeNull] T value);

        /// <summary>
        /// Converts the value passed by the argument and returns.
        /// </summary>
        [CanBeNull]
        public abstract T ConvertToValue([CanBeNull] TSurrogate dataContract);

        /// <summary>
        /// Sealed so that every converter records substituted-value changes through the transaction
        /// in the same way.
        /// </summary>
        internal sealed override void CollectSubstitutedValueChangedItem(CellValueToken<T> cvt,
            T oldValue, BcfTransaction transaction) =>
            transaction.CollectSubstitutedValueChangedItem(cvt, oldValue, this);

        internal sealed override object GetSurrogateFromValue(T value) =>
            ConvertToSurrogate(value);

        /// <summary>
        /// The cast throws when the surrogate is not a TSurrogate; for a value-type TSurrogate,
        /// null also throws.
        /// </summary>
        internal sealed override T GetValueFromSurrogate(object surrogate) =>
            ConvertToValue((TSurrogate) surrogate);    
    }

    /// <summary>
    /// The non-generic surrogate base lets callers handle converters knowing only T. Its members
    /// are internal, so types outside the library can derive only from the two-parameter form.
    /// </summary>
    public abstract class BcfSurrogateConverter<T>
    {
        internal abstract void CollectSubstitutedValueChangedItem(CellValueToken<T> cvt,
            T oldValue, BcfTransaction transaction);

        internal abstract T GetValueFromSurrogate(object surrogate);

        internal abstract object GetSurrogateFromValue(T value);
    }
}
