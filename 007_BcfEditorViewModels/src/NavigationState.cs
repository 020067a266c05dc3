/*
 * Navigation entry whose weak references let the row view and row be collected while stored; the
 * binding source stays strongly held.
 */
using System;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
  public class NavigationState
  {
    public WeakReference<BcfRowView> RowView { get; set; }
    public WeakReference<MelbeBex.BusinessModel.BcfRow> Row { get; set; }
    public BcfBindingSource BindingSource { get; set; }
  }
}
