/*
 * Typed binding source for type info rows. It adds only a constructor to ProjectBindingSource.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels.BindingSources
{
    public class TypeInfoBindingSource : ProjectBindingSource<TypeInfoTableViewModel, TypeInfoRowViewModel, TypeInfoRow>
    {
        public TypeInfoBindingSource(BcfBindingSourceBuilder builder) : base(builder)
        {
        }
    }
}
