/*
 * Row view for a parameter-behavior row, casting its underlying row to the typed model row and
 * reaching tables through the default view's manager.
 */
using System.ComponentModel;
using BcfEditor.Core;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
  using ThisRow = BcfEditor.Core.Models.ParameterBehaviorRow;

  public class ParameterBehaviorRowViewModel : BcfCommonRowView
  {
    internal ParameterBehaviorRowViewModel(BcfRowViewBuilder rowViewBuilder) : base(rowViewBuilder)
    {
    }

    public ThisRow GetParameterBehaviorRow()
    {
      return (ThisRow)GetRow();
    }

    /// <summary>
    /// Casts the default view's manager to ProjectViewManager; the cast throws if the manager has
    /// another type.
    /// </summary>
    [Browsable(false)]
    public new ProjectViewManager ProjectViewManager => (ProjectViewManager)GetDefaultView().ViewManager;

    public Core.Models.ParameterBehaviorTable GetParameterBehaviorTable()
    {
      return ProjectViewManager.ProjectDataSet.ParameterBehaviorTable;
    }
  }
}
