namespace BcfEditor.Views
{
    partial class ColumnOptionsPropertyTableView
    {
        private System.ComponentModel.IContainer components;

        private BcfEditor.Views.Controls.BcfDataGridView dataGridView1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbNewBehavior;
        private System.Windows.Forms.ToolStripButton tsbDeleteBehavior;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ContextMenuStrip ctxColumns;
        private System.Windows.Forms.ToolStripMenuItem ctxAdd;
        private System.Windows.Forms.ToolStripMenuItem ctxDelete;
        private Views.Controls.FilterPanel filterPanel1;



        #region Component Designer generated code
        private Controls.AutoCompleteTextBoxColumn positionDataGridViewTextBoxColumn;
        private Controls.AutoCompleteTextBoxColumn propertyNameDataGridViewTextBoxColumn;
        private Controls.AutoCompleteTextBoxColumn incompleteTypeCodeDataGridViewTextBoxColumn;
        private Controls.AutoCompleteTextBoxColumn defaultValueCodeDataGridViewTextBoxColumn;

        #endregion
    }
}
