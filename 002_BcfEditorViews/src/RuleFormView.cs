/*
 * Lays out a two-column form of labels and editors, each bound through the view manager to a
 * Validators.* property of the current rule. Only the constructor taking a ProjectViewManager
 * connects the form to the rule binding source; the parameterless one just builds the controls.
 */
using System.Windows.Forms;

using BcfEditor.ViewModels;
using BcfEditor.Views.Controls;

namespace BcfEditor.Views
{
	/// <summary>
	/// Property form of the current rule.
	/// </summary>
	public partial class RuleFormView : ViewBase
	{
		public RuleFormView()
		{
			InitializeComponent();
		}

		public RuleFormView(ProjectViewManager viewManager) : base(viewManager)
		{
			InitializeComponent();
			SetBindingSource(viewManager.RuleBindingSource);
			// The form edits one row; it is disabled while none or several are selected.
			DisableOnNoRowOrMultiSelect(viewManager.RuleBindingSource);
		}

		/// <summary>
		/// The bindings made here read this.ViewManager as their data source, so it must already be
		/// set when this runs; the base constructor runs before either constructor body calls this
		/// method.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.lblKey = new System.Windows.Forms.Label();
			this.txtKey = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblSummary = new System.Windows.Forms.Label();
			this.txtSummary = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblAltFunction = new System.Windows.Forms.Label();
			this.txtAltFunction = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblAsyncOption = new System.Windows.Forms.Label();
			this.txtAsyncOption = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblSignatureCode = new System.Windows.Forms.Label();
			this.txtSignatureCode = new System.Windows.Forms.TextBox();
			this.lblTaggedColumnNames = new System.Windows.Forms.Label();
			this.txtTaggedColumnNames = new System.Windows.Forms.TextBox();
			this.lblRulePropertyName = new System.Windows.Forms.Label();
			this.txtRulePropertyName = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.chkRulePropertyNameAuto = new System.Windows.Forms.CheckBox();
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
			this.tableLayoutPanel1.RowCount = 9;
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// txtKey
			// 
			this.lblKey.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblKey.AutoSize = true;
			this.lblKey.Name = "lblKey";
			this.lblKey.Text = "Key";
			this.txtKey.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtKey.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Validators.Key", true));
			this.txtKey.Name = "txtKey";
			this.txtKey.TabIndex = 0;
			this.tableLayoutPanel1.Controls.Add(this.lblKey, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.txtKey, 1, 0);
			// 
			// txtSummary
			// 
			this.lblSummary.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblSummary.AutoSize = true;
			this.lblSummary.Name = "lblSummary";
			this.lblSummary.Text = "Summary";
			this.txtSummary.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtSummary.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Validators.Summary", true));
			this.txtSummary.Name = "txtSummary";
			this.txtSummary.TabIndex = 1;
			this.tableLayoutPanel1.Controls.Add(this.lblSummary, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.txtSummary, 1, 1);
			// 
			// txtAltFunction
			// 
			this.lblAltFunction.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAltFunction.AutoSize = true;
			this.lblAltFunction.Name = "lblAltFunction";
			this.lblAltFunction.Text = "AltFunction";
			this.txtAltFunction.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtAltFunction.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Validators.AltFunction", true));
			this.txtAltFunction.Name = "txtAltFunction";
			this.txtAltFunction.TabIndex = 2;
			this.tableLayoutPanel1.Controls.Add(this.lblAltFunction, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.txtAltFunction, 1, 2);
			// 
			// txtAsyncOption
			// 
			this.lblAsyncOption.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAsyncOption.AutoSize = true;
			this.lblAsyncOption.Name = "lblAsyncOption";
			this.lblAsyncOption.Text = "Async Option";
			this.txtAsyncOption.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtAsyncOption.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Validators.AsyncOption", true));
			this.txtAsyncOption.Name = "txtAsyncOption";
			this.txtAsyncOption.TabIndex = 3;
			this.tableLayoutPanel1.Controls.Add(this.lblAsyncOption, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.txtAsyncOption, 1, 3);
			// 
			// txtSignatureCode
			// 
			this.lblSignatureCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblSignatureCode.AutoSize = true;
			this.lblSignatureCode.Name = "lblSignatureCode";
			this.lblSignatureCode.Text = "Signature";
			this.txtSignatureCode.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtSignatureCode.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Validators.SignatureCode", true));
			this.txtSignatureCode.Name = "txtSignatureCode";
			this.txtSignatureCode.ReadOnly = true;
			this.txtSignatureCode.TabIndex = 4;
			this.tableLayoutPanel1.Controls.Add(this.lblSignatureCode, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.txtSignatureCode, 1, 4);
			// 
			// txtTaggedColumnNames
			// 
			this.lblTaggedColumnNames.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblTaggedColumnNames.AutoSize = true;
			this.lblTaggedColumnNames.Name = "lblTaggedColumnNames";
			this.lblTaggedColumnNames.Text = "Tagged Columns";
			this.txtTaggedColumnNames.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtTaggedColumnNames.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Validators.TaggedColumnNames", true));
			this.txtTaggedColumnNames.Name = "txtTaggedColumnNames";
			this.txtTaggedColumnNames.ReadOnly = true;
			this.txtTaggedColumnNames.TabIndex = 5;
			this.tableLayoutPanel1.Controls.Add(this.lblTaggedColumnNames, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.txtTaggedColumnNames, 1, 5);
			// 
			// txtRulePropertyName
			// 
			this.lblRulePropertyName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblRulePropertyName.AutoSize = true;
			this.lblRulePropertyName.Name = "lblRulePropertyName";
			this.lblRulePropertyName.Text = "Rule Property Name";
			this.txtRulePropertyName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtRulePropertyName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Validators.RulePropertyName", true));
			this.txtRulePropertyName.Name = "txtRulePropertyName";
			this.txtRulePropertyName.TabIndex = 6;
			this.tableLayoutPanel1.Controls.Add(this.lblRulePropertyName, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.txtRulePropertyName, 1, 6);
			// 
			// chkRulePropertyNameAuto
			// 
			this.chkRulePropertyNameAuto.AutoSize = true;
			this.chkRulePropertyNameAuto.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "Validators.RulePropertyNameAuto", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkRulePropertyNameAuto.Name = "chkRulePropertyNameAuto";
			this.chkRulePropertyNameAuto.TabIndex = 7;
			this.chkRulePropertyNameAuto.Text = "Rule Property Name Auto";
			this.tableLayoutPanel1.Controls.Add(this.chkRulePropertyNameAuto, 1, 7);
			// 
			// RuleFormView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "RuleFormView";
			this.Size = new System.Drawing.Size(420, 400);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label lblKey;
		private AutoCompleteTextBox txtKey;
		private System.Windows.Forms.Label lblSummary;
		private AutoCompleteTextBox txtSummary;
		private System.Windows.Forms.Label lblAltFunction;
		private AutoCompleteTextBox txtAltFunction;
		private System.Windows.Forms.Label lblAsyncOption;
		private AutoCompleteTextBox txtAsyncOption;
		private System.Windows.Forms.Label lblSignatureCode;
		private System.Windows.Forms.TextBox txtSignatureCode;
		private System.Windows.Forms.Label lblTaggedColumnNames;
		private System.Windows.Forms.TextBox txtTaggedColumnNames;
		private System.Windows.Forms.Label lblRulePropertyName;
		private AutoCompleteTextBox txtRulePropertyName;
		private System.Windows.Forms.CheckBox chkRulePropertyNameAuto;
	}
}
