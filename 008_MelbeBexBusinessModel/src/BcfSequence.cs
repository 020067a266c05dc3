using System;
using JetBrains.Annotations;
using MelbeBex.BusinessModel.Internals;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// Groups methods for creating object <see cref="IBcfSequence{T}"/> to be passed to the method 
    /// <see cref="BcfRow.SetSequenceValues{T}(BcfColumn{T},IBcfSequence{T},bool)"/>.
    /// </summary>
    /// <see cref="IBcfSequence{T}"/>
    /// <seealso cref="BcfSeed"/>
    public static class BcfSequence
    {
        /// <summary>
        /// The null check runs eagerly, so a missing delegate fails at creation rather than at the
        /// first Next call.
        /// </summary>
        [NotNull]
        public static IBcfSequence<T> FromFunc<T>([NotNull] Func<T> next) =>
            next != null ? (IBcfSequence<T>) new BcfSimpleSequence<T>(next) : throw new ArgumentNullException(nameof(next));
    }
    
    /// <summary>
    /// A stateless sequence: it ignores the column, Accept and Reset, so resetting never restarts
    /// the values the delegate produces.
    /// </summary>
    internal class BcfSimpleSequence<T> : IBcfSequence<T>
    {
        [NotNull]
        private readonly Func<T> _next;
        
        public BcfSimpleSequence([NotNull] Func<T> next) => _next = next;
        public T Next(BcfColumn<T> column) => _next.Invoke();
        public void Accept(BcfColumn<T> column, T value) {}
        public void Reset() {}
    }
}
