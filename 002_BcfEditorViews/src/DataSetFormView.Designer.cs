using System.ComponentModel;
using System.Windows.Forms;
using BcfEditor.Views.Controls;
using MelbeBex.BusinessModel;

namespace BcfEditor.Views
{
	partial class DataSetFormView
	{
		private System.Windows.Forms.OpenFileDialog openProjectFileDialog;

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen, andernfalls False.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
			this.checkBox16 = new System.Windows.Forms.CheckBox();
			this.txtWpfProject = new System.Windows.Forms.TextBox();
			this.label57 = new System.Windows.Forms.Label();
			this.cmbWpfViewManagerBaseClassTypeName = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.cmbWpfRowViewBaseClassTypeName = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.textBox5 = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.cmbWpfTableViewBaseClassTypeName = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtWpfVmCodeFile = new System.Windows.Forms.TextBox();
			this.cmbWpfGenerateCodeComments = new System.Windows.Forms.CheckBox();
			this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
			this.txtFormsProject = new System.Windows.Forms.TextBox();
			this.checkBox15 = new System.Windows.Forms.CheckBox();
			this.label56 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.textBox4 = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.cmbFormsViewManagerBaseClassTypeName = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.cmbFormsTableViewBaseClassTypeName = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.cmbFormsRowViewBaseClassTypeName = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.chbFormsGenerateCodeComments = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtFormsVmCodeFile = new System.Windows.Forms.TextBox();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.label14 = new System.Windows.Forms.Label();
			this.txtPocoCodeFile = new System.Windows.Forms.TextBox();
			this.textBox8 = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.label10 = new System.Windows.Forms.Label();
			this.textBox6 = new System.Windows.Forms.TextBox();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.checkBox12 = new System.Windows.Forms.CheckBox();
			this.txtRowBaseClassName = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.txtDataSetBaseClass = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.label48 = new System.Windows.Forms.Label();
			this.label47 = new System.Windows.Forms.Label();
			this.label46 = new System.Windows.Forms.Label();
			this.label42 = new System.Windows.Forms.Label();
			this.chbGenerateDataSetContructors = new System.Windows.Forms.CheckBox();
			this.label33 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.textBox10 = new System.Windows.Forms.TextBox();
			this.textBox9 = new System.Windows.Forms.TextBox();
			this.label32 = new System.Windows.Forms.Label();
			this.textBox7 = new System.Windows.Forms.TextBox();
			this.label35 = new System.Windows.Forms.Label();
			this.label36 = new System.Windows.Forms.Label();
			this.textBox14 = new System.Windows.Forms.TextBox();
			this.textBox15 = new System.Windows.Forms.TextBox();
			this.textBox16 = new System.Windows.Forms.TextBox();
			this.label44 = new System.Windows.Forms.Label();
			this.textBox18 = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.txtTableBaseClassName = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.label50 = new System.Windows.Forms.Label();
			this.textBox24 = new System.Windows.Forms.TextBox();
			this.txtDsSummary = new System.Windows.Forms.TextBox();
			this.label51 = new System.Windows.Forms.Label();
			this.label55 = new System.Windows.Forms.Label();
			this.txtDataSetProject = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtDsCodeFile = new System.Windows.Forms.TextBox();
			this.chbDataSetGenerateCodeComments = new System.Windows.Forms.CheckBox();
			this.label49 = new System.Windows.Forms.Label();
			this.txtRulePropertyFormat = new System.Windows.Forms.TextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.textBox11 = new System.Windows.Forms.TextBox();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.label53 = new System.Windows.Forms.Label();
			this.txtChildViewPropertyNameFormat = new System.Windows.Forms.TextBox();
			this.label52 = new System.Windows.Forms.Label();
			this.textBox19 = new System.Windows.Forms.TextBox();
			this.label45 = new System.Windows.Forms.Label();
			this.label41 = new System.Windows.Forms.Label();
			this.txtTybleViewClassNameFormat = new System.Windows.Forms.TextBox();
			this.label39 = new System.Windows.Forms.Label();
			this.label40 = new System.Windows.Forms.Label();
			this.textBox12 = new System.Windows.Forms.TextBox();
			this.textBox13 = new System.Windows.Forms.TextBox();
			this.txtParentRowViewPropertyNameFormat = new System.Windows.Forms.TextBox();
			this.label29 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.txtDsSetupCodeFile = new System.Windows.Forms.TextBox();
			this.label26 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.chbSupportUndoPersistence = new System.Windows.Forms.CheckBox();
			this.txtFaultMessageBaseType = new BcfEditor.Views.Controls.AutoCompleteTextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.chbGenerateDataSetCodeComments = new System.Windows.Forms.CheckBox();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label43 = new System.Windows.Forms.Label();
			this.textBox17 = new System.Windows.Forms.TextBox();
			this.label37 = new System.Windows.Forms.Label();
			this.label38 = new System.Windows.Forms.Label();
			this.checkBox7 = new System.Windows.Forms.CheckBox();
			this.checkBox4 = new System.Windows.Forms.CheckBox();
			this.label22 = new System.Windows.Forms.Label();
			this.checkBox5 = new System.Windows.Forms.CheckBox();
			this.label16 = new System.Windows.Forms.Label();
			this.checkBox6 = new System.Windows.Forms.CheckBox();
			this.label17 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.chbValidateCsNames = new System.Windows.Forms.CheckBox();
			this.btnNamespaces = new System.Windows.Forms.Button();
			this.label23 = new System.Windows.Forms.Label();
			this.checkBox22 = new System.Windows.Forms.CheckBox();
			this.checkBox23 = new System.Windows.Forms.CheckBox();
			this.checkBox24 = new System.Windows.Forms.CheckBox();
			this.checkBox25 = new System.Windows.Forms.CheckBox();
			this.checkBox26 = new System.Windows.Forms.CheckBox();
			this.checkBox27 = new System.Windows.Forms.CheckBox();
			this.checkBox28 = new System.Windows.Forms.CheckBox();
			this.chbValidateVbNames = new System.Windows.Forms.CheckBox();
			this.label54 = new System.Windows.Forms.Label();
			this.txtCoreProject = new System.Windows.Forms.TextBox();
			this.saveCodeFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.openProjectFileDialog = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.FaultBindingSource)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel7.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel7, 0, 25);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel6, 0, 21);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel5, 0, 17);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 0, 13);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 28);
			this.tableLayoutPanel1.Controls.Add(this.label29, 0, 22);
			this.tableLayoutPanel1.Controls.Add(this.label28, 0, 18);
			this.tableLayoutPanel1.Controls.Add(this.label27, 0, 14);
			this.tableLayoutPanel1.Controls.Add(this.txtDsSetupCodeFile, 1, 8);
			this.tableLayoutPanel1.Controls.Add(this.label26, 0, 10);
			this.tableLayoutPanel1.Controls.Add(this.label21, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.label3, 0, 8);
			this.tableLayoutPanel1.Controls.Add(this.label25, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.label31, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 9);
			this.tableLayoutPanel1.Controls.Add(this.label37, 0, 27);
			this.tableLayoutPanel1.Controls.Add(this.label38, 0, 26);
			this.tableLayoutPanel1.Controls.Add(this.checkBox7, 1, 24);
			this.tableLayoutPanel1.Controls.Add(this.checkBox4, 1, 16);
			this.tableLayoutPanel1.Controls.Add(this.label22, 0, 11);
			this.tableLayoutPanel1.Controls.Add(this.checkBox5, 1, 12);
			this.tableLayoutPanel1.Controls.Add(this.label16, 0, 19);
			this.tableLayoutPanel1.Controls.Add(this.checkBox6, 1, 20);
			this.tableLayoutPanel1.Controls.Add(this.label17, 0, 23);
			this.tableLayoutPanel1.Controls.Add(this.textBox1, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.chbValidateCsNames, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.btnNamespaces, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.label23, 0, 15);
			this.tableLayoutPanel1.Controls.Add(this.checkBox22, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.checkBox23, 1, 6);
			this.tableLayoutPanel1.Controls.Add(this.checkBox24, 1, 11);
			this.tableLayoutPanel1.Controls.Add(this.checkBox25, 1, 15);
			this.tableLayoutPanel1.Controls.Add(this.checkBox26, 1, 19);
			this.tableLayoutPanel1.Controls.Add(this.checkBox27, 1, 23);
			this.tableLayoutPanel1.Controls.Add(this.checkBox28, 1, 27);
			this.tableLayoutPanel1.Controls.Add(this.chbValidateVbNames, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.label54, 0, 7);
			this.tableLayoutPanel1.Controls.Add(this.txtCoreProject, 1, 7);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 30;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(482, 1775);
			this.tableLayoutPanel1.TabIndex = 0;
			this.tableLayoutPanel1.SizeChanged += new System.EventHandler(this.tableLayoutPanel1_SizeChanged);
			// 
			// tableLayoutPanel7
			// 
			this.tableLayoutPanel7.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.tableLayoutPanel7.AutoSize = true;
			this.tableLayoutPanel7.ColumnCount = 2;
			this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel7, 2);
			this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
			this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel7.Controls.Add(this.checkBox16, 1, 0);
			this.tableLayoutPanel7.Controls.Add(this.txtWpfProject, 1, 1);
			this.tableLayoutPanel7.Controls.Add(this.label57, 0, 0);
			this.tableLayoutPanel7.Controls.Add(this.cmbWpfViewManagerBaseClassTypeName, 1, 5);
			this.tableLayoutPanel7.Controls.Add(this.label18, 0, 5);
			this.tableLayoutPanel7.Controls.Add(this.label20, 0, 7);
			this.tableLayoutPanel7.Controls.Add(this.cmbWpfRowViewBaseClassTypeName, 1, 7);
			this.tableLayoutPanel7.Controls.Add(this.label9, 0, 4);
			this.tableLayoutPanel7.Controls.Add(this.textBox5, 1, 4);
			this.tableLayoutPanel7.Controls.Add(this.label19, 0, 6);
			this.tableLayoutPanel7.Controls.Add(this.cmbWpfTableViewBaseClassTypeName, 1, 6);
			this.tableLayoutPanel7.Controls.Add(this.label5, 0, 2);
			this.tableLayoutPanel7.Controls.Add(this.txtWpfVmCodeFile, 1, 2);
			this.tableLayoutPanel7.Controls.Add(this.cmbWpfGenerateCodeComments, 1, 3);
			this.tableLayoutPanel7.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.ViewManager, "DataSet.GenerateWpfViewManager", true, System.Windows.Forms.DataSourceUpdateMode.Never));
			this.tableLayoutPanel7.Location = new System.Drawing.Point(0, 1380);
			this.tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel7.Name = "tableLayoutPanel7";
			this.tableLayoutPanel7.RowCount = 8;
			this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel7.Size = new System.Drawing.Size(482, 200);
			this.tableLayoutPanel7.TabIndex = 38;
			// 
			// checkBox16
			// 
			this.checkBox16.Anchor = AnchorStyles.Left;
			this.checkBox16.AutoSize = true;
			this.checkBox16.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "DataSet.WpfTypesSameAsDataSet", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.checkBox16.Location = new System.Drawing.Point(203, 4);
			this.checkBox16.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.checkBox16.Name = "checkBox16";
			this.checkBox16.Size = new System.Drawing.Size(146, 17);
			this.checkBox16.TabIndex = 1;
			this.checkBox16.Text = "Same As DataSet Project";
			this.checkBox16.UseVisualStyleBackColor = true;
			// 
			// txtWpfProject
			// 
			this.txtWpfProject.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.txtWpfProject.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.WpfProject", true));
			this.txtWpfProject.Location = new System.Drawing.Point(203, 28);
			this.txtWpfProject.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.txtWpfProject.Name = "txtWpfProject";
			this.txtWpfProject.Size = new System.Drawing.Size(259, 20);
			this.txtWpfProject.TabIndex = 2;
			// 
			// label57
			// 
			this.label57.Anchor = AnchorStyles.Right;
			this.label57.AutoSize = true;
			this.label57.Location = new System.Drawing.Point(121, 6);
			this.label57.Margin = new System.Windows.Forms.Padding(3);
			this.label57.Name = "label57";
			this.label57.Size = new System.Drawing.Size(76, 13);
			this.label57.TabIndex = 0;
			this.label57.Text = "C# Project File";
			this.label57.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbWpfViewManagerBaseClassTypeName
			// 
			this.cmbWpfViewManagerBaseClassTypeName.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.cmbWpfViewManagerBaseClassTypeName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.WpfViewManagerBaseClassName", true));
			this.cmbWpfViewManagerBaseClassTypeName.Location = new System.Drawing.Point(203, 128);
			this.cmbWpfViewManagerBaseClassTypeName.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.cmbWpfViewManagerBaseClassTypeName.Name = "cmbWpfViewManagerBaseClassTypeName";
			this.cmbWpfViewManagerBaseClassTypeName.Size = new System.Drawing.Size(259, 20);
			this.cmbWpfViewManagerBaseClassTypeName.TabIndex = 14;
			// 
			// label18
			// 
			this.label18.Anchor = AnchorStyles.Right;
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(138, 131);
			this.label18.Margin = new System.Windows.Forms.Padding(3);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(59, 13);
			this.label18.TabIndex = 13;
			this.label18.Text = "Base Class";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label20
			// 
			this.label20.Anchor = AnchorStyles.Right;
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(90, 181);
			this.label20.Margin = new System.Windows.Forms.Padding(3);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(107, 13);
			this.label20.TabIndex = 17;
			this.label20.Text = "RowView Base Class";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbWpfRowViewBaseClassTypeName
			// 
			this.cmbWpfRowViewBaseClassTypeName.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.cmbWpfRowViewBaseClassTypeName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.WpfRowViewBaseClassName", true));
			this.cmbWpfRowViewBaseClassTypeName.Location = new System.Drawing.Point(203, 178);
			this.cmbWpfRowViewBaseClassTypeName.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.cmbWpfRowViewBaseClassTypeName.Name = "cmbWpfRowViewBaseClassTypeName";
			this.cmbWpfRowViewBaseClassTypeName.Size = new System.Drawing.Size(259, 20);
			this.cmbWpfRowViewBaseClassTypeName.TabIndex = 18;
			// 
			// label9
			// 
			this.label9.Anchor = AnchorStyles.Right;
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(133, 106);
			this.label9.Margin = new System.Windows.Forms.Padding(3);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(64, 13);
			this.label9.TabIndex = 11;
			this.label9.Text = "Namespace";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox5
			// 
			this.textBox5.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.textBox5.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.WpfViewManagerNamespace", true));
			this.textBox5.Location = new System.Drawing.Point(203, 103);
			this.textBox5.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.textBox5.Name = "textBox5";
			this.textBox5.Size = new System.Drawing.Size(259, 20);
			this.textBox5.TabIndex = 12;
			// 
			// label19
			// 
			this.label19.Anchor = AnchorStyles.Right;
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(85, 156);
			this.label19.Margin = new System.Windows.Forms.Padding(3);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(112, 13);
			this.label19.TabIndex = 15;
			this.label19.Text = "TableView Base Class";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbWpfTableViewBaseClassTypeName
			// 
			this.cmbWpfTableViewBaseClassTypeName.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.cmbWpfTableViewBaseClassTypeName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.WpfTableViewBaseClassName", true));
			this.cmbWpfTableViewBaseClassTypeName.Location = new System.Drawing.Point(203, 153);
			this.cmbWpfTableViewBaseClassTypeName.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.cmbWpfTableViewBaseClassTypeName.Name = "cmbWpfTableViewBaseClassTypeName";
			this.cmbWpfTableViewBaseClassTypeName.Size = new System.Drawing.Size(259, 20);
			this.cmbWpfTableViewBaseClassTypeName.TabIndex = 16;
			// 
			// label5
			// 
			this.label5.Anchor = AnchorStyles.Right;
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(91, 56);
			this.label5.Margin = new System.Windows.Forms.Padding(3);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(106, 13);
			this.label5.TabIndex = 8;
			this.label5.Text = "C# Generator Output";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtWpfVmCodeFile
			// 
			this.txtWpfVmCodeFile.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.txtWpfVmCodeFile.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.WpfViewManagerCodeFilePath", true));
			this.txtWpfVmCodeFile.Location = new System.Drawing.Point(203, 53);
			this.txtWpfVmCodeFile.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.txtWpfVmCodeFile.Name = "txtWpfVmCodeFile";
			this.txtWpfVmCodeFile.Size = new System.Drawing.Size(259, 20);
			this.txtWpfVmCodeFile.TabIndex = 9;
			// 
			// cmbWpfGenerateCodeComments
			// 
			this.cmbWpfGenerateCodeComments.Anchor = AnchorStyles.Left;
			this.cmbWpfGenerateCodeComments.AutoSize = true;
			this.cmbWpfGenerateCodeComments.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "DataSet.GenerateWpfViewManagerComments", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cmbWpfGenerateCodeComments.Location = new System.Drawing.Point(203, 79);
			this.cmbWpfGenerateCodeComments.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.cmbWpfGenerateCodeComments.Name = "cmbWpfGenerateCodeComments";
			this.cmbWpfGenerateCodeComments.Size = new System.Drawing.Size(175, 17);
			this.cmbWpfGenerateCodeComments.TabIndex = 10;
			this.cmbWpfGenerateCodeComments.Text = "Generate XML Code Comments";
			this.cmbWpfGenerateCodeComments.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel6
			// 
			this.tableLayoutPanel6.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.tableLayoutPanel6.AutoSize = true;
			this.tableLayoutPanel6.ColumnCount = 2;
			this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel6, 2);
			this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
			this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel6.Controls.Add(this.txtFormsProject, 1, 1);
			this.tableLayoutPanel6.Controls.Add(this.checkBox15, 1, 0);
			this.tableLayoutPanel6.Controls.Add(this.label56, 0, 0);
			this.tableLayoutPanel6.Controls.Add(this.label8, 0, 4);
			this.tableLayoutPanel6.Controls.Add(this.textBox4, 1, 4);
			this.tableLayoutPanel6.Controls.Add(this.label11, 0, 5);
			this.tableLayoutPanel6.Controls.Add(this.cmbFormsViewManagerBaseClassTypeName, 1, 5);
			this.tableLayoutPanel6.Controls.Add(this.label12, 0, 6);
			this.tableLayoutPanel6.Controls.Add(this.cmbFormsTableViewBaseClassTypeName, 1, 6);
			this.tableLayoutPanel6.Controls.Add(this.label13, 0, 7);
			this.tableLayoutPanel6.Controls.Add(this.cmbFormsRowViewBaseClassTypeName, 1, 7);
			this.tableLayoutPanel6.Controls.Add(this.chbFormsGenerateCodeComments, 1, 3);
			this.tableLayoutPanel6.Controls.Add(this.label4, 0, 2);
			this.tableLayoutPanel6.Controls.Add(this.txtFormsVmCodeFile, 1, 2);
			this.tableLayoutPanel6.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.ViewManager, "DataSet.GenerateFormsViewManager", true, System.Windows.Forms.DataSourceUpdateMode.Never));
			this.tableLayoutPanel6.Location = new System.Drawing.Point(0, 1120);
			this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel6.Name = "tableLayoutPanel6";
			this.tableLayoutPanel6.RowCount = 8;
			this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel6.Size = new System.Drawing.Size(482, 200);
			this.tableLayoutPanel6.TabIndex = 33;
			// 
			// txtFormsProject
			// 
			this.txtFormsProject.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.txtFormsProject.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.FormsProject", true));
			this.txtFormsProject.Location = new System.Drawing.Point(203, 28);
			this.txtFormsProject.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.txtFormsProject.Name = "txtFormsProject";
			this.txtFormsProject.Size = new System.Drawing.Size(259, 20);
			this.txtFormsProject.TabIndex = 2;
			// 
			// checkBox15
			// 
			this.checkBox15.Anchor = AnchorStyles.Left;
			this.checkBox15.AutoSize = true;
			this.checkBox15.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "DataSet.FormsTypesSameAsDataSet", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.checkBox15.Location = new System.Drawing.Point(203, 4);
			this.checkBox15.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.checkBox15.Name = "checkBox15";
			this.checkBox15.Size = new System.Drawing.Size(146, 17);
			this.checkBox15.TabIndex = 1;
			this.checkBox15.Text = "Same As DataSet Project";
			this.checkBox15.UseVisualStyleBackColor = true;
			// 
			// label56
			// 
			this.label56.Anchor = AnchorStyles.Right;
			this.label56.AutoSize = true;
			this.label56.Location = new System.Drawing.Point(121, 6);
			this.label56.Margin = new System.Windows.Forms.Padding(3);
			this.label56.Name = "label56";
			this.label56.Size = new System.Drawing.Size(76, 13);
			this.label56.TabIndex = 0;
			this.label56.Text = "C# Project File";
			this.label56.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label8
			// 
			this.label8.Anchor = AnchorStyles.Right;
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(133, 106);
			this.label8.Margin = new System.Windows.Forms.Padding(3);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(64, 13);
			this.label8.TabIndex = 11;
			this.label8.Text = "Namespace";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox4
			// 
			this.textBox4.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.textBox4.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.FormsViewManagerNamespace", true));
			this.textBox4.Location = new System.Drawing.Point(203, 103);
			this.textBox4.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.textBox4.Name = "textBox4";
			this.textBox4.Size = new System.Drawing.Size(259, 20);
			this.textBox4.TabIndex = 12;
			// 
			// label11
			// 
			this.label11.Anchor = AnchorStyles.Right;
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(138, 131);
			this.label11.Margin = new System.Windows.Forms.Padding(3);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(59, 13);
			this.label11.TabIndex = 13;
			this.label11.Text = "Base Class";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbFormsViewManagerBaseClassTypeName
			// 
			this.cmbFormsViewManagerBaseClassTypeName.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.cmbFormsViewManagerBaseClassTypeName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.FormsViewManagerBaseClassName", true));
			this.cmbFormsViewManagerBaseClassTypeName.Location = new System.Drawing.Point(203, 128);
			this.cmbFormsViewManagerBaseClassTypeName.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.cmbFormsViewManagerBaseClassTypeName.Name = "cmbFormsViewManagerBaseClassTypeName";
			this.cmbFormsViewManagerBaseClassTypeName.Size = new System.Drawing.Size(259, 20);
			this.cmbFormsViewManagerBaseClassTypeName.TabIndex = 14;
			// 
			// label12
			// 
			this.label12.Anchor = AnchorStyles.Right;
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(85, 156);
			this.label12.Margin = new System.Windows.Forms.Padding(3);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(112, 13);
			this.label12.TabIndex = 15;
			this.label12.Text = "TableView Base Class";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbFormsTableViewBaseClassTypeName
			// 
			this.cmbFormsTableViewBaseClassTypeName.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.cmbFormsTableViewBaseClassTypeName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.FormsTableViewBaseClassName", true));
			this.cmbFormsTableViewBaseClassTypeName.Location = new System.Drawing.Point(203, 153);
			this.cmbFormsTableViewBaseClassTypeName.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.cmbFormsTableViewBaseClassTypeName.Name = "cmbFormsTableViewBaseClassTypeName";
			this.cmbFormsTableViewBaseClassTypeName.Size = new System.Drawing.Size(259, 20);
			this.cmbFormsTableViewBaseClassTypeName.TabIndex = 16;
			// 
			// label13
			// 
			this.label13.Anchor = AnchorStyles.Right;
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(90, 181);
			this.label13.Margin = new System.Windows.Forms.Padding(3);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(107, 13);
			this.label13.TabIndex = 17;
			this.label13.Text = "RowView Base Class";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbFormsRowViewBaseClassTypeName
			// 
			this.cmbFormsRowViewBaseClassTypeName.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.cmbFormsRowViewBaseClassTypeName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.FormsRowViewBaseClassName", true));
			this.cmbFormsRowViewBaseClassTypeName.Location = new System.Drawing.Point(203, 178);
			this.cmbFormsRowViewBaseClassTypeName.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.cmbFormsRowViewBaseClassTypeName.Name = "cmbFormsRowViewBaseClassTypeName";
			this.cmbFormsRowViewBaseClassTypeName.Size = new System.Drawing.Size(259, 20);
			this.cmbFormsRowViewBaseClassTypeName.TabIndex = 18;
			// 
			// chbFormsGenerateCodeComments
			// 
			this.chbFormsGenerateCodeComments.Anchor = AnchorStyles.Left;
			this.chbFormsGenerateCodeComments.AutoSize = true;
			this.chbFormsGenerateCodeComments.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "DataSet.GenerateFormsViewManagerComments", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chbFormsGenerateCodeComments.Location = new System.Drawing.Point(203, 79);
			this.chbFormsGenerateCodeComments.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.chbFormsGenerateCodeComments.Name = "chbFormsGenerateCodeComments";
			this.chbFormsGenerateCodeComments.Size = new System.Drawing.Size(175, 17);
			this.chbFormsGenerateCodeComments.TabIndex = 10;
			this.chbFormsGenerateCodeComments.Text = "Generate XML Code Comments";
			this.chbFormsGenerateCodeComments.UseVisualStyleBackColor = true;
			// 
			// label4
			// 
			this.label4.Anchor = AnchorStyles.Right;
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(91, 56);
			this.label4.Margin = new System.Windows.Forms.Padding(3);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(106, 13);
			this.label4.TabIndex = 8;
			this.label4.Text = "C# Generator Output";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtFormsVmCodeFile
			// 
			this.txtFormsVmCodeFile.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.txtFormsVmCodeFile.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.FormsViewManagerCodeFilePath", true));
			this.txtFormsVmCodeFile.Location = new System.Drawing.Point(203, 53);
			this.txtFormsVmCodeFile.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.txtFormsVmCodeFile.Name = "txtFormsVmCodeFile";
			this.txtFormsVmCodeFile.Size = new System.Drawing.Size(259, 20);
			this.txtFormsVmCodeFile.TabIndex = 9;
			// 
			// tableLayoutPanel5
			// 
			this.tableLayoutPanel5.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.tableLayoutPanel5.AutoSize = true;
			this.tableLayoutPanel5.ColumnCount = 2;
			this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel5, 2);
			this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
			this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel5.Controls.Add(this.label14, 0, 0);
			this.tableLayoutPanel5.Controls.Add(this.txtPocoCodeFile, 1, 0);
			this.tableLayoutPanel5.Controls.Add(this.textBox8, 1, 1);
			this.tableLayoutPanel5.Controls.Add(this.label15, 0, 1);
			this.tableLayoutPanel5.Controls.Add(this.checkBox1, 1, 3);
			this.tableLayoutPanel5.Controls.Add(this.label10, 0, 2);
			this.tableLayoutPanel5.Controls.Add(this.textBox6, 1, 2);
			this.tableLayoutPanel5.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.ViewManager, "DataSet.GeneratePoco", true, System.Windows.Forms.DataSourceUpdateMode.Never));
			this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 960);
			this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			this.tableLayoutPanel5.RowCount = 4;
			this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel5.Size = new System.Drawing.Size(482, 100);
			this.tableLayoutPanel5.TabIndex = 28;
			// 
			// label14
			// 
			this.label14.Anchor = AnchorStyles.Right;
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(91, 6);
			this.label14.Margin = new System.Windows.Forms.Padding(3);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(106, 13);
			this.label14.TabIndex = 0;
			this.label14.Text = "C# Generator Output";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtPocoCodeFile
			// 
			this.txtPocoCodeFile.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.txtPocoCodeFile.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.PocoCodeFilePath", true));
			this.txtPocoCodeFile.Location = new System.Drawing.Point(203, 3);
			this.txtPocoCodeFile.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.txtPocoCodeFile.Name = "txtPocoCodeFile";
			this.txtPocoCodeFile.Size = new System.Drawing.Size(259, 20);
			this.txtPocoCodeFile.TabIndex = 1;
			// 
			// textBox8
			// 
			this.textBox8.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.textBox8.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.PocoNamespace", true));
			this.textBox8.Location = new System.Drawing.Point(203, 28);
			this.textBox8.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.textBox8.Name = "textBox8";
			this.textBox8.Size = new System.Drawing.Size(259, 20);
			this.textBox8.TabIndex = 3;
			// 
			// label15
			// 
			this.label15.Anchor = AnchorStyles.Right;
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(133, 31);
			this.label15.Margin = new System.Windows.Forms.Padding(3);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(64, 13);
			this.label15.TabIndex = 2;
			this.label15.Text = "Namespace";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// checkBox1
			// 
			this.checkBox1.Anchor = AnchorStyles.Left;
			this.checkBox1.AutoSize = true;
			this.checkBox1.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "DataSet.CheckPocoIsSerializable", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.checkBox1.Location = new System.Drawing.Point(203, 79);
			this.checkBox1.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(181, 17);
			this.checkBox1.TabIndex = 32;
			this.checkBox1.Text = "Check Properties are Serializable";
			this.checkBox1.UseVisualStyleBackColor = true;
			// 
			// label10
			// 
			this.label10.Anchor = AnchorStyles.Right;
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(107, 56);
			this.label10.Margin = new System.Windows.Forms.Padding(3);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(90, 13);
			this.label10.TabIndex = 2;
			this.label10.Text = "DTO Name Suffix";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox6
			// 
			this.textBox6.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.textBox6.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.DtoNameSuffix", true));
			this.textBox6.Location = new System.Drawing.Point(203, 53);
			this.textBox6.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.textBox6.Name = "textBox6";
			this.textBox6.Size = new System.Drawing.Size(259, 20);
			this.textBox6.TabIndex = 3;
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.tableLayoutPanel4.AutoSize = true;
			this.tableLayoutPanel4.ColumnCount = 2;
			this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel4, 2);
			this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
			this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel4.Controls.Add(this.checkBox12, 1, 0);
			this.tableLayoutPanel4.Controls.Add(this.txtRowBaseClassName, 1, 13);
			this.tableLayoutPanel4.Controls.Add(this.txtDataSetBaseClass, 1, 8);
			this.tableLayoutPanel4.Controls.Add(this.label48, 0, 8);
			this.tableLayoutPanel4.Controls.Add(this.label47, 0, 11);
			this.tableLayoutPanel4.Controls.Add(this.label46, 0, 13);
			this.tableLayoutPanel4.Controls.Add(this.label42, 0, 16);
			this.tableLayoutPanel4.Controls.Add(this.chbGenerateDataSetContructors, 1, 4);
			this.tableLayoutPanel4.Controls.Add(this.label33, 0, 12);
			this.tableLayoutPanel4.Controls.Add(this.label34, 0, 10);
			this.tableLayoutPanel4.Controls.Add(this.textBox10, 1, 10);
			this.tableLayoutPanel4.Controls.Add(this.textBox9, 1, 12);
			this.tableLayoutPanel4.Controls.Add(this.label32, 0, 9);
			this.tableLayoutPanel4.Controls.Add(this.textBox7, 1, 9);
			this.tableLayoutPanel4.Controls.Add(this.label35, 0, 14);
			this.tableLayoutPanel4.Controls.Add(this.label36, 0, 15);
			this.tableLayoutPanel4.Controls.Add(this.textBox14, 1, 14);
			this.tableLayoutPanel4.Controls.Add(this.textBox15, 1, 15);
			this.tableLayoutPanel4.Controls.Add(this.textBox16, 1, 16);
			this.tableLayoutPanel4.Controls.Add(this.label44, 0, 7);
			this.tableLayoutPanel4.Controls.Add(this.textBox18, 1, 7);
			this.tableLayoutPanel4.Controls.Add(this.label6, 0, 6);
			this.tableLayoutPanel4.Controls.Add(this.textBox2, 1, 6);
			this.tableLayoutPanel4.Controls.Add(this.txtTableBaseClassName, 1, 11);
			this.tableLayoutPanel4.Controls.Add(this.label50, 0, 17);
			this.tableLayoutPanel4.Controls.Add(this.textBox24, 1, 17);
			this.tableLayoutPanel4.Controls.Add(this.txtDsSummary, 1, 5);
			this.tableLayoutPanel4.Controls.Add(this.label51, 0, 5);
			this.tableLayoutPanel4.Controls.Add(this.label55, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.txtDataSetProject, 1, 1);
			this.tableLayoutPanel4.Controls.Add(this.label2, 0, 2);
			this.tableLayoutPanel4.Controls.Add(this.txtDsCodeFile, 1, 2);
			this.tableLayoutPanel4.Controls.Add(this.chbDataSetGenerateCodeComments, 1, 3);
			this.tableLayoutPanel4.Controls.Add(this.label49, 0, 19);
			this.tableLayoutPanel4.Controls.Add(this.txtRulePropertyFormat, 1, 19);
			this.tableLayoutPanel4.Controls.Add(this.label30, 0, 18);
			this.tableLayoutPanel4.Controls.Add(this.textBox11, 1, 18);
			this.tableLayoutPanel4.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.ViewManager, "DataSet.GenerateTypedDataSet", true, System.Windows.Forms.DataSourceUpdateMode.Never));
			this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 400);
			this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 20;
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel4.Size = new System.Drawing.Size(482, 500);
			this.tableLayoutPanel4.TabIndex = 23;
			// 
			// checkBox12
			// 
			this.checkBox12.Anchor = AnchorStyles.Left;
			this.checkBox12.AutoSize = true;
			this.checkBox12.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "DataSet.DataSetTypesSameAsCore", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.checkBox12.Location = new System.Drawing.Point(203, 4);
			this.checkBox12.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.checkBox12.Name = "checkBox12";
			this.checkBox12.Size = new System.Drawing.Size(174, 17);
			this.checkBox12.TabIndex = 1;
			this.checkBox12.Text = "Same As DataSetSetup Project";
			this.checkBox12.UseVisualStyleBackColor = true;
			// 
			// txtRowBaseClassName
			// 
			this.txtRowBaseClassName.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.txtRowBaseClassName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.RowBaseClassName", true));
			this.txtRowBaseClassName.Location = new System.Drawing.Point(203, 328);
			this.txtRowBaseClassName.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.txtRowBaseClassName.Name = "txtRowBaseClassName";
			this.txtRowBaseClassName.Size = new System.Drawing.Size(259, 20);
			this.txtRowBaseClassName.TabIndex = 28;
			// 
			// txtDataSetBaseClass
			// 
			this.txtDataSetBaseClass.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.txtDataSetBaseClass.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.DataSetBaseClassName", true));
			this.txtDataSetBaseClass.Location = new System.Drawing.Point(203, 203);
			this.txtDataSetBaseClass.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.txtDataSetBaseClass.Name = "txtDataSetBaseClass";
			this.txtDataSetBaseClass.Size = new System.Drawing.Size(259, 20);
			this.txtDataSetBaseClass.TabIndex = 18;
			// 
			// label48
			// 
			this.label48.Anchor = AnchorStyles.Right;
			this.label48.AutoSize = true;
			this.label48.Location = new System.Drawing.Point(138, 206);
			this.label48.Margin = new System.Windows.Forms.Padding(3);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(59, 13);
			this.label48.TabIndex = 17;
			this.label48.Text = "Base Class";
			this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label47
			// 
			this.label47.Anchor = AnchorStyles.Right;
			this.label47.AutoSize = true;
			this.label47.Location = new System.Drawing.Point(108, 281);
			this.label47.Margin = new System.Windows.Forms.Padding(3);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(89, 13);
			this.label47.TabIndex = 23;
			this.label47.Text = "Table Base Class";
			this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label46
			// 
			this.label46.Anchor = AnchorStyles.Right;
			this.label46.AutoSize = true;
			this.label46.Location = new System.Drawing.Point(113, 331);
			this.label46.Margin = new System.Windows.Forms.Padding(3);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(84, 13);
			this.label46.TabIndex = 27;
			this.label46.Text = "Row Base Class";
			this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label42
			// 
			this.label42.Anchor = AnchorStyles.Right;
			this.label42.AutoSize = true;
			this.label42.Location = new System.Drawing.Point(32, 406);
			this.label42.Margin = new System.Windows.Forms.Padding(3);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(165, 13);
			this.label42.TabIndex = 33;
			this.label42.Text = "ParentRowProperty Name Format";
			this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chbGenerateDataSetContructors
			// 
			this.chbGenerateDataSetContructors.Anchor = AnchorStyles.Left;
			this.chbGenerateDataSetContructors.AutoSize = true;
			this.chbGenerateDataSetContructors.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "DataSet.GenerateTypedDataSetCtor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chbGenerateDataSetContructors.Location = new System.Drawing.Point(203, 104);
			this.chbGenerateDataSetContructors.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.chbGenerateDataSetContructors.Name = "chbGenerateDataSetContructors";
			this.chbGenerateDataSetContructors.Size = new System.Drawing.Size(132, 17);
			this.chbGenerateDataSetContructors.TabIndex = 2;
			this.chbGenerateDataSetContructors.Text = "Generate Constructors";
			this.chbGenerateDataSetContructors.UseVisualStyleBackColor = true;
			// 
			// label33
			// 
			this.label33.Anchor = AnchorStyles.Right;
			this.label33.AutoSize = true;
			this.label33.Location = new System.Drawing.Point(74, 306);
			this.label33.Margin = new System.Windows.Forms.Padding(3);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(123, 13);
			this.label33.TabIndex = 25;
			this.label33.Text = "Row Class Name Format";
			this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label34
			// 
			this.label34.Anchor = AnchorStyles.Right;
			this.label34.AutoSize = true;
			this.label34.Location = new System.Drawing.Point(55, 256);
			this.label34.Margin = new System.Windows.Forms.Padding(3);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(142, 13);
			this.label34.TabIndex = 21;
			this.label34.Text = "Table Property Name Format";
			this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox10
			// 
			this.textBox10.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.textBox10.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.ObjectModelCollectionPropertyNameFormat", true));
			this.textBox10.Location = new System.Drawing.Point(203, 253);
			this.textBox10.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.textBox10.Name = "textBox10";
			this.textBox10.Size = new System.Drawing.Size(259, 20);
			this.textBox10.TabIndex = 22;
			// 
			// textBox9
			// 
			this.textBox9.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.textBox9.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.ObjectModelItemClassNameFormat", true));
			this.textBox9.Location = new System.Drawing.Point(203, 303);
			this.textBox9.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.textBox9.Name = "textBox9";
			this.textBox9.Size = new System.Drawing.Size(259, 20);
			this.textBox9.TabIndex = 26;
			// 
			// label32
			// 
			this.label32.Anchor = AnchorStyles.Right;
			this.label32.AutoSize = true;
			this.label32.Location = new System.Drawing.Point(69, 231);
			this.label32.Margin = new System.Windows.Forms.Padding(3);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(128, 13);
			this.label32.TabIndex = 19;
			this.label32.Text = "Table Class Name Format";
			this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox7
			// 
			this.textBox7.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.textBox7.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.ObjectModelCollectionClassNameFormat", true));
			this.textBox7.Location = new System.Drawing.Point(203, 228);
			this.textBox7.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.textBox7.Name = "textBox7";
			this.textBox7.Size = new System.Drawing.Size(259, 20);
			this.textBox7.TabIndex = 20;
			// 
			// label35
			// 
			this.label35.Anchor = AnchorStyles.Right;
			this.label35.AutoSize = true;
			this.label35.Location = new System.Drawing.Point(35, 356);
			this.label35.Margin = new System.Windows.Forms.Padding(3);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(162, 13);
			this.label35.TabIndex = 29;
			this.label35.Text = "ChildRowsProperty Name Format";
			this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label36
			// 
			this.label36.Anchor = AnchorStyles.Right;
			this.label36.AutoSize = true;
			this.label36.Location = new System.Drawing.Point(24, 381);
			this.label36.Margin = new System.Windows.Forms.Padding(3);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(173, 13);
			this.label36.TabIndex = 31;
			this.label36.Text = "AddChildRowMethod Name Format";
			this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox14
			// 
			this.textBox14.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.textBox14.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.GetChildRowsMethodNameFormat", true));
			this.textBox14.Location = new System.Drawing.Point(203, 353);
			this.textBox14.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.textBox14.Name = "textBox14";
			this.textBox14.Size = new System.Drawing.Size(259, 20);
			this.textBox14.TabIndex = 30;
			// 
			// textBox15
			// 
			this.textBox15.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.textBox15.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.AddChildRowsMethodNameFormat", true));
			this.textBox15.Location = new System.Drawing.Point(203, 378);
			this.textBox15.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.textBox15.Name = "textBox15";
			this.textBox15.Size = new System.Drawing.Size(259, 20);
			this.textBox15.TabIndex = 32;
			// 
			// textBox16
			// 
			this.textBox16.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.textBox16.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.ParentRowPropertyNameFormat", true));
			this.textBox16.Location = new System.Drawing.Point(203, 403);
			this.textBox16.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.textBox16.Name = "textBox16";
			this.textBox16.Size = new System.Drawing.Size(259, 20);
			this.textBox16.TabIndex = 34;
			// 
			// label44
			// 
			this.label44.Anchor = AnchorStyles.Right;
			this.label44.AutoSize = true;
			this.label44.Location = new System.Drawing.Point(134, 181);
			this.label44.Margin = new System.Windows.Forms.Padding(3);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(63, 13);
			this.label44.TabIndex = 15;
			this.label44.Text = "Class Name";
			this.label44.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox18
			// 
			this.textBox18.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.textBox18.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.DataSetClassName", true));
			this.textBox18.Location = new System.Drawing.Point(203, 178);
			this.textBox18.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.textBox18.Name = "textBox18";
			this.textBox18.Size = new System.Drawing.Size(259, 20);
			this.textBox18.TabIndex = 16;
			// 
			// label6
			// 
			this.label6.Anchor = AnchorStyles.Right;
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(133, 156);
			this.label6.Margin = new System.Windows.Forms.Padding(3);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(64, 13);
			this.label6.TabIndex = 13;
			this.label6.Text = "Namespace";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox2
			// 
			this.textBox2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.textBox2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.DataSetNamespace", true));
			this.textBox2.Location = new System.Drawing.Point(203, 153);
			this.textBox2.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(259, 20);
			this.textBox2.TabIndex = 14;
			// 
			// txtTableBaseClassName
			// 
			this.txtTableBaseClassName.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.txtTableBaseClassName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.TableBaseClassName", true));
			this.txtTableBaseClassName.Location = new System.Drawing.Point(203, 278);
			this.txtTableBaseClassName.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.txtTableBaseClassName.Name = "txtTableBaseClassName";
			this.txtTableBaseClassName.Size = new System.Drawing.Size(259, 20);
			this.txtTableBaseClassName.TabIndex = 24;
			// 
			// label50
			// 
			this.label50.Anchor = AnchorStyles.Right;
			this.label50.AutoSize = true;
			this.label50.Location = new System.Drawing.Point(43, 431);
			this.label50.Margin = new System.Windows.Forms.Padding(3);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(154, 13);
			this.label50.TabIndex = 35;
			this.label50.Text = "Relation Property Name Format";
			this.label50.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox24
			// 
			this.textBox24.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.textBox24.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.RelationPropertyNameFormat", true));
			this.textBox24.Location = new System.Drawing.Point(203, 428);
			this.textBox24.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.textBox24.Name = "textBox24";
			this.textBox24.Size = new System.Drawing.Size(259, 20);
			this.textBox24.TabIndex = 36;
			// 
			// txtDsSummary
			// 
			this.txtDsSummary.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.txtDsSummary.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.Summary", true));
			this.txtDsSummary.Location = new System.Drawing.Point(203, 128);
			this.txtDsSummary.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.txtDsSummary.Name = "txtDsSummary";
			this.txtDsSummary.Size = new System.Drawing.Size(259, 20);
			this.txtDsSummary.TabIndex = 12;
			// 
			// label51
			// 
			this.label51.Anchor = AnchorStyles.Right;
			this.label51.AutoSize = true;
			this.label51.Location = new System.Drawing.Point(147, 131);
			this.label51.Margin = new System.Windows.Forms.Padding(3);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(50, 13);
			this.label51.TabIndex = 11;
			this.label51.Text = "Summary";
			this.label51.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label55
			// 
			this.label55.Anchor = AnchorStyles.Right;
			this.label55.AutoSize = true;
			this.label55.Location = new System.Drawing.Point(121, 6);
			this.label55.Margin = new System.Windows.Forms.Padding(3);
			this.label55.Name = "label55";
			this.label55.Size = new System.Drawing.Size(76, 13);
			this.label55.TabIndex = 0;
			this.label55.Text = "C# Project File";
			this.label55.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtDataSetProject
			// 
			this.txtDataSetProject.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.txtDataSetProject.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.DataSetProject", true));
			this.txtDataSetProject.Location = new System.Drawing.Point(203, 28);
			this.txtDataSetProject.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.txtDataSetProject.Name = "txtDataSetProject";
			this.txtDataSetProject.Size = new System.Drawing.Size(259, 20);
			this.txtDataSetProject.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.Anchor = AnchorStyles.Right;
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(91, 56);
			this.label2.Margin = new System.Windows.Forms.Padding(3);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(106, 13);
			this.label2.TabIndex = 8;
			this.label2.Text = "C# Generator Output";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtDsCodeFile
			// 
			this.txtDsCodeFile.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.txtDsCodeFile.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.DataSetCodeFilePath", true));
			this.txtDsCodeFile.Location = new System.Drawing.Point(203, 53);
			this.txtDsCodeFile.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.txtDsCodeFile.Name = "txtDsCodeFile";
			this.txtDsCodeFile.Size = new System.Drawing.Size(259, 20);
			this.txtDsCodeFile.TabIndex = 9;
			// 
			// chbDataSetGenerateCodeComments
			// 
			this.chbDataSetGenerateCodeComments.Anchor = AnchorStyles.Left;
			this.chbDataSetGenerateCodeComments.AutoSize = true;
			this.chbDataSetGenerateCodeComments.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "DataSet.GenerateTypedDataSetComments", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chbDataSetGenerateCodeComments.Location = new System.Drawing.Point(203, 79);
			this.chbDataSetGenerateCodeComments.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.chbDataSetGenerateCodeComments.Name = "chbDataSetGenerateCodeComments";
			this.chbDataSetGenerateCodeComments.Size = new System.Drawing.Size(175, 17);
			this.chbDataSetGenerateCodeComments.TabIndex = 10;
			this.chbDataSetGenerateCodeComments.Text = "Generate XML Code Comments";
			this.chbDataSetGenerateCodeComments.UseVisualStyleBackColor = true;
			// 
			// label49
			// 
			this.label49.Anchor = AnchorStyles.Right;
			this.label49.AutoSize = true;
			this.label49.Location = new System.Drawing.Point(60, 481);
			this.label49.Margin = new System.Windows.Forms.Padding(3);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(137, 13);
			this.label49.TabIndex = 37;
			this.label49.Text = "Rule Property Name Format";
			this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtRulePropertyFormat
			// 
			this.txtRulePropertyFormat.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.txtRulePropertyFormat.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.RulePropertyNameFormat", true));
			this.txtRulePropertyFormat.Location = new System.Drawing.Point(203, 478);
			this.txtRulePropertyFormat.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.txtRulePropertyFormat.Name = "txtRulePropertyFormat";
			this.txtRulePropertyFormat.Size = new System.Drawing.Size(259, 20);
			this.txtRulePropertyFormat.TabIndex = 38;
			// 
			// label30
			// 
			this.label30.Anchor = AnchorStyles.Right;
			this.label30.AutoSize = true;
			this.label30.Location = new System.Drawing.Point(47, 456);
			this.label30.Margin = new System.Windows.Forms.Padding(3);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(150, 13);
			this.label30.TabIndex = 37;
			this.label30.Text = "Column Property Name Format";
			this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox11
			// 
			this.textBox11.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.textBox11.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.ColumnPropertyNameFormat", true));
			this.textBox11.Location = new System.Drawing.Point(203, 453);
			this.textBox11.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.textBox11.Name = "textBox11";
			this.textBox11.Size = new System.Drawing.Size(259, 20);
			this.textBox11.TabIndex = 38;
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.tableLayoutPanel3.AutoSize = true;
			this.tableLayoutPanel3.ColumnCount = 2;
			this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel3, 2);
			this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
			this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel3.Controls.Add(this.label53, 0, 5);
			this.tableLayoutPanel3.Controls.Add(this.txtChildViewPropertyNameFormat, 0, 5);
			this.tableLayoutPanel3.Controls.Add(this.label52, 0, 4);
			this.tableLayoutPanel3.Controls.Add(this.textBox19, 1, 0);
			this.tableLayoutPanel3.Controls.Add(this.label45, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.label41, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.txtTybleViewClassNameFormat, 1, 1);
			this.tableLayoutPanel3.Controls.Add(this.label39, 0, 3);
			this.tableLayoutPanel3.Controls.Add(this.label40, 0, 2);
			this.tableLayoutPanel3.Controls.Add(this.textBox12, 1, 2);
			this.tableLayoutPanel3.Controls.Add(this.textBox13, 1, 3);
			this.tableLayoutPanel3.Controls.Add(this.txtParentRowViewPropertyNameFormat, 1, 4);
			this.tableLayoutPanel3.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.ViewManager, "DataSet.ViewModelNameFormatsEnabled", true, System.Windows.Forms.DataSourceUpdateMode.Never));
			this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 1615);
			this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 6;
			this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel3.Size = new System.Drawing.Size(482, 150);
			this.tableLayoutPanel3.TabIndex = 42;
			// 
			// label53
			// 
			this.label53.Anchor = AnchorStyles.Right;
			this.label53.AutoSize = true;
			this.label53.Location = new System.Drawing.Point(36, 131);
			this.label53.Margin = new System.Windows.Forms.Padding(3);
			this.label53.Name = "label53";
			this.label53.Size = new System.Drawing.Size(161, 13);
			this.label53.TabIndex = 10;
			this.label53.Text = "ChildView Property Name Format";
			this.label53.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtChildViewPropertyNameFormat
			// 
			this.txtChildViewPropertyNameFormat.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.txtChildViewPropertyNameFormat.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.ChildViewPropertyNameFormat", true));
			this.txtChildViewPropertyNameFormat.Location = new System.Drawing.Point(203, 128);
			this.txtChildViewPropertyNameFormat.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.txtChildViewPropertyNameFormat.Name = "txtChildViewPropertyNameFormat";
			this.txtChildViewPropertyNameFormat.Size = new System.Drawing.Size(259, 20);
			this.txtChildViewPropertyNameFormat.TabIndex = 11;
			// 
			// label52
			// 
			this.label52.Anchor = AnchorStyles.Right;
			this.label52.AutoSize = true;
			this.label52.Location = new System.Drawing.Point(6, 106);
			this.label52.Margin = new System.Windows.Forms.Padding(3);
			this.label52.Name = "label52";
			this.label52.Size = new System.Drawing.Size(191, 13);
			this.label52.TabIndex = 8;
			this.label52.Text = "ParentRowView Property Name Format";
			this.label52.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox19
			// 
			this.textBox19.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.textBox19.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.ViewManagerClassName", true));
			this.textBox19.Location = new System.Drawing.Point(203, 3);
			this.textBox19.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.textBox19.Name = "textBox19";
			this.textBox19.Size = new System.Drawing.Size(259, 20);
			this.textBox19.TabIndex = 1;
			// 
			// label45
			// 
			this.label45.Anchor = AnchorStyles.Right;
			this.label45.AutoSize = true;
			this.label45.Location = new System.Drawing.Point(66, 6);
			this.label45.Margin = new System.Windows.Forms.Padding(3);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(131, 13);
			this.label45.TabIndex = 0;
			this.label45.Text = "ViewManager Class Name";
			this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label41
			// 
			this.label41.Anchor = AnchorStyles.Right;
			this.label41.AutoSize = true;
			this.label41.Location = new System.Drawing.Point(46, 31);
			this.label41.Margin = new System.Windows.Forms.Padding(3);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(151, 13);
			this.label41.TabIndex = 2;
			this.label41.Text = "TableView Class Name Format";
			this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtTybleViewClassNameFormat
			// 
			this.txtTybleViewClassNameFormat.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.txtTybleViewClassNameFormat.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.ViewModelCollectionClassNameFormat", true));
			this.txtTybleViewClassNameFormat.Location = new System.Drawing.Point(203, 28);
			this.txtTybleViewClassNameFormat.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.txtTybleViewClassNameFormat.Name = "txtTybleViewClassNameFormat";
			this.txtTybleViewClassNameFormat.Size = new System.Drawing.Size(259, 20);
			this.txtTybleViewClassNameFormat.TabIndex = 3;
			// 
			// label39
			// 
			this.label39.Anchor = AnchorStyles.Right;
			this.label39.AutoSize = true;
			this.label39.Location = new System.Drawing.Point(51, 81);
			this.label39.Margin = new System.Windows.Forms.Padding(3);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(146, 13);
			this.label39.TabIndex = 6;
			this.label39.Text = "RowView Class Name Format";
			this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label40
			// 
			this.label40.Anchor = AnchorStyles.Right;
			this.label40.AutoSize = true;
			this.label40.Location = new System.Drawing.Point(32, 56);
			this.label40.Margin = new System.Windows.Forms.Padding(3);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(165, 13);
			this.label40.TabIndex = 4;
			this.label40.Text = "TableView Property Name Format";
			this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox12
			// 
			this.textBox12.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.textBox12.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.ViewModelCollectionPropertyNameFormat", true));
			this.textBox12.Location = new System.Drawing.Point(203, 53);
			this.textBox12.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.textBox12.Name = "textBox12";
			this.textBox12.Size = new System.Drawing.Size(259, 20);
			this.textBox12.TabIndex = 5;
			// 
			// textBox13
			// 
			this.textBox13.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.textBox13.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.ViewModelItemClassNameFormat", true));
			this.textBox13.Location = new System.Drawing.Point(203, 78);
			this.textBox13.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.textBox13.Name = "textBox13";
			this.textBox13.Size = new System.Drawing.Size(259, 20);
			this.textBox13.TabIndex = 7;
			// 
			// txtParentRowViewPropertyNameFormat
			// 
			this.txtParentRowViewPropertyNameFormat.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.txtParentRowViewPropertyNameFormat.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.ParentRowViewPropertyNameFormat", true));
			this.txtParentRowViewPropertyNameFormat.Location = new System.Drawing.Point(203, 103);
			this.txtParentRowViewPropertyNameFormat.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.txtParentRowViewPropertyNameFormat.Name = "txtParentRowViewPropertyNameFormat";
			this.txtParentRowViewPropertyNameFormat.Size = new System.Drawing.Size(259, 20);
			this.txtParentRowViewPropertyNameFormat.TabIndex = 9;
			// 
			// label29
			// 
			this.label29.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.label29.BackColor = System.Drawing.SystemColors.WindowText;
			this.label29.BorderStyle = BorderStyle.FixedSingle;
			this.tableLayoutPanel1.SetColumnSpan(this.label29, 2);
			this.label29.Location = new System.Drawing.Point(3, 1323);
			this.label29.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(459, 1);
			this.label29.TabIndex = 34;
			// 
			// label28
			// 
			this.label28.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.label28.BackColor = System.Drawing.SystemColors.WindowText;
			this.label28.BorderStyle = BorderStyle.FixedSingle;
			this.tableLayoutPanel1.SetColumnSpan(this.label28, 2);
			this.label28.Location = new System.Drawing.Point(3, 1063);
			this.label28.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(459, 1);
			this.label28.TabIndex = 29;
			// 
			// label27
			// 
			this.label27.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.label27.BackColor = System.Drawing.SystemColors.WindowText;
			this.label27.BorderStyle = BorderStyle.FixedSingle;
			this.tableLayoutPanel1.SetColumnSpan(this.label27, 2);
			this.label27.Location = new System.Drawing.Point(3, 903);
			this.label27.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(459, 1);
			this.label27.TabIndex = 24;
			// 
			// txtDsSetupCodeFile
			// 
			this.txtDsSetupCodeFile.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.txtDsSetupCodeFile.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.DataSetSetupCodeFilePath", true));
			this.txtDsSetupCodeFile.Location = new System.Drawing.Point(203, 193);
			this.txtDsSetupCodeFile.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.txtDsSetupCodeFile.Name = "txtDsSetupCodeFile";
			this.txtDsSetupCodeFile.Size = new System.Drawing.Size(259, 20);
			this.txtDsSetupCodeFile.TabIndex = 1;
			// 
			// label26
			// 
			this.label26.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.label26.BackColor = System.Drawing.SystemColors.WindowText;
			this.label26.BorderStyle = BorderStyle.FixedSingle;
			this.tableLayoutPanel1.SetColumnSpan(this.label26, 2);
			this.label26.Location = new System.Drawing.Point(3, 343);
			this.label26.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(459, 1);
			this.label26.TabIndex = 19;
			// 
			// label21
			// 
			this.label21.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.label21.AutoSize = true;
			this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label21.Location = new System.Drawing.Point(3, 149);
			this.label21.Margin = new System.Windows.Forms.Padding(3);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(86, 13);
			this.label21.TabIndex = 8;
			this.label21.Text = "DataSetSetup";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Anchor = AnchorStyles.Right;
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(91, 196);
			this.label3.Margin = new System.Windows.Forms.Padding(3);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(106, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "C# Generator Output";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label25
			// 
			this.label25.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.label25.BackColor = System.Drawing.SystemColors.WindowText;
			this.label25.BorderStyle = BorderStyle.FixedSingle;
			this.tableLayoutPanel1.SetColumnSpan(this.label25, 2);
			this.label25.Location = new System.Drawing.Point(3, 133);
			this.label25.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(459, 1);
			this.label25.TabIndex = 7;
			// 
			// label31
			// 
			this.label31.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.label31.AutoSize = true;
			this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label31.Location = new System.Drawing.Point(3, 9);
			this.label31.Margin = new System.Windows.Forms.Padding(3);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(51, 13);
			this.label31.TabIndex = 0;
			this.label31.Text = "General";
			this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.AutoSize = true;
			this.tableLayoutPanel2.ColumnCount = 2;
			this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 2);
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel2.Controls.Add(this.chbSupportUndoPersistence, 1, 3);
			this.tableLayoutPanel2.Controls.Add(this.txtFaultMessageBaseType, 1, 4);
			this.tableLayoutPanel2.Controls.Add(this.label24, 0, 4);
			this.tableLayoutPanel2.Controls.Add(this.chbGenerateDataSetCodeComments, 1, 2);
			this.tableLayoutPanel2.Controls.Add(this.textBox3, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.label7, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.label43, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.textBox17, 1, 1);
			this.tableLayoutPanel2.Dock = DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 215);
			this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 5;
			this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(482, 125);
			this.tableLayoutPanel2.TabIndex = 18;
			// 
			// chbSupportUndoPersistence
			// 
			this.chbSupportUndoPersistence.Anchor = AnchorStyles.Left;
			this.chbSupportUndoPersistence.AutoSize = true;
			this.chbSupportUndoPersistence.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "DataSet.SupportUndoPersistence", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chbSupportUndoPersistence.Location = new System.Drawing.Point(203, 79);
			this.chbSupportUndoPersistence.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.chbSupportUndoPersistence.Name = "chbSupportUndoPersistence";
			this.chbSupportUndoPersistence.Size = new System.Drawing.Size(150, 17);
			this.chbSupportUndoPersistence.TabIndex = 43;
			this.chbSupportUndoPersistence.Text = "Support Undo Persistence";
			this.chbSupportUndoPersistence.UseVisualStyleBackColor = true;
			// 
			// txtFaultMessageBaseType
			// 
			this.txtFaultMessageBaseType.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.txtFaultMessageBaseType.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.FaultMessageBaseTypeCode", true));
			this.txtFaultMessageBaseType.Location = new System.Drawing.Point(203, 103);
			this.txtFaultMessageBaseType.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.txtFaultMessageBaseType.Name = "txtFaultMessageBaseType";
			this.txtFaultMessageBaseType.Size = new System.Drawing.Size(259, 20);
			this.txtFaultMessageBaseType.TabIndex = 44;
			// 
			// label24
			// 
			this.label24.Anchor = AnchorStyles.Right;
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(70, 106);
			this.label24.Margin = new System.Windows.Forms.Padding(3);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(127, 13);
			this.label24.TabIndex = 0;
			this.label24.Text = "FaultMessage Base Type";
			this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chbGenerateDataSetCodeComments
			// 
			this.chbGenerateDataSetCodeComments.Anchor = AnchorStyles.Left;
			this.chbGenerateDataSetCodeComments.AutoSize = true;
			this.chbGenerateDataSetCodeComments.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "DataSet.GenerateDataSetSetupComments", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chbGenerateDataSetCodeComments.Location = new System.Drawing.Point(203, 54);
			this.chbGenerateDataSetCodeComments.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.chbGenerateDataSetCodeComments.Name = "chbGenerateDataSetCodeComments";
			this.chbGenerateDataSetCodeComments.Size = new System.Drawing.Size(175, 17);
			this.chbGenerateDataSetCodeComments.TabIndex = 4;
			this.chbGenerateDataSetCodeComments.Text = "Generate XML Code Comments";
			this.chbGenerateDataSetCodeComments.UseVisualStyleBackColor = true;
			// 
			// textBox3
			// 
			this.textBox3.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.textBox3.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.DataSetSetupNamespace", true));
			this.textBox3.Location = new System.Drawing.Point(203, 3);
			this.textBox3.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.textBox3.Name = "textBox3";
			this.textBox3.Size = new System.Drawing.Size(259, 20);
			this.textBox3.TabIndex = 5;
			// 
			// label7
			// 
			this.label7.Anchor = AnchorStyles.Right;
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(133, 6);
			this.label7.Margin = new System.Windows.Forms.Padding(3);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(64, 13);
			this.label7.TabIndex = 5;
			this.label7.Text = "Namespace";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label43
			// 
			this.label43.Anchor = AnchorStyles.Right;
			this.label43.AutoSize = true;
			this.label43.Location = new System.Drawing.Point(134, 31);
			this.label43.Margin = new System.Windows.Forms.Padding(3);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(63, 13);
			this.label43.TabIndex = 6;
			this.label43.Text = "Class Name";
			this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox17
			// 
			this.textBox17.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.textBox17.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.DataSetSetupClassName", true));
			this.textBox17.Location = new System.Drawing.Point(203, 28);
			this.textBox17.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.textBox17.Name = "textBox17";
			this.textBox17.Size = new System.Drawing.Size(259, 20);
			this.textBox17.TabIndex = 7;
			// 
			// label37
			// 
			this.label37.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.label37.AutoSize = true;
			this.label37.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label37.Location = new System.Drawing.Point(3, 1599);
			this.label37.Margin = new System.Windows.Forms.Padding(3);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(58, 13);
			this.label37.TabIndex = 40;
			this.label37.Text = "All Views";
			this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label38
			// 
			this.label38.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.label38.BackColor = System.Drawing.SystemColors.WindowText;
			this.label38.BorderStyle = BorderStyle.FixedSingle;
			this.tableLayoutPanel1.SetColumnSpan(this.label38, 2);
			this.label38.Location = new System.Drawing.Point(3, 1583);
			this.label38.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(459, 1);
			this.label38.TabIndex = 39;
			// 
			// checkBox7
			// 
			this.checkBox7.Anchor = AnchorStyles.Left;
			this.checkBox7.AutoSize = true;
			this.checkBox7.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "DataSet.GenerateWpfViewManager", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.checkBox7.Location = new System.Drawing.Point(203, 1359);
			this.checkBox7.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.checkBox7.Name = "checkBox7";
			this.checkBox7.Size = new System.Drawing.Size(138, 17);
			this.checkBox7.TabIndex = 37;
			this.checkBox7.Text = "Generate ViewManager";
			this.checkBox7.UseVisualStyleBackColor = true;
			// 
			// checkBox4
			// 
			this.checkBox4.Anchor = AnchorStyles.Left;
			this.checkBox4.AutoSize = true;
			this.checkBox4.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "DataSet.GeneratePoco", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.checkBox4.Location = new System.Drawing.Point(203, 939);
			this.checkBox4.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.checkBox4.Name = "checkBox4";
			this.checkBox4.Size = new System.Drawing.Size(59, 17);
			this.checkBox4.TabIndex = 27;
			this.checkBox4.Text = "Enable";
			this.checkBox4.UseVisualStyleBackColor = true;
			// 
			// label22
			// 
			this.label22.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.label22.AutoSize = true;
			this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label22.Location = new System.Drawing.Point(3, 359);
			this.label22.Margin = new System.Windows.Forms.Padding(3);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(53, 13);
			this.label22.TabIndex = 20;
			this.label22.Text = "DataSet";
			this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBox5
			// 
			this.checkBox5.Anchor = AnchorStyles.Left;
			this.checkBox5.AutoSize = true;
			this.checkBox5.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "DataSet.GenerateTypedDataSet", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.checkBox5.Location = new System.Drawing.Point(203, 379);
			this.checkBox5.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.checkBox5.Name = "checkBox5";
			this.checkBox5.Size = new System.Drawing.Size(145, 17);
			this.checkBox5.TabIndex = 22;
			this.checkBox5.Text = "Generate Typed DataSet";
			this.checkBox5.UseVisualStyleBackColor = true;
			// 
			// label16
			// 
			this.label16.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.label16.AutoSize = true;
			this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label16.Location = new System.Drawing.Point(3, 1079);
			this.label16.Margin = new System.Windows.Forms.Padding(3);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(77, 13);
			this.label16.TabIndex = 30;
			this.label16.Text = "Forms Views";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBox6
			// 
			this.checkBox6.Anchor = AnchorStyles.Left;
			this.checkBox6.AutoSize = true;
			this.checkBox6.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "DataSet.GenerateFormsViewManager", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.checkBox6.Location = new System.Drawing.Point(203, 1099);
			this.checkBox6.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.checkBox6.Name = "checkBox6";
			this.checkBox6.Size = new System.Drawing.Size(138, 17);
			this.checkBox6.TabIndex = 32;
			this.checkBox6.Text = "Generate ViewManager";
			this.checkBox6.UseVisualStyleBackColor = true;
			// 
			// label17
			// 
			this.label17.Anchor = AnchorStyles.Left;
			this.label17.AutoSize = true;
			this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label17.Location = new System.Drawing.Point(3, 1336);
			this.label17.Margin = new System.Windows.Forms.Padding(3);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(71, 13);
			this.label17.TabIndex = 35;
			this.label17.Text = "WPF Views";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.textBox1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.Name", true));
			this.textBox1.Location = new System.Drawing.Point(203, 28);
			this.textBox1.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(259, 20);
			this.textBox1.TabIndex = 3;
			// 
			// label1
			// 
			this.label1.Anchor = AnchorStyles.Right;
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(162, 31);
			this.label1.Margin = new System.Windows.Forms.Padding(3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Name";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chbValidateCsNames
			// 
			this.chbValidateCsNames.Anchor = AnchorStyles.Left;
			this.chbValidateCsNames.AutoSize = true;
			this.chbValidateCsNames.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "DataSet.ValidateCsClassNames", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chbValidateCsNames.Location = new System.Drawing.Point(203, 84);
			this.chbValidateCsNames.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.chbValidateCsNames.Name = "chbValidateCsNames";
			this.chbValidateCsNames.Size = new System.Drawing.Size(123, 17);
			this.chbValidateCsNames.TabIndex = 5;
			this.chbValidateCsNames.Text = "Validate Names (C#)";
			this.chbValidateCsNames.UseVisualStyleBackColor = true;
			// 
			// btnNamespaces
			// 
			this.btnNamespaces.Anchor = AnchorStyles.Left;
			this.btnNamespaces.Location = new System.Drawing.Point(203, 53);
			this.btnNamespaces.Name = "btnNamespaces";
			this.btnNamespaces.Size = new System.Drawing.Size(137, 23);
			this.btnNamespaces.TabIndex = 4;
			this.btnNamespaces.Text = "Namespaces...";
			this.btnNamespaces.UseVisualStyleBackColor = true;
			// 
			// label23
			// 
			this.label23.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.label23.AutoSize = true;
			this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label23.Location = new System.Drawing.Point(3, 919);
			this.label23.Margin = new System.Windows.Forms.Padding(3);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(174, 13);
			this.label23.TabIndex = 26;
			this.label23.Text = "Data-Transfer-Object Support";
			this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBox22
			// 
			this.checkBox22.Anchor = AnchorStyles.Right;
			this.checkBox22.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBox22.AutoSize = true;
			this.checkBox22.Location = new System.Drawing.Point(396, 1);
			this.checkBox22.Margin = new System.Windows.Forms.Padding(0,0,20,0);
			this.checkBox22.Name = "checkBox22";
			this.checkBox22.Size = new System.Drawing.Size(66, 23);
			this.checkBox22.TabIndex = 1;
			this.checkBox22.Tag = "3-4";
			this.checkBox22.Text = "Advanced";
			this.checkBox22.UseVisualStyleBackColor = true;
			this.checkBox22.CheckedChanged += new System.EventHandler(this.checkBox22_CheckedChanged);
			// 
			// checkBox23
			// 
			this.checkBox23.Anchor = AnchorStyles.Right;
			this.checkBox23.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBox23.AutoSize = true;
			this.checkBox23.Location = new System.Drawing.Point(396, 141);
			this.checkBox23.Margin = new System.Windows.Forms.Padding(0,0,20,0);
			this.checkBox23.Name = "checkBox23";
			this.checkBox23.Size = new System.Drawing.Size(66, 23);
			this.checkBox23.TabIndex = 9;
			this.checkBox23.Tag = "5-6";
			this.checkBox23.Text = "Advanced";
			this.checkBox23.UseVisualStyleBackColor = true;
			this.checkBox23.CheckedChanged += new System.EventHandler(this.checkBox23_CheckedChanged);
			// 
			// checkBox24
			// 
			this.checkBox24.Anchor = AnchorStyles.Right;
			this.checkBox24.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBox24.AutoSize = true;
			this.checkBox24.Location = new System.Drawing.Point(396, 351);
			this.checkBox24.Margin = new System.Windows.Forms.Padding(0,0,20,0);
			this.checkBox24.Name = "checkBox24";
			this.checkBox24.Size = new System.Drawing.Size(66, 23);
			this.checkBox24.TabIndex = 21;
			this.checkBox24.Tag = "10-20";
			this.checkBox24.Text = "Advanced";
			this.checkBox24.UseVisualStyleBackColor = true;
			this.checkBox24.CheckedChanged += new System.EventHandler(this.checkBox24_CheckedChanged);
			// 
			// checkBox25
			// 
			this.checkBox25.Anchor = AnchorStyles.Right;
			this.checkBox25.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBox25.AutoSize = true;
			this.checkBox25.Location = new System.Drawing.Point(396, 911);
			this.checkBox25.Margin = new System.Windows.Forms.Padding(0,0,20,0);
			this.checkBox25.Name = "checkBox25";
			this.checkBox25.Size = new System.Drawing.Size(66, 23);
			this.checkBox25.TabIndex = 25;
			this.checkBox25.Tag = "4-6";
			this.checkBox25.Text = "Advanced";
			this.checkBox25.UseVisualStyleBackColor = true;
			this.checkBox25.Visible = false;
			this.checkBox25.CheckedChanged += new System.EventHandler(this.checkBox25_CheckedChanged);
			// 
			// checkBox26
			// 
			this.checkBox26.Anchor = AnchorStyles.Right;
			this.checkBox26.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBox26.AutoSize = true;
			this.checkBox26.Location = new System.Drawing.Point(396, 1071);
			this.checkBox26.Margin = new System.Windows.Forms.Padding(0,0,20,0);
			this.checkBox26.Name = "checkBox26";
			this.checkBox26.Size = new System.Drawing.Size(66, 23);
			this.checkBox26.TabIndex = 31;
			this.checkBox26.Tag = "8-10";
			this.checkBox26.Text = "Advanced";
			this.checkBox26.UseVisualStyleBackColor = true;
			this.checkBox26.CheckedChanged += new System.EventHandler(this.checkBox26_CheckedChanged);
			// 
			// checkBox27
			// 
			this.checkBox27.Anchor = AnchorStyles.Right;
			this.checkBox27.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBox27.AutoSize = true;
			this.checkBox27.Location = new System.Drawing.Point(396, 1331);
			this.checkBox27.Margin = new System.Windows.Forms.Padding(0,0,20,0);
			this.checkBox27.Name = "checkBox27";
			this.checkBox27.Size = new System.Drawing.Size(66, 23);
			this.checkBox27.TabIndex = 36;
			this.checkBox27.Text = "Advanced";
			this.checkBox27.UseVisualStyleBackColor = true;
			this.checkBox27.CheckedChanged += new System.EventHandler(this.checkBox27_CheckedChanged);
			// 
			// checkBox28
			// 
			this.checkBox28.Anchor = AnchorStyles.Right;
			this.checkBox28.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBox28.AutoSize = true;
			this.checkBox28.Location = new System.Drawing.Point(396, 1591);
			this.checkBox28.Margin = new System.Windows.Forms.Padding(0,0,20,0);
			this.checkBox28.Name = "checkBox28";
			this.checkBox28.Size = new System.Drawing.Size(66, 23);
			this.checkBox28.TabIndex = 41;
			this.checkBox28.Text = "Advanced";
			this.checkBox28.UseVisualStyleBackColor = true;
			this.checkBox28.CheckedChanged += new System.EventHandler(this.checkBox28_CheckedChanged);
			// 
			// chbValidateVbNames
			// 
			this.chbValidateVbNames.Anchor = AnchorStyles.Left;
			this.chbValidateVbNames.AutoSize = true;
			this.chbValidateVbNames.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.ViewManager, "DataSet.ValidateVbClassNames", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chbValidateVbNames.Location = new System.Drawing.Point(203, 109);
			this.chbValidateVbNames.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.chbValidateVbNames.Name = "chbValidateVbNames";
			this.chbValidateVbNames.Size = new System.Drawing.Size(123, 17);
			this.chbValidateVbNames.TabIndex = 6;
			this.chbValidateVbNames.Text = "Validate Names (VB)";
			this.chbValidateVbNames.UseVisualStyleBackColor = true;
			// 
			// label54
			// 
			this.label54.Anchor = AnchorStyles.Right;
			this.label54.AutoSize = true;
			this.label54.Location = new System.Drawing.Point(121, 171);
			this.label54.Margin = new System.Windows.Forms.Padding(3);
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size(76, 13);
			this.label54.TabIndex = 11;
			this.label54.Text = "C# Project File";
			this.label54.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtCoreProject
			// 
			this.txtCoreProject.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.txtCoreProject.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ViewManager, "DataSet.CoreProject", true));
			this.txtCoreProject.Location = new System.Drawing.Point(203, 168);
			this.txtCoreProject.Margin = new System.Windows.Forms.Padding(3,3,20,3);
			this.txtCoreProject.Name = "txtCoreProject";
			this.txtCoreProject.Size = new System.Drawing.Size(259, 20);
			this.txtCoreProject.TabIndex = 12;
			// 
			// saveCodeFileDialog
			// 
			this.saveCodeFileDialog.Filter = "C#-Files(*.cs)|*.cs";
			this.saveCodeFileDialog.OverwritePrompt = false;
			// 
			// errorProvider1
			// 
			this.errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
			this.errorProvider1.ContainerControl = this;
			this.errorProvider1.DataMember = "DataSet";
			this.errorProvider1.DataSource = this.ViewManager;
			// 
			// openProjectFileDialog
			// 
			this.openProjectFileDialog.Filter = "c#-project(*.csproj)|*.csproj|Assembly(*.dll)|*.dll";
			// 
			// DataSetFormView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(482, 1800);
			this.Controls.Add(this.tableLayoutPanel1);
			this.ForeColor = System.Drawing.SystemColors.WindowText;
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "DataSetFormView";
			this.Size = new System.Drawing.Size(396, 1301);
			((System.ComponentModel.ISupportInitialize)(this.FaultBindingSource)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tableLayoutPanel7.ResumeLayout(false);
			this.tableLayoutPanel7.PerformLayout();
			this.tableLayoutPanel6.ResumeLayout(false);
			this.tableLayoutPanel6.PerformLayout();
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel5.PerformLayout();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox txtDsCodeFile;
		private System.Windows.Forms.TextBox txtDsSetupCodeFile;
		private System.Windows.Forms.TextBox txtFormsVmCodeFile;
		private System.Windows.Forms.TextBox txtWpfVmCodeFile;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.TextBox textBox4;
		private System.Windows.Forms.TextBox textBox5;
		private System.Windows.Forms.SaveFileDialog saveCodeFileDialog;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private AutoCompleteTextBox cmbFormsViewManagerBaseClassTypeName;
		private AutoCompleteTextBox cmbFormsTableViewBaseClassTypeName;
		private AutoCompleteTextBox cmbFormsRowViewBaseClassTypeName;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox txtPocoCodeFile;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox textBox8;
		private System.Windows.Forms.CheckBox chbValidateCsNames;
		private System.Windows.Forms.CheckBox chbValidateVbNames;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private AutoCompleteTextBox cmbWpfViewManagerBaseClassTypeName;
		private AutoCompleteTextBox cmbWpfTableViewBaseClassTypeName;
		private AutoCompleteTextBox cmbWpfRowViewBaseClassTypeName;
		private System.Windows.Forms.CheckBox checkBox4;
		private System.Windows.Forms.CheckBox checkBox5;
		private System.Windows.Forms.CheckBox checkBox6;
		private System.Windows.Forms.CheckBox checkBox7;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.TextBox textBox9;
		private System.Windows.Forms.TextBox textBox7;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.TextBox textBox10;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.TextBox txtTybleViewClassNameFormat;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.TextBox textBox12;
		private System.Windows.Forms.TextBox textBox13;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.TextBox textBox14;
		private System.Windows.Forms.TextBox textBox15;
		private System.Windows.Forms.TextBox textBox16;
		private System.Windows.Forms.TextBox textBox18;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.TextBox textBox19;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.TextBox textBox17;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.Label label46;
		private AutoCompleteTextBox txtRowBaseClassName;
		private AutoCompleteTextBox txtTableBaseClassName;
		private AutoCompleteTextBox txtDataSetBaseClass;
		private System.Windows.Forms.TextBox txtRulePropertyFormat;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.Label label50;
		private System.Windows.Forms.TextBox textBox24;
		private System.Windows.Forms.CheckBox chbGenerateDataSetCodeComments;
		private System.Windows.Forms.CheckBox cmbWpfGenerateCodeComments;
		private System.Windows.Forms.CheckBox chbFormsGenerateCodeComments;
		private System.Windows.Forms.CheckBox chbDataSetGenerateCodeComments;
		private System.Windows.Forms.Label label51;
		private System.Windows.Forms.TextBox txtDsSummary;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.TextBox txtParentRowViewPropertyNameFormat;
		private System.Windows.Forms.Label label53;
		private System.Windows.Forms.TextBox txtChildViewPropertyNameFormat;
		private System.Windows.Forms.TextBox txtCoreProject;
		private System.Windows.Forms.Label label54;
		private CheckBox checkBox12;
		private Label label55;
		private Button btnNamespaces;
		private TextBox txtDataSetProject;
		private TextBox txtFormsProject;
		private CheckBox checkBox15;
		private Label label56;
		private CheckBox checkBox16;
		private TextBox txtWpfProject;
		private Label label57;
		private CheckBox chbGenerateDataSetContructors;
		private CheckBox checkBox22;
		private CheckBox checkBox23;
		private CheckBox checkBox24;
		private CheckBox checkBox25;
		private CheckBox checkBox26;
		private CheckBox checkBox27;
		private CheckBox checkBox28;
		private CheckBox chbSupportUndoPersistence;
		private AutoCompleteTextBox txtFaultMessageBaseType;
		private Label label24;
		private CheckBox checkBox1;
		private Label label10;
		private TextBox textBox6;
		private Label label30;
		private TextBox textBox11;
	}
}
