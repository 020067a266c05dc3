/*
 * Switches an assembly row's Name between an absolute and a relative path, with both conversions
 * done by the project data set. CanTogglePath should be true before TogglePath is called, because
 * TogglePath reads CurrentRow.Name directly.
 */
using System.IO;
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    public class AssemblyBindingSource : ProjectBindingSource<AssemblyTableViewModel, AssemblyRowViewModel, AssemblyRow>
    {
        public AssemblyBindingSource(BcfBindingSourceBuilder builder) : base(builder)
        {
        }

        public void TogglePath()
        {
            // A rooted name such as C:\lib\a.dll is made relative; any other name, such as
            // lib\a.dll, is made absolute.
            if (Path.IsPathRooted(CurrentRow.Name))
            {
                CurrentRow.Name = ViewManager.ProjectDataSet.MakeRelativePath(CurrentRow.Name);
                return;
            }
            CurrentRow.Name = ViewManager.ProjectDataSet.MakeAbsolutePath(CurrentRow.Name);
        }

        public bool CanTogglePath()
        {
            // Requires a current row with a non-empty Name.
            return HasRow && !string.IsNullOrEmpty(CurrentRow.Name);
        }
    }
}
