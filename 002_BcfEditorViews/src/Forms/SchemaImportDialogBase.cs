using System.ComponentModel;
using System.Windows.Forms;
using BcfEditor.Core.Models;
using BcfEditor.ViewModels;

namespace BcfEditor.Views.Forms
{
    /// <summary>
    /// Base of the schema import dialog: owns the import view manager over a new, empty
    /// SchemaImportDataSet and disposes both with the dialog.
    /// </summary>
    public class SchemaImportDialogBase : Form
    {
        public SchemaImportDialogBase()
        {
            ImportViewManager = new SchemaImportViewManager(new SchemaImportDataSet());
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SchemaImportViewManager ImportViewManager { get; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                var dataSet = ImportViewManager.DataSet;
                ImportViewManager.Dispose();
                dataSet.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
