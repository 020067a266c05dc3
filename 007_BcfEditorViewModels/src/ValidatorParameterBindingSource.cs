/*
 * Adds behaviors to validator parameter rows and opens the access-path browser for the current
 * row. AddBehavior ends by opening the behavior browser of the validator parameter behavior
 * source.
 */
using MelbeBex.BusinessModel;
using System;

using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    public class ValidatorParameterBindingSource : ProjectBindingSource<ValidatorParameterTableViewModel, ValidatorParameterRowViewModel, ValidatorParameterRow>
    {
        public ValidatorParameterBindingSource(BcfBindingSourceBuilder builder) : base(builder)
        {
        }

        public void AddBehavior()
        {
            this.ViewManager.NavigateTo(this.CurrentRow);
            CurrentRowView.AddBehavior();
            // Browses for the behavior source's current row, set up by the preceding NavigateTo
            // and AddBehavior calls.
            ViewManager.ValidatorParameterBehaviorBindingSource.BrowseBehavior();
        }

        public void BrowseAccessPath()
        {
            var currentParameter = this.CurrentRow;

            if (currentParameter is null)
            {
                return;
            }

            // The lambda holds the row captured at call time, so the chosen path lands on that row
            // even if the selection moves meanwhile.
            this.ViewManager.OnBrowseAccessPath(currentParameter, new Action<string>(newPath => currentParameter.AccessPathString = newPath));
        }
    }
}
