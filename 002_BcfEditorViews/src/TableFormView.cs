/*
 * Lays out a two-column form whose text boxes and check boxes bind through the view manager to
 * Tables.* properties of the current table: its name, its summary, what to create, and the
 * generated class and property names. Only the constructor taking a ProjectViewManager connects
 * the form to the table binding source.
 */
using System.Windows.Forms;

using BcfEditor.ViewModels;
using BcfEditor.Views.Controls;

namespace BcfEditor.Views
{
	/// <summary>
	/// Property form of the current table.
	/// </summary>
	public partial class TableFormView : ViewBase
	{
		public TableFormView()
		{
			InitializeComponent();
		}

		public TableFormView(ProjectViewManager viewManager) : base(viewManager)
		{
			InitializeComponent();
			SetBindingSource(viewManager.TableBindingSource);
			// The form edits one row; it is disabled while none or several are selected.
			DisableOnNoRowOrMultiSelect(viewManager.TableBindingSource);
		}

		/// <summary>
		/// Check boxes use DataSourceUpdateMode.OnPropertyChanged, so each toggle is written at
		/// once, while text boxes keep the default mode and write when they validate. The check
		/// boxes sit in column 1 with no label beside them.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblSummary = new System.Windows.Forms.Label();
			this.txtSummary = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.chkAddTable = new System.Windows.Forms.CheckBox();
			this.chkAddView = new System.Windows.Forms.CheckBox();
			this.chkAddPoco = new System.Windows.Forms.CheckBox();
			this.lblObjectModelCollectionClassName = new System.Windows.Forms.Label();
			this.txtObjectModelCollectionClassName = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblObjectModelItemClassName = new System.Windows.Forms.Label();
			this.txtObjectModelItemClassName = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblObjectModelCollectionPropertyName = new System.Windows.Forms.Label();
			this.txtObjectModelCollectionPropertyName = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblViewModelCollectionClassName = new System.Windows.Forms.Label();
			this.txtViewModelCollectionClassName = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblViewModelItemClassName = new System.Windows.Forms.Label();
			this.txtViewModelItemClassName = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblViewModelCollectionPropertyName = new System.Windows.Forms.Label();
			this.txtViewModelCollectionPropertyName = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoScroll = true;
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 12;
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// txtName
			// 
			this.lblName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblName.AutoSize = true;
			this.lblName.Name = "lblName";
			this.lblName.Text = "Name";
			this.txtName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Tables.Name", true));
			this.txtName.Name = "txtName";
			this.txtName.TabIndex = 0;
			this.tableLayoutPanel1.Controls.Add(this.lblName, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.txtName, 1, 0);
			// 
			// txtSummary
			// 
			this.lblSummary.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblSummary.AutoSize = true;
			this.lblSummary.Name = "lblSummary";
			this.lblSummary.Text = "Summary";
			this.txtSummary.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtSummary.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Tables.Summary", true));
			this.txtSummary.Name = "txtSummary";
			this.txtSummary.TabIndex = 1;
			this.tableLayoutPanel1.Controls.Add(this.lblSummary, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.txtSummary, 1, 1);
			// 
			// chkAddTable
			// 
			this.chkAddTable.AutoSize = true;
			this.chkAddTable.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "Tables.AddTable", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkAddTable.Name = "chkAddTable";
			this.chkAddTable.TabIndex = 2;
			this.chkAddTable.Text = "Create Table";
			this.tableLayoutPanel1.Controls.Add(this.chkAddTable, 1, 2);
			// 
			// chkAddView
			// 
			this.chkAddView.AutoSize = true;
			this.chkAddView.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "Tables.AddView", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkAddView.Name = "chkAddView";
			this.chkAddView.TabIndex = 3;
			this.chkAddView.Text = "Create View";
			this.tableLayoutPanel1.Controls.Add(this.chkAddView, 1, 3);
			// 
			// chkAddPoco
			// 
			this.chkAddPoco.AutoSize = true;
			this.chkAddPoco.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "Tables.AddPoco", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkAddPoco.Name = "chkAddPoco";
			this.chkAddPoco.TabIndex = 4;
			this.chkAddPoco.Text = "Create POCO";
			this.tableLayoutPanel1.Controls.Add(this.chkAddPoco, 1, 4);
			// 
			// txtObjectModelCollectionClassName
			// 
			this.lblObjectModelCollectionClassName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblObjectModelCollectionClassName.AutoSize = true;
			this.lblObjectModelCollectionClassName.Name = "lblObjectModelCollectionClassName";
			this.lblObjectModelCollectionClassName.Text = "Object Model Collection Class";
			this.txtObjectModelCollectionClassName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtObjectModelCollectionClassName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Tables.ObjectModelCollectionClassName", true));
			this.txtObjectModelCollectionClassName.Name = "txtObjectModelCollectionClassName";
			this.txtObjectModelCollectionClassName.TabIndex = 5;
			this.tableLayoutPanel1.Controls.Add(this.lblObjectModelCollectionClassName, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.txtObjectModelCollectionClassName, 1, 5);
			// 
			// txtObjectModelItemClassName
			// 
			this.lblObjectModelItemClassName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblObjectModelItemClassName.AutoSize = true;
			this.lblObjectModelItemClassName.Name = "lblObjectModelItemClassName";
			this.lblObjectModelItemClassName.Text = "Object Model Item Class";
			this.txtObjectModelItemClassName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtObjectModelItemClassName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Tables.ObjectModelItemClassName", true));
			this.txtObjectModelItemClassName.Name = "txtObjectModelItemClassName";
			this.txtObjectModelItemClassName.TabIndex = 6;
			this.tableLayoutPanel1.Controls.Add(this.lblObjectModelItemClassName, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.txtObjectModelItemClassName, 1, 6);
			// 
			// txtObjectModelCollectionPropertyName
			// 
			this.lblObjectModelCollectionPropertyName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblObjectModelCollectionPropertyName.AutoSize = true;
			this.lblObjectModelCollectionPropertyName.Name = "lblObjectModelCollectionPropertyName";
			this.lblObjectModelCollectionPropertyName.Text = "Object Model Collection Property";
			this.txtObjectModelCollectionPropertyName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtObjectModelCollectionPropertyName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Tables.ObjectModelCollectionPropertyName", true));
			this.txtObjectModelCollectionPropertyName.Name = "txtObjectModelCollectionPropertyName";
			this.txtObjectModelCollectionPropertyName.TabIndex = 7;
			this.tableLayoutPanel1.Controls.Add(this.lblObjectModelCollectionPropertyName, 0, 7);
			this.tableLayoutPanel1.Controls.Add(this.txtObjectModelCollectionPropertyName, 1, 7);
			// 
			// txtViewModelCollectionClassName
			// 
			this.lblViewModelCollectionClassName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblViewModelCollectionClassName.AutoSize = true;
			this.lblViewModelCollectionClassName.Name = "lblViewModelCollectionClassName";
			this.lblViewModelCollectionClassName.Text = "View Model Collection Class";
			this.txtViewModelCollectionClassName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtViewModelCollectionClassName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Tables.ViewModelCollectionClassName", true));
			this.txtViewModelCollectionClassName.Name = "txtViewModelCollectionClassName";
			this.txtViewModelCollectionClassName.TabIndex = 8;
			this.tableLayoutPanel1.Controls.Add(this.lblViewModelCollectionClassName, 0, 8);
			this.tableLayoutPanel1.Controls.Add(this.txtViewModelCollectionClassName, 1, 8);
			// 
			// txtViewModelItemClassName
			// 
			this.lblViewModelItemClassName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblViewModelItemClassName.AutoSize = true;
			this.lblViewModelItemClassName.Name = "lblViewModelItemClassName";
			this.lblViewModelItemClassName.Text = "View Model Item Class";
			this.txtViewModelItemClassName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtViewModelItemClassName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Tables.ViewModelItemClassName", true));
			this.txtViewModelItemClassName.Name = "txtViewModelItemClassName";
			this.txtViewModelItemClassName.TabIndex = 9;
			this.tableLayoutPanel1.Controls.Add(this.lblViewModelItemClassName, 0, 9);
			this.tableLayoutPanel1.Controls.Add(this.txtViewModelItemClassName, 1, 9);
			// 
			// txtViewModelCollectionPropertyName
			// 
			this.lblViewModelCollectionPropertyName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblViewModelCollectionPropertyName.AutoSize = true;
			this.lblViewModelCollectionPropertyName.Name = "lblViewModelCollectionPropertyName";
			this.lblViewModelCollectionPropertyName.Text = "View Model Collection Property";
			this.txtViewModelCollectionPropertyName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtViewModelCollectionPropertyName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Tables.ViewModelCollectionPropertyName", true));
			this.txtViewModelCollectionPropertyName.Name = "txtViewModelCollectionPropertyName";
			this.txtViewModelCollectionPropertyName.TabIndex = 10;
			this.tableLayoutPanel1.Controls.Add(this.lblViewModelCollectionPropertyName, 0, 10);
			this.tableLayoutPanel1.Controls.Add(this.txtViewModelCollectionPropertyName, 1, 10);
			// 
			// TableFormView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "TableFormView";
			this.Size = new System.Drawing.Size(420, 400);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label lblName;
		private AutoCompleteTextBox txtName;
		private System.Windows.Forms.Label lblSummary;
		private AutoCompleteTextBox txtSummary;
		private System.Windows.Forms.CheckBox chkAddTable;
		private System.Windows.Forms.CheckBox chkAddView;
		private System.Windows.Forms.CheckBox chkAddPoco;
		private System.Windows.Forms.Label lblObjectModelCollectionClassName;
		private AutoCompleteTextBox txtObjectModelCollectionClassName;
		private System.Windows.Forms.Label lblObjectModelItemClassName;
		private AutoCompleteTextBox txtObjectModelItemClassName;
		private System.Windows.Forms.Label lblObjectModelCollectionPropertyName;
		private AutoCompleteTextBox txtObjectModelCollectionPropertyName;
		private System.Windows.Forms.Label lblViewModelCollectionClassName;
		private AutoCompleteTextBox txtViewModelCollectionClassName;
		private System.Windows.Forms.Label lblViewModelItemClassName;
		private AutoCompleteTextBox txtViewModelItemClassName;
		private System.Windows.Forms.Label lblViewModelCollectionPropertyName;
		private AutoCompleteTextBox txtViewModelCollectionPropertyName;
	}
}
