using System.IO;
using System.Linq;
using System.Windows.Forms;
using BcfEditor.Core;

namespace BcfEditor.Views.Forms
{
    /// <summary>
    /// Keeps the project file dialogs in step with the list of recent project folders and files.
    /// </summary>
    public static class FileDialogHelper
    {
        /// <summary>
        /// Starts the dialog in the most recent project folder that still exists.
        /// </summary>
        public static void InitProjectDialogDirectories(FileDialog dialog)
        {
            var dir = MruItems.Instance.ProjectDirList.LastOrDefault(Directory.Exists);
            if (dir != null)
            {
                dialog.InitialDirectory = dir;
            }
        }

        /// <summary>
        /// Records the chosen files as the most recent projects.
        /// </summary>
        public static void MaintainProjectMruList(FileDialog dialog)
        {
            foreach (var fileName in dialog.FileNames)
            {
                MruItems.Instance.AddProjectPath(fileName);
            }
        }
    }
}
