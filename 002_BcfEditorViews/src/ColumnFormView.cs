/*
 * A property form for one column row: a two-column table of labels and editors, where each editor
 * binds to a Columns.* member of the view manager. The view-manager constructor runs the base
 * constructor first, so InitializeComponent already sees ViewManager when it creates the bindings.
 * It then hands the column binding source to SetBindingSource and turns on type-name suggestions
 * for the Type box.
 */
using System.Windows.Forms;

using BcfEditor.ViewModels;
using BcfEditor.Views.Controls;

namespace BcfEditor.Views
{
	/// <summary>
	/// Property form of the current column.
	/// </summary>
	public partial class ColumnFormView : ViewBase
	{
		/// <summary>
		/// Builds the controls only; no binding source is set and no suggestions are turned on.
		/// </summary>
		public ColumnFormView()
		{
			InitializeComponent();
		}

		public ColumnFormView(ProjectViewManager viewManager) : base(viewManager)
		{
			InitializeComponent();
			SetBindingSource(viewManager.ColumnBindingSource);
			// The form edits one row; it is disabled while none or several are selected.
			DisableOnNoRowOrMultiSelect(viewManager.ColumnBindingSource);
			// The context is passed as a lambda, so it is read when the lambda is called rather
			// than once at construction.
			txtPropertyTypeName.EnableAutoCompleteTypeName(() => DataSetRowView.CoreContext);
		}

		/// <summary>
		/// Checkboxes bind with OnPropertyChanged, so a tick is written to the column at once. Text
		/// boxes keep the Binding default and write back on validation, when focus leaves them.
		/// Checkboxes sit in the right-hand column with no label.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblSummary = new System.Windows.Forms.Label();
			this.txtSummary = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblPropertyTypeName = new System.Windows.Forms.Label();
			this.txtPropertyTypeName = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.chkAllowNull = new System.Windows.Forms.CheckBox();
			this.chkIsPrimaryKey = new System.Windows.Forms.CheckBox();
			this.chkIsReadOnly = new System.Windows.Forms.CheckBox();
			this.lblDefaultValueCode = new System.Windows.Forms.Label();
			this.txtDefaultValueCode = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblAltFunction = new System.Windows.Forms.Label();
			this.txtAltFunction = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblAsyncOption = new System.Windows.Forms.Label();
			this.txtAsyncOption = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblSignatureCode = new System.Windows.Forms.Label();
			this.txtSignatureCode = new System.Windows.Forms.TextBox();
			this.chkIncludeInUndo = new System.Windows.Forms.CheckBox();
			this.chkAddPoco = new System.Windows.Forms.CheckBox();
			this.chkAddRowProperty = new System.Windows.Forms.CheckBox();
			this.chkAddRowViewProperty = new System.Windows.Forms.CheckBox();
			this.chkManageViewProperty = new System.Windows.Forms.CheckBox();
			this.lblColumnPropertyName = new System.Windows.Forms.Label();
			this.txtColumnPropertyName = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblSetterCsCode = new System.Windows.Forms.Label();
			this.txtSetterCsCode = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblConverterCsCode = new System.Windows.Forms.Label();
			this.txtConverterCsCode = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblFormatterCsCode = new System.Windows.Forms.Label();
			this.txtFormatterCsCode = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblDiscardCsCode = new System.Windows.Forms.Label();
			this.txtDiscardCsCode = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblTypeConstraintCsCode = new System.Windows.Forms.Label();
			this.txtTypeConstraintCsCode = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblEqualityComparerCsCode = new System.Windows.Forms.Label();
			this.txtEqualityComparerCsCode = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblContentComparerCsCode = new System.Windows.Forms.Label();
			this.txtContentComparerCsCode = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblSequenceCsCode = new System.Windows.Forms.Label();
			this.txtSequenceCsCode = new BcfEditor.Views.Controls.AutoCompleteTextBox();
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
			this.tableLayoutPanel1.RowCount = 25;
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// txtName
			// 
			this.lblName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblName.AutoSize = true;
			this.lblName.Name = "lblName";
			this.lblName.Text = "Name";
			this.txtName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Columns.Name", true));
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
			this.txtSummary.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Columns.Summary", true));
			this.txtSummary.Name = "txtSummary";
			this.txtSummary.TabIndex = 1;
			this.tableLayoutPanel1.Controls.Add(this.lblSummary, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.txtSummary, 1, 1);
			// 
			// txtPropertyTypeName
			// 
			this.lblPropertyTypeName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblPropertyTypeName.AutoSize = true;
			this.lblPropertyTypeName.Name = "lblPropertyTypeName";
			this.lblPropertyTypeName.Text = "Type";
			this.txtPropertyTypeName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtPropertyTypeName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Columns.PropertyTypeName", true));
			this.txtPropertyTypeName.Name = "txtPropertyTypeName";
			this.txtPropertyTypeName.TabIndex = 2;
			this.tableLayoutPanel1.Controls.Add(this.lblPropertyTypeName, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.txtPropertyTypeName, 1, 2);
			// 
			// chkAllowNull
			// 
			this.chkAllowNull.AutoSize = true;
			this.chkAllowNull.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "Columns.AllowNull", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkAllowNull.Name = "chkAllowNull";
			this.chkAllowNull.TabIndex = 3;
			this.chkAllowNull.Text = "Allow Null";
			this.tableLayoutPanel1.Controls.Add(this.chkAllowNull, 1, 3);
			// 
			// chkIsPrimaryKey
			// 
			this.chkIsPrimaryKey.AutoSize = true;
			this.chkIsPrimaryKey.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "Columns.IsPrimaryKey", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkIsPrimaryKey.Name = "chkIsPrimaryKey";
			this.chkIsPrimaryKey.TabIndex = 4;
			this.chkIsPrimaryKey.Text = "Primary Key";
			this.tableLayoutPanel1.Controls.Add(this.chkIsPrimaryKey, 1, 4);
			// 
			// chkIsReadOnly
			// 
			this.chkIsReadOnly.AutoSize = true;
			this.chkIsReadOnly.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "Columns.IsReadOnly", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkIsReadOnly.Name = "chkIsReadOnly";
			this.chkIsReadOnly.TabIndex = 5;
			this.chkIsReadOnly.Text = "Read Only";
			this.tableLayoutPanel1.Controls.Add(this.chkIsReadOnly, 1, 5);
			// 
			// txtDefaultValueCode
			// 
			this.lblDefaultValueCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblDefaultValueCode.AutoSize = true;
			this.lblDefaultValueCode.Name = "lblDefaultValueCode";
			this.lblDefaultValueCode.Text = "Default";
			this.txtDefaultValueCode.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtDefaultValueCode.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Columns.DefaultValueCode", true));
			this.txtDefaultValueCode.Name = "txtDefaultValueCode";
			this.txtDefaultValueCode.TabIndex = 6;
			this.tableLayoutPanel1.Controls.Add(this.lblDefaultValueCode, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.txtDefaultValueCode, 1, 6);
			// 
			// txtAltFunction
			// 
			this.lblAltFunction.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAltFunction.AutoSize = true;
			this.lblAltFunction.Name = "lblAltFunction";
			this.lblAltFunction.Text = "AltFunction";
			this.txtAltFunction.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtAltFunction.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Columns.AltFunction", true));
			this.txtAltFunction.Name = "txtAltFunction";
			this.txtAltFunction.TabIndex = 7;
			this.tableLayoutPanel1.Controls.Add(this.lblAltFunction, 0, 7);
			this.tableLayoutPanel1.Controls.Add(this.txtAltFunction, 1, 7);
			// 
			// txtAsyncOption
			// 
			this.lblAsyncOption.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAsyncOption.AutoSize = true;
			this.lblAsyncOption.Name = "lblAsyncOption";
			this.lblAsyncOption.Text = "Async Option";
			this.txtAsyncOption.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtAsyncOption.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Columns.AsyncOption", true));
			this.txtAsyncOption.Name = "txtAsyncOption";
			this.txtAsyncOption.TabIndex = 8;
			this.tableLayoutPanel1.Controls.Add(this.lblAsyncOption, 0, 8);
			this.tableLayoutPanel1.Controls.Add(this.txtAsyncOption, 1, 8);
			// 
			// txtSignatureCode
			// 
			this.lblSignatureCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblSignatureCode.AutoSize = true;
			this.lblSignatureCode.Name = "lblSignatureCode";
			this.lblSignatureCode.Text = "Signature";
			this.txtSignatureCode.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtSignatureCode.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Columns.SignatureCode", true));
			this.txtSignatureCode.Name = "txtSignatureCode";
			this.txtSignatureCode.ReadOnly = true;
			this.txtSignatureCode.TabIndex = 9;
			this.tableLayoutPanel1.Controls.Add(this.lblSignatureCode, 0, 9);
			this.tableLayoutPanel1.Controls.Add(this.txtSignatureCode, 1, 9);
			// 
			// chkIncludeInUndo
			// 
			this.chkIncludeInUndo.AutoSize = true;
			this.chkIncludeInUndo.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "Columns.IncludeInUndo", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkIncludeInUndo.Name = "chkIncludeInUndo";
			this.chkIncludeInUndo.TabIndex = 10;
			this.chkIncludeInUndo.Text = "Store Undo Data";
			this.tableLayoutPanel1.Controls.Add(this.chkIncludeInUndo, 1, 10);
			// 
			// chkAddPoco
			// 
			this.chkAddPoco.AutoSize = true;
			this.chkAddPoco.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "Columns.AddPoco", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkAddPoco.Name = "chkAddPoco";
			this.chkAddPoco.TabIndex = 11;
			this.chkAddPoco.Text = "Create Field (POCO)";
			this.tableLayoutPanel1.Controls.Add(this.chkAddPoco, 1, 11);
			// 
			// chkAddRowProperty
			// 
			this.chkAddRowProperty.AutoSize = true;
			this.chkAddRowProperty.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "Columns.AddRowProperty", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkAddRowProperty.Name = "chkAddRowProperty";
			this.chkAddRowProperty.TabIndex = 12;
			this.chkAddRowProperty.Text = "Create Property (Row)";
			this.tableLayoutPanel1.Controls.Add(this.chkAddRowProperty, 1, 12);
			// 
			// chkAddRowViewProperty
			// 
			this.chkAddRowViewProperty.AutoSize = true;
			this.chkAddRowViewProperty.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "Columns.AddRowViewProperty", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkAddRowViewProperty.Name = "chkAddRowViewProperty";
			this.chkAddRowViewProperty.TabIndex = 13;
			this.chkAddRowViewProperty.Text = "Create Property (View)";
			this.tableLayoutPanel1.Controls.Add(this.chkAddRowViewProperty, 1, 13);
			// 
			// chkManageViewProperty
			// 
			this.chkManageViewProperty.AutoSize = true;
			this.chkManageViewProperty.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "Columns.ManageViewProperty", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkManageViewProperty.Name = "chkManageViewProperty";
			this.chkManageViewProperty.TabIndex = 14;
			this.chkManageViewProperty.Text = "Manage Property (View)";
			this.tableLayoutPanel1.Controls.Add(this.chkManageViewProperty, 1, 14);
			// 
			// txtColumnPropertyName
			// 
			this.lblColumnPropertyName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblColumnPropertyName.AutoSize = true;
			this.lblColumnPropertyName.Name = "lblColumnPropertyName";
			this.lblColumnPropertyName.Text = "Column Property Name";
			this.txtColumnPropertyName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtColumnPropertyName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Columns.ColumnPropertyName", true));
			this.txtColumnPropertyName.Name = "txtColumnPropertyName";
			this.txtColumnPropertyName.TabIndex = 15;
			this.tableLayoutPanel1.Controls.Add(this.lblColumnPropertyName, 0, 15);
			this.tableLayoutPanel1.Controls.Add(this.txtColumnPropertyName, 1, 15);
			// 
			// txtSetterCsCode
			// 
			this.lblSetterCsCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblSetterCsCode.AutoSize = true;
			this.lblSetterCsCode.Name = "lblSetterCsCode";
			this.lblSetterCsCode.Text = "Setter";
			this.txtSetterCsCode.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtSetterCsCode.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Columns.SetterCsCode", true));
			this.txtSetterCsCode.Name = "txtSetterCsCode";
			this.txtSetterCsCode.TabIndex = 16;
			this.tableLayoutPanel1.Controls.Add(this.lblSetterCsCode, 0, 16);
			this.tableLayoutPanel1.Controls.Add(this.txtSetterCsCode, 1, 16);
			// 
			// txtConverterCsCode
			// 
			this.lblConverterCsCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblConverterCsCode.AutoSize = true;
			this.lblConverterCsCode.Name = "lblConverterCsCode";
			this.lblConverterCsCode.Text = "Converter";
			this.txtConverterCsCode.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtConverterCsCode.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Columns.ConverterCsCode", true));
			this.txtConverterCsCode.Name = "txtConverterCsCode";
			this.txtConverterCsCode.TabIndex = 17;
			this.tableLayoutPanel1.Controls.Add(this.lblConverterCsCode, 0, 17);
			this.tableLayoutPanel1.Controls.Add(this.txtConverterCsCode, 1, 17);
			// 
			// txtFormatterCsCode
			// 
			this.lblFormatterCsCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblFormatterCsCode.AutoSize = true;
			this.lblFormatterCsCode.Name = "lblFormatterCsCode";
			this.lblFormatterCsCode.Text = "Formatter";
			this.txtFormatterCsCode.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtFormatterCsCode.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Columns.FormatterCsCode", true));
			this.txtFormatterCsCode.Name = "txtFormatterCsCode";
			this.txtFormatterCsCode.TabIndex = 18;
			this.tableLayoutPanel1.Controls.Add(this.lblFormatterCsCode, 0, 18);
			this.tableLayoutPanel1.Controls.Add(this.txtFormatterCsCode, 1, 18);
			// 
			// txtDiscardCsCode
			// 
			this.lblDiscardCsCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblDiscardCsCode.AutoSize = true;
			this.lblDiscardCsCode.Name = "lblDiscardCsCode";
			this.lblDiscardCsCode.Text = "Discard";
			this.txtDiscardCsCode.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtDiscardCsCode.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Columns.DiscardCsCode", true));
			this.txtDiscardCsCode.Name = "txtDiscardCsCode";
			this.txtDiscardCsCode.TabIndex = 19;
			this.tableLayoutPanel1.Controls.Add(this.lblDiscardCsCode, 0, 19);
			this.tableLayoutPanel1.Controls.Add(this.txtDiscardCsCode, 1, 19);
			// 
			// txtTypeConstraintCsCode
			// 
			this.lblTypeConstraintCsCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblTypeConstraintCsCode.AutoSize = true;
			this.lblTypeConstraintCsCode.Name = "lblTypeConstraintCsCode";
			this.lblTypeConstraintCsCode.Text = "Type Constraint";
			this.txtTypeConstraintCsCode.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtTypeConstraintCsCode.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Columns.TypeConstraintCsCode", true));
			this.txtTypeConstraintCsCode.Name = "txtTypeConstraintCsCode";
			this.txtTypeConstraintCsCode.TabIndex = 20;
			this.tableLayoutPanel1.Controls.Add(this.lblTypeConstraintCsCode, 0, 20);
			this.tableLayoutPanel1.Controls.Add(this.txtTypeConstraintCsCode, 1, 20);
			// 
			// txtEqualityComparerCsCode
			// 
			this.lblEqualityComparerCsCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblEqualityComparerCsCode.AutoSize = true;
			this.lblEqualityComparerCsCode.Name = "lblEqualityComparerCsCode";
			this.lblEqualityComparerCsCode.Text = "Equality Comparer";
			this.txtEqualityComparerCsCode.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtEqualityComparerCsCode.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Columns.EqualityComparerCsCode", true));
			this.txtEqualityComparerCsCode.Name = "txtEqualityComparerCsCode";
			this.txtEqualityComparerCsCode.TabIndex = 21;
			this.tableLayoutPanel1.Controls.Add(this.lblEqualityComparerCsCode, 0, 21);
			this.tableLayoutPanel1.Controls.Add(this.txtEqualityComparerCsCode, 1, 21);
			// 
			// txtContentComparerCsCode
			// 
			this.lblContentComparerCsCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblContentComparerCsCode.AutoSize = true;
			this.lblContentComparerCsCode.Name = "lblContentComparerCsCode";
			this.lblContentComparerCsCode.Text = "Content Comparer";
			this.txtContentComparerCsCode.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtContentComparerCsCode.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Columns.ContentComparerCsCode", true));
			this.txtContentComparerCsCode.Name = "txtContentComparerCsCode";
			this.txtContentComparerCsCode.TabIndex = 22;
			this.tableLayoutPanel1.Controls.Add(this.lblContentComparerCsCode, 0, 22);
			this.tableLayoutPanel1.Controls.Add(this.txtContentComparerCsCode, 1, 22);
			// 
			// txtSequenceCsCode
			// 
			this.lblSequenceCsCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblSequenceCsCode.AutoSize = true;
			this.lblSequenceCsCode.Name = "lblSequenceCsCode";
			this.lblSequenceCsCode.Text = "Sequence";
			this.txtSequenceCsCode.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtSequenceCsCode.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Columns.SequenceCsCode", true));
			this.txtSequenceCsCode.Name = "txtSequenceCsCode";
			this.txtSequenceCsCode.TabIndex = 23;
			this.tableLayoutPanel1.Controls.Add(this.lblSequenceCsCode, 0, 23);
			this.tableLayoutPanel1.Controls.Add(this.txtSequenceCsCode, 1, 23);
			// 
			// ColumnFormView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "ColumnFormView";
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
		private System.Windows.Forms.Label lblPropertyTypeName;
		private AutoCompleteTextBox txtPropertyTypeName;
		private System.Windows.Forms.CheckBox chkAllowNull;
		private System.Windows.Forms.CheckBox chkIsPrimaryKey;
		private System.Windows.Forms.CheckBox chkIsReadOnly;
		private System.Windows.Forms.Label lblDefaultValueCode;
		private AutoCompleteTextBox txtDefaultValueCode;
		private System.Windows.Forms.Label lblAltFunction;
		private AutoCompleteTextBox txtAltFunction;
		private System.Windows.Forms.Label lblAsyncOption;
		private AutoCompleteTextBox txtAsyncOption;
		private System.Windows.Forms.Label lblSignatureCode;
		/// <summary>
		/// A plain read-only TextBox, so the signature can be shown but not typed into, and it
		/// offers no suggestions.
		/// </summary>
		private System.Windows.Forms.TextBox txtSignatureCode;
		private System.Windows.Forms.CheckBox chkIncludeInUndo;
		private System.Windows.Forms.CheckBox chkAddPoco;
		private System.Windows.Forms.CheckBox chkAddRowProperty;
		private System.Windows.Forms.CheckBox chkAddRowViewProperty;
		private System.Windows.Forms.CheckBox chkManageViewProperty;
		private System.Windows.Forms.Label lblColumnPropertyName;
		private AutoCompleteTextBox txtColumnPropertyName;
		private System.Windows.Forms.Label lblSetterCsCode;
		private AutoCompleteTextBox txtSetterCsCode;
		private System.Windows.Forms.Label lblConverterCsCode;
		private AutoCompleteTextBox txtConverterCsCode;
		private System.Windows.Forms.Label lblFormatterCsCode;
		private AutoCompleteTextBox txtFormatterCsCode;
		private System.Windows.Forms.Label lblDiscardCsCode;
		private AutoCompleteTextBox txtDiscardCsCode;
		private System.Windows.Forms.Label lblTypeConstraintCsCode;
		private AutoCompleteTextBox txtTypeConstraintCsCode;
		private System.Windows.Forms.Label lblEqualityComparerCsCode;
		private AutoCompleteTextBox txtEqualityComparerCsCode;
		private System.Windows.Forms.Label lblContentComparerCsCode;
		private AutoCompleteTextBox txtContentComparerCsCode;
		private System.Windows.Forms.Label lblSequenceCsCode;
		private AutoCompleteTextBox txtSequenceCsCode;
	}
}
