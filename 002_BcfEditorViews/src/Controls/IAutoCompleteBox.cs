/*
 * Contract for a text box that offers auto-complete suggestions.
 */
using System;
using BcfEditor.Core;

namespace BcfEditor.Views.Controls
{
   public interface IAutoCompleteBox
   {
      AutoCompleteAdapter AutoCompleteAdapter { get; }
      void SetText(string item);
      /// <summary>
      /// Items come from the getItems callback, and the selected callback may be omitted.
      /// </summary>
      void EnableAutoComplete(Func<IAutoCompleteListItem[]> getItems, Action<IAutoCompleteBox, IAutoCompleteListItem> selected = null);
   }
}
