/*
 * Event data carrying a view-state list, which must not be null, and a writable ViewChanged flag
 * that handlers can set for the raiser to read.
 */
using System;
using System.Collections.Generic;

namespace BcfEditor.ViewModels
{
  public class ViewStateEventArgs : EventArgs
  {
    private readonly List<object> viewStateField;

    public ViewStateEventArgs(List<object> viewState)
    {
      if (viewState == null)
        throw new ArgumentNullException("viewState");

      viewStateField = viewState;
    }

    public List<Object> ViewState { get => viewStateField; }

    public bool ViewChanged { get; set; }
  }
}
