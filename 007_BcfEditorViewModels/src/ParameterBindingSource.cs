/*
 * Adds behaviors to parameter rows and opens the access-path browser. Each action starts from the
 * current row, and AddBehavior hands off to the parameter behavior source's browser.
 */
using MelbeBex.BusinessModel;
using System;

using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    public class ParameterBindingSource : ProjectBindingSource<ParameterTableViewModel, ParameterRowViewModel, ParameterRow>
    {
        public ParameterBindingSource(BcfBindingSourceBuilder builder) : base(builder)
        {
        }

        public void AddBehavior()
        {
            this.ViewManager.NavigateTo(this.CurrentRow);
            CurrentRowView.AddBehavior();
            // Browses for the parameter behavior source's current row, which NavigateTo and
            // AddBehavior have just set up.
            ViewManager.ParameterBehaviorBindingSource.BrowseBehavior();
        }

        public void BrowseAccessPath()
        {
            var currentParameter = this.CurrentRow;

            if (currentParameter is null)
            {
                return;
            }

            // The lambda captures the row found at call time, so the new path is written to that
            // row even if the current row changes meanwhile.
            this.ViewManager.OnBrowseAccessPath(currentParameter, new Action<string>(newPath => currentParameter.AccessPathString = newPath));
        }
    }
}
