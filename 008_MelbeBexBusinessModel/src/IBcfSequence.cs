/*
 * Produces column values with Next, takes a given value through Accept, and can be Reset.
 */
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
    public interface IBcfSequence<T>
    {
        T Next([NotNull] BcfColumn<T> column);

        void Accept([NotNull] BcfColumn<T> column, T value);

        void Reset();
    }
}
