/*
 * Row view for a parameter-behavior property row; its typed getter casts the underlying row and
 * throws InvalidCastException on any other type.
 */
using System.ComponentModel;
using BcfEditor.Core;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
  using ThisRow = BcfEditor.Core.Models.ParameterBehaviorPropertyRow;

  public class ParameterBehaviorPropertyRowViewModel : BcfCommonRowView
  {
    internal ParameterBehaviorPropertyRowViewModel(BcfRowViewBuilder rowViewBuilder) : base(rowViewBuilder)
    {
    }

    public ThisRow GetParameterBehaviorPropertyRow()
    {
      return (ThisRow)GetRow();
    }

    /// <summary>
    /// Typed manager hiding the base member, kept out of property grids; the table getter below
    /// depends on it.
    /// </summary>
    [Browsable(false)]
    public new ProjectViewManager ProjectViewManager => (ProjectViewManager)GetDefaultView().ViewManager;

    public Core.Models.ParameterBehaviorPropertyTable GetParameterBehaviorPropertyTable()
    {
      return ProjectViewManager.ProjectDataSet.ParameterBehaviorPropertyTable;
    }
  }
}
