/*
 * Shows the current relation as a scrolling two-column table, with labels on the left and editors
 * on the right. Each editor is bound by path to a "Relations." property of the view manager. The
 * constructor that takes a view manager builds the controls and then attaches the manager's
 * relation binding source. The parameterless constructor only builds the controls.
 */
using System.Windows.Forms;

using BcfEditor.ViewModels;
using BcfEditor.Views.Controls;

namespace BcfEditor.Views
{
	/// <summary>
	/// Property form of the current relation.
	/// </summary>
	public partial class RelationFormView : ViewBase
	{
		public RelationFormView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The base constructor receives the view manager before the body runs, so
		/// InitializeComponent can create bindings that read this.ViewManager.
		/// </summary>
		public RelationFormView(ProjectViewManager viewManager) : base(viewManager)
		{
			InitializeComponent();
			// This runs after InitializeComponent so that the bound controls already exist.
			SetBindingSource(viewManager.RelationBindingSource);
			// The form edits one row; it is disabled while none or several are selected.
			DisableOnNoRowOrMultiSelect(viewManager.RelationBindingSource);
		}

		/// <summary>
		/// Layout is suspended while the 22 rows are added and resumed at the end. Passing true to
		/// each Binding turns on formatting, so typed values such as the child min and max
		/// constraints are converted to and from text. Check boxes update their source on every
		/// change, while text boxes keep the default update mode. The check boxes sit alone in
		/// column 1 and carry their own text.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblSummary = new System.Windows.Forms.Label();
			this.txtSummary = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblParentTableName = new System.Windows.Forms.Label();
			this.txtParentTableName = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblChildTableName = new System.Windows.Forms.Label();
			this.txtChildTableName = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblDeleteRule = new System.Windows.Forms.Label();
			this.txtDeleteRule = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblUpdateRule = new System.Windows.Forms.Label();
			this.txtUpdateRule = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.chkHasParentEndNotNullConstraint = new System.Windows.Forms.CheckBox();
			this.lblChildEndMinConstraint = new System.Windows.Forms.Label();
			this.txtChildEndMinConstraint = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblChildEndMaxConstraint = new System.Windows.Forms.Label();
			this.txtChildEndMaxConstraint = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblRelationPropertyName = new System.Windows.Forms.Label();
			this.txtRelationPropertyName = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblParentRowPropertyName = new System.Windows.Forms.Label();
			this.txtParentRowPropertyName = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblParentRowPropertyModifier = new System.Windows.Forms.Label();
			this.txtParentRowPropertyModifier = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblGetChildRowsMethodName = new System.Windows.Forms.Label();
			this.txtGetChildRowsMethodName = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblChildRowsPropertyModifier = new System.Windows.Forms.Label();
			this.txtChildRowsPropertyModifier = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblAddChildRowsMethodName = new System.Windows.Forms.Label();
			this.txtAddChildRowsMethodName = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.lblAddChildRowsMethodModifier = new System.Windows.Forms.Label();
			this.txtAddChildRowsMethodModifier = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.chkAddParentRowViewProperty = new System.Windows.Forms.CheckBox();
			this.chkManageParentRowViewProperty = new System.Windows.Forms.CheckBox();
			this.lblParentRowViewPropertyName = new System.Windows.Forms.Label();
			this.txtParentRowViewPropertyName = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.chkAddChildViewProperty = new System.Windows.Forms.CheckBox();
			this.chkManageChildViewProperty = new System.Windows.Forms.CheckBox();
			this.lblChildViewPropertyName = new System.Windows.Forms.Label();
			this.txtChildViewPropertyName = new BcfEditor.Views.Controls.AutoCompleteTextBox();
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
			this.tableLayoutPanel1.RowCount = 23;
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// txtName
			// 
			this.lblName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblName.AutoSize = true;
			this.lblName.Name = "lblName";
			this.lblName.Text = "Name";
			this.txtName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Relations.Name", true));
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
			this.txtSummary.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Relations.Summary", true));
			this.txtSummary.Name = "txtSummary";
			this.txtSummary.TabIndex = 1;
			this.tableLayoutPanel1.Controls.Add(this.lblSummary, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.txtSummary, 1, 1);
			// 
			// txtParentTableName
			// 
			this.lblParentTableName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblParentTableName.AutoSize = true;
			this.lblParentTableName.Name = "lblParentTableName";
			this.lblParentTableName.Text = "Parent Table";
			this.txtParentTableName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtParentTableName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Relations.ParentTableName", true));
			this.txtParentTableName.Name = "txtParentTableName";
			this.txtParentTableName.TabIndex = 2;
			this.tableLayoutPanel1.Controls.Add(this.lblParentTableName, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.txtParentTableName, 1, 2);
			// 
			// txtChildTableName
			// 
			this.lblChildTableName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblChildTableName.AutoSize = true;
			this.lblChildTableName.Name = "lblChildTableName";
			this.lblChildTableName.Text = "Child Table";
			this.txtChildTableName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtChildTableName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Relations.ChildTableName", true));
			this.txtChildTableName.Name = "txtChildTableName";
			this.txtChildTableName.TabIndex = 3;
			this.tableLayoutPanel1.Controls.Add(this.lblChildTableName, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.txtChildTableName, 1, 3);
			// 
			// txtDeleteRule
			// 
			this.lblDeleteRule.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblDeleteRule.AutoSize = true;
			this.lblDeleteRule.Name = "lblDeleteRule";
			this.lblDeleteRule.Text = "Delete Rule";
			this.txtDeleteRule.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtDeleteRule.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Relations.DeleteRule", true));
			this.txtDeleteRule.Name = "txtDeleteRule";
			this.txtDeleteRule.TabIndex = 4;
			this.tableLayoutPanel1.Controls.Add(this.lblDeleteRule, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.txtDeleteRule, 1, 4);
			// 
			// txtUpdateRule
			// 
			this.lblUpdateRule.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblUpdateRule.AutoSize = true;
			this.lblUpdateRule.Name = "lblUpdateRule";
			this.lblUpdateRule.Text = "Update Rule";
			this.txtUpdateRule.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtUpdateRule.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Relations.UpdateRule", true));
			this.txtUpdateRule.Name = "txtUpdateRule";
			this.txtUpdateRule.TabIndex = 5;
			this.tableLayoutPanel1.Controls.Add(this.lblUpdateRule, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.txtUpdateRule, 1, 5);
			// 
			// chkHasParentEndNotNullConstraint
			// 
			this.chkHasParentEndNotNullConstraint.AutoSize = true;
			this.chkHasParentEndNotNullConstraint.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "Relations.HasParentEndNotNullConstraint", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkHasParentEndNotNullConstraint.Name = "chkHasParentEndNotNullConstraint";
			this.chkHasParentEndNotNullConstraint.TabIndex = 6;
			this.chkHasParentEndNotNullConstraint.Text = "Parent Not Null";
			this.tableLayoutPanel1.Controls.Add(this.chkHasParentEndNotNullConstraint, 1, 6);
			// 
			// txtChildEndMinConstraint
			// 
			this.lblChildEndMinConstraint.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblChildEndMinConstraint.AutoSize = true;
			this.lblChildEndMinConstraint.Name = "lblChildEndMinConstraint";
			this.lblChildEndMinConstraint.Text = "Child Min";
			this.txtChildEndMinConstraint.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtChildEndMinConstraint.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Relations.ChildEndMinConstraint", true));
			this.txtChildEndMinConstraint.Name = "txtChildEndMinConstraint";
			this.txtChildEndMinConstraint.TabIndex = 7;
			this.tableLayoutPanel1.Controls.Add(this.lblChildEndMinConstraint, 0, 7);
			this.tableLayoutPanel1.Controls.Add(this.txtChildEndMinConstraint, 1, 7);
			// 
			// txtChildEndMaxConstraint
			// 
			this.lblChildEndMaxConstraint.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblChildEndMaxConstraint.AutoSize = true;
			this.lblChildEndMaxConstraint.Name = "lblChildEndMaxConstraint";
			this.lblChildEndMaxConstraint.Text = "Child Max";
			this.txtChildEndMaxConstraint.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtChildEndMaxConstraint.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Relations.ChildEndMaxConstraint", true));
			this.txtChildEndMaxConstraint.Name = "txtChildEndMaxConstraint";
			this.txtChildEndMaxConstraint.TabIndex = 8;
			this.tableLayoutPanel1.Controls.Add(this.lblChildEndMaxConstraint, 0, 8);
			this.tableLayoutPanel1.Controls.Add(this.txtChildEndMaxConstraint, 1, 8);
			// 
			// txtRelationPropertyName
			// 
			this.lblRelationPropertyName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblRelationPropertyName.AutoSize = true;
			this.lblRelationPropertyName.Name = "lblRelationPropertyName";
			this.lblRelationPropertyName.Text = "Relation Property";
			this.txtRelationPropertyName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtRelationPropertyName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Relations.RelationPropertyName", true));
			this.txtRelationPropertyName.Name = "txtRelationPropertyName";
			this.txtRelationPropertyName.TabIndex = 9;
			this.tableLayoutPanel1.Controls.Add(this.lblRelationPropertyName, 0, 9);
			this.tableLayoutPanel1.Controls.Add(this.txtRelationPropertyName, 1, 9);
			// 
			// txtParentRowPropertyName
			// 
			this.lblParentRowPropertyName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblParentRowPropertyName.AutoSize = true;
			this.lblParentRowPropertyName.Name = "lblParentRowPropertyName";
			this.lblParentRowPropertyName.Text = "Parent Row Property";
			this.txtParentRowPropertyName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtParentRowPropertyName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Relations.ParentRowPropertyName", true));
			this.txtParentRowPropertyName.Name = "txtParentRowPropertyName";
			this.txtParentRowPropertyName.TabIndex = 10;
			this.tableLayoutPanel1.Controls.Add(this.lblParentRowPropertyName, 0, 10);
			this.tableLayoutPanel1.Controls.Add(this.txtParentRowPropertyName, 1, 10);
			// 
			// txtParentRowPropertyModifier
			// 
			this.lblParentRowPropertyModifier.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblParentRowPropertyModifier.AutoSize = true;
			this.lblParentRowPropertyModifier.Name = "lblParentRowPropertyModifier";
			this.lblParentRowPropertyModifier.Text = "Parent Row Property Modifier";
			this.txtParentRowPropertyModifier.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtParentRowPropertyModifier.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Relations.ParentRowPropertyModifier", true));
			this.txtParentRowPropertyModifier.Name = "txtParentRowPropertyModifier";
			this.txtParentRowPropertyModifier.TabIndex = 11;
			this.tableLayoutPanel1.Controls.Add(this.lblParentRowPropertyModifier, 0, 11);
			this.tableLayoutPanel1.Controls.Add(this.txtParentRowPropertyModifier, 1, 11);
			// 
			// txtGetChildRowsMethodName
			// 
			this.lblGetChildRowsMethodName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblGetChildRowsMethodName.AutoSize = true;
			this.lblGetChildRowsMethodName.Name = "lblGetChildRowsMethodName";
			this.lblGetChildRowsMethodName.Text = "Get Child Rows Method";
			this.txtGetChildRowsMethodName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtGetChildRowsMethodName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Relations.GetChildRowsMethodName", true));
			this.txtGetChildRowsMethodName.Name = "txtGetChildRowsMethodName";
			this.txtGetChildRowsMethodName.TabIndex = 12;
			this.tableLayoutPanel1.Controls.Add(this.lblGetChildRowsMethodName, 0, 12);
			this.tableLayoutPanel1.Controls.Add(this.txtGetChildRowsMethodName, 1, 12);
			// 
			// txtChildRowsPropertyModifier
			// 
			this.lblChildRowsPropertyModifier.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblChildRowsPropertyModifier.AutoSize = true;
			this.lblChildRowsPropertyModifier.Name = "lblChildRowsPropertyModifier";
			this.lblChildRowsPropertyModifier.Text = "Child Rows Modifier";
			this.txtChildRowsPropertyModifier.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtChildRowsPropertyModifier.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Relations.ChildRowsPropertyModifier", true));
			this.txtChildRowsPropertyModifier.Name = "txtChildRowsPropertyModifier";
			this.txtChildRowsPropertyModifier.TabIndex = 13;
			this.tableLayoutPanel1.Controls.Add(this.lblChildRowsPropertyModifier, 0, 13);
			this.tableLayoutPanel1.Controls.Add(this.txtChildRowsPropertyModifier, 1, 13);
			// 
			// txtAddChildRowsMethodName
			// 
			this.lblAddChildRowsMethodName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAddChildRowsMethodName.AutoSize = true;
			this.lblAddChildRowsMethodName.Name = "lblAddChildRowsMethodName";
			this.lblAddChildRowsMethodName.Text = "Add Child Rows Method";
			this.txtAddChildRowsMethodName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtAddChildRowsMethodName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Relations.AddChildRowsMethodName", true));
			this.txtAddChildRowsMethodName.Name = "txtAddChildRowsMethodName";
			this.txtAddChildRowsMethodName.TabIndex = 14;
			this.tableLayoutPanel1.Controls.Add(this.lblAddChildRowsMethodName, 0, 14);
			this.tableLayoutPanel1.Controls.Add(this.txtAddChildRowsMethodName, 1, 14);
			// 
			// txtAddChildRowsMethodModifier
			// 
			this.lblAddChildRowsMethodModifier.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAddChildRowsMethodModifier.AutoSize = true;
			this.lblAddChildRowsMethodModifier.Name = "lblAddChildRowsMethodModifier";
			this.lblAddChildRowsMethodModifier.Text = "Add Child Rows Modifier";
			this.txtAddChildRowsMethodModifier.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtAddChildRowsMethodModifier.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Relations.AddChildRowsMethodModifier", true));
			this.txtAddChildRowsMethodModifier.Name = "txtAddChildRowsMethodModifier";
			this.txtAddChildRowsMethodModifier.TabIndex = 15;
			this.tableLayoutPanel1.Controls.Add(this.lblAddChildRowsMethodModifier, 0, 15);
			this.tableLayoutPanel1.Controls.Add(this.txtAddChildRowsMethodModifier, 1, 15);
			// 
			// chkAddParentRowViewProperty
			// 
			this.chkAddParentRowViewProperty.AutoSize = true;
			this.chkAddParentRowViewProperty.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "Relations.AddParentRowViewProperty", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkAddParentRowViewProperty.Name = "chkAddParentRowViewProperty";
			this.chkAddParentRowViewProperty.TabIndex = 16;
			this.chkAddParentRowViewProperty.Text = "Create Parent Row View Property";
			this.tableLayoutPanel1.Controls.Add(this.chkAddParentRowViewProperty, 1, 16);
			// 
			// chkManageParentRowViewProperty
			// 
			this.chkManageParentRowViewProperty.AutoSize = true;
			this.chkManageParentRowViewProperty.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "Relations.ManageParentRowViewProperty", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkManageParentRowViewProperty.Name = "chkManageParentRowViewProperty";
			this.chkManageParentRowViewProperty.TabIndex = 17;
			this.chkManageParentRowViewProperty.Text = "Manage Parent Row View Property";
			this.tableLayoutPanel1.Controls.Add(this.chkManageParentRowViewProperty, 1, 17);
			// 
			// txtParentRowViewPropertyName
			// 
			this.lblParentRowViewPropertyName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblParentRowViewPropertyName.AutoSize = true;
			this.lblParentRowViewPropertyName.Name = "lblParentRowViewPropertyName";
			this.lblParentRowViewPropertyName.Text = "Parent Row View Property";
			this.txtParentRowViewPropertyName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtParentRowViewPropertyName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Relations.ParentRowViewPropertyName", true));
			this.txtParentRowViewPropertyName.Name = "txtParentRowViewPropertyName";
			this.txtParentRowViewPropertyName.TabIndex = 18;
			this.tableLayoutPanel1.Controls.Add(this.lblParentRowViewPropertyName, 0, 18);
			this.tableLayoutPanel1.Controls.Add(this.txtParentRowViewPropertyName, 1, 18);
			// 
			// chkAddChildViewProperty
			// 
			this.chkAddChildViewProperty.AutoSize = true;
			this.chkAddChildViewProperty.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "Relations.AddChildViewProperty", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkAddChildViewProperty.Name = "chkAddChildViewProperty";
			this.chkAddChildViewProperty.TabIndex = 19;
			this.chkAddChildViewProperty.Text = "Create Child View Property";
			this.tableLayoutPanel1.Controls.Add(this.chkAddChildViewProperty, 1, 19);
			// 
			// chkManageChildViewProperty
			// 
			this.chkManageChildViewProperty.AutoSize = true;
			this.chkManageChildViewProperty.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "Relations.ManageChildViewProperty", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkManageChildViewProperty.Name = "chkManageChildViewProperty";
			this.chkManageChildViewProperty.TabIndex = 20;
			this.chkManageChildViewProperty.Text = "Manage Child View Property";
			this.tableLayoutPanel1.Controls.Add(this.chkManageChildViewProperty, 1, 20);
			// 
			// txtChildViewPropertyName
			// 
			this.lblChildViewPropertyName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblChildViewPropertyName.AutoSize = true;
			this.lblChildViewPropertyName.Name = "lblChildViewPropertyName";
			this.lblChildViewPropertyName.Text = "Child View Property";
			this.txtChildViewPropertyName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtChildViewPropertyName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "Relations.ChildViewPropertyName", true));
			this.txtChildViewPropertyName.Name = "txtChildViewPropertyName";
			this.txtChildViewPropertyName.TabIndex = 21;
			this.tableLayoutPanel1.Controls.Add(this.lblChildViewPropertyName, 0, 21);
			this.tableLayoutPanel1.Controls.Add(this.txtChildViewPropertyName, 1, 21);
			// 
			// RelationFormView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "RelationFormView";
			this.Size = new System.Drawing.Size(420, 400);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// These fields hold the controls that InitializeComponent creates. Each text box shares a
		/// table row with the label of the matching name.
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label lblName;
		private AutoCompleteTextBox txtName;
		private System.Windows.Forms.Label lblSummary;
		private AutoCompleteTextBox txtSummary;
		private System.Windows.Forms.Label lblParentTableName;
		private AutoCompleteTextBox txtParentTableName;
		private System.Windows.Forms.Label lblChildTableName;
		private AutoCompleteTextBox txtChildTableName;
		private System.Windows.Forms.Label lblDeleteRule;
		private AutoCompleteTextBox txtDeleteRule;
		private System.Windows.Forms.Label lblUpdateRule;
		private AutoCompleteTextBox txtUpdateRule;
		private System.Windows.Forms.CheckBox chkHasParentEndNotNullConstraint;
		private System.Windows.Forms.Label lblChildEndMinConstraint;
		private AutoCompleteTextBox txtChildEndMinConstraint;
		private System.Windows.Forms.Label lblChildEndMaxConstraint;
		private AutoCompleteTextBox txtChildEndMaxConstraint;
		private System.Windows.Forms.Label lblRelationPropertyName;
		private AutoCompleteTextBox txtRelationPropertyName;
		private System.Windows.Forms.Label lblParentRowPropertyName;
		private AutoCompleteTextBox txtParentRowPropertyName;
		private System.Windows.Forms.Label lblParentRowPropertyModifier;
		private AutoCompleteTextBox txtParentRowPropertyModifier;
		private System.Windows.Forms.Label lblGetChildRowsMethodName;
		private AutoCompleteTextBox txtGetChildRowsMethodName;
		private System.Windows.Forms.Label lblChildRowsPropertyModifier;
		private AutoCompleteTextBox txtChildRowsPropertyModifier;
		private System.Windows.Forms.Label lblAddChildRowsMethodName;
		private AutoCompleteTextBox txtAddChildRowsMethodName;
		private System.Windows.Forms.Label lblAddChildRowsMethodModifier;
		private AutoCompleteTextBox txtAddChildRowsMethodModifier;
		private System.Windows.Forms.CheckBox chkAddParentRowViewProperty;
		private System.Windows.Forms.CheckBox chkManageParentRowViewProperty;
		private System.Windows.Forms.Label lblParentRowViewPropertyName;
		private AutoCompleteTextBox txtParentRowViewPropertyName;
		private System.Windows.Forms.CheckBox chkAddChildViewProperty;
		private System.Windows.Forms.CheckBox chkManageChildViewProperty;
		private System.Windows.Forms.Label lblChildViewPropertyName;
		private AutoCompleteTextBox txtChildViewPropertyName;
	}
}
