/*
 * Carries a request to generate all code files for one project, together with a per-file list of
 * what to generate and how it turned out. Each GeneratorItem names a code kind and a file,
 * receives a result and any exception, and holds the action and task that produce it.
 */
namespace BcfEditor.Core.Models
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public class GenerateAllCodeEventArgs : EventArgs
    {
        /// <summary>
        /// Rejects a null project up front, so ProjectDataSet is never null afterwards.
        /// </summary>
        public GenerateAllCodeEventArgs(ProjectDataSet projectDataSet)
        {
            if (projectDataSet == null)
                throw new ArgumentNullException("projectDataSet");
            this.ProjectDataSet = projectDataSet;
        }

        public enum GeneratorCodeItem
        {
            DataSetSetup,
            DataSet,
            Poco,
            FormsViewManager,
            WpfViewManager,
        }

        public class GeneratorItem
        {
            // Inputs
            public GeneratorCodeItem CodeItem { get; set; }
            public string FileName { get; set; }

            // Outputs
            public GenerationActionResult GenerationActionResult { get; set; }
            public Exception Exception { get; set; }

            // internal Processing
            public Action Action { get; set; }
            public Task Task { get; set; }
        }

        public enum GenerationActionResult
        {
            Excluded,
            InProcess,
            GeneratedFileUnchanged,
            GeneratedFileCreated,
            GeneratedFileOverridden,
            GeneratedIoError,
            GenerationFailed,
        }

        public ProjectDataSet ProjectDataSet { get; private set; }

        /// <summary>
        /// The list is created once and never replaced; callers fill it through Items.
        /// </summary>
        private readonly List<GeneratorItem> itemsField = new List<GeneratorItem>();
        public List<GeneratorItem> Items { get { return this.itemsField; } }
    }
}
