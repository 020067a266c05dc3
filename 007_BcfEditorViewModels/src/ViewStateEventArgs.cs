/*
 * Event data carrying a view-state dictionary, which must not be null, the property forms shown,
 * and a writable ViewChanged flag that handlers can set for the raiser to read.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace BcfEditor.ViewModels
{
  public class ViewStateEventArgs : EventArgs
  {
    private readonly Dictionary<string, string> viewStateField;

    public ViewStateEventArgs(Dictionary<string, string> viewState, BitArray propForms)
    {
      if (viewState == null)
        throw new ArgumentNullException("viewState");

      viewStateField = viewState;
      PropForms = propForms;
    }

    public Dictionary<string, string> ViewState { get => viewStateField; }

    public BitArray PropForms { get; set; }

    public bool ViewChanged { get; set; }
  }
}
