/*
 * Declares an internal class whose only member is an empty parameterless constructor.
 */
using MelbeBex.BusinessModel;

namespace MelbeBex.ViewModel.Internals
{
    internal class ExceptionBuilder
    {
        public ExceptionBuilder()
        {
        }
    }
}
