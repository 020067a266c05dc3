/*
 * Pairs a view-state list with its navigation entries; both are kept exactly as passed in, not
 * copied, so later changes to either show through.
 */
using System;
using System.Collections.Generic;

namespace BcfEditor.ViewModels
{
  public class NavigationStateRecord
  {
    private readonly List<object> viewStateField;
    private readonly NavigationState[] navigationStatesField;

    public NavigationStateRecord(List<Object> viewState, NavigationState[] navigationStates)
    {
      viewStateField = viewState;
      navigationStatesField = navigationStates;
    }

    public List<Object> ViewState => viewStateField;

    public NavigationState[] NavigationStates => navigationStatesField;
  }
}
