/*
 * Gives the toolbox-visible manager a parameterless constructor that builds its own project data
 * set and marks itself as a designer instance.
 */
using BcfEditor.Core;
using BcfEditor.Core.Models;
using System.ComponentModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
	[ToolboxItem(true)]
	public sealed partial class ProjectViewManager : BcfHierarchicalViewManager, IViewManager
	{
		public ProjectViewManager()
			: this(new ProjectDataSet(ProjectDataSetSetup.Create()))
		{
			// Set after the chained constructor finishes, so only instances created through this
			// parameterless path carry the flag.
			DesignerInstance = true;
		}
	}
}
