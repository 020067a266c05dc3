#pragma warning disable SA1205 // PartialElementsMustDeclareAccess
#pragma warning disable SA1214 // Readonly fields should appear before non-readonly fields
#pragma warning disable SA1308 // Variable names must not be prefixed
#pragma warning disable SA1310 // Field names must not contain underscore
#pragma warning disable SA1312 // Variable names must begin with lower-case letter
#pragma warning disable SA1623 // Property summary documentation must match accessors
#pragma warning disable SA8204 // Raw field name must not start with lower-case letter
#pragma warning disable IDE1006 // Naming Styles

namespace BcfEditor.Views
{
    partial class ColumnTableView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private static global::System.Drawing.Image _fxImage = global::BcfEditor.Views.Properties.Resources.fx;
        private static global::System.Drawing.Image _pkImage = global::BcfEditor.Views.Properties.Resources.PrimaryKeyHS;
        private static global::System.Drawing.Image _parentKeyImage = global::BcfEditor.Views.Properties.Resources.ParentKeyHS;
        private static global::System.Drawing.Image _fkImage = global::BcfEditor.Views.Properties.Resources.ForeignKeyHS;

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var dataGridViewCellStyle1 = new global::System.Windows.Forms.DataGridViewCellStyle();
            var dataGridViewCellStyle2 = new global::System.Windows.Forms.DataGridViewCellStyle();
            var resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::BcfEditor.Views.ColumnTableView));
            dataGridView1 = new global::BcfEditor.Views.Controls.BcfDataGridView();
            positionColumn = new global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
            nameColumn = new global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
            summaryColumn = new global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
            propertyTypeNameColumn = new global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
            allowNullColumn = new global::System.Windows.Forms.DataGridViewCheckBoxColumn();
            isPrimaryKeyColumn = new global::System.Windows.Forms.DataGridViewCheckBoxColumn();
            includeInUndoColumn = new global::System.Windows.Forms.DataGridViewCheckBoxColumn();
            defaultValueCodeColumn = new global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
            altFunctionColumn = new global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
            asyncOptionColumn = new global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
            addPocoColumn = new global::System.Windows.Forms.DataGridViewCheckBoxColumn();
            addRowPropertyColumn = new global::System.Windows.Forms.DataGridViewCheckBoxColumn();
            addRowViewPropertyColumn = new global::System.Windows.Forms.DataGridViewCheckBoxColumn();
            manageViewPropertyColumn = new global::System.Windows.Forms.DataGridViewCheckBoxColumn();
            ColumnPropertyName = new global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
            isReadOnlyColumn = new global::System.Windows.Forms.DataGridViewCheckBoxColumn();
            ColumnPropertyNameAuto = new global::System.Windows.Forms.DataGridViewCheckBoxColumn();
            parameterReferenceCountColumn = new global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
            SetterCsCodeColumn = new global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
            ConverterCsCodeColumn = new global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
            FormatterCsCodeColumn = new global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
            TypeConstraintCsCodeColumn = new global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
            EqualityComparerCsCodeColumn = new global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
            DiscardCsCodeColumn = new global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
            SequenceCsCodeColumn = new global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
            ctxColumns = new global::System.Windows.Forms.ContextMenuStrip(components);
            ctxAdd = new global::System.Windows.Forms.ToolStripMenuItem();
            ctxDelete = new global::System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem1 = new global::System.Windows.Forms.ToolStripSeparator();
            ctxReferences = new global::System.Windows.Forms.ToolStripMenuItem();
            ctxRelation = new global::System.Windows.Forms.ToolStripMenuItem();
            ctxParameter = new global::System.Windows.Forms.ToolStripMenuItem();
            ctxRedirect = new global::System.Windows.Forms.ToolStripMenuItem();
            ctxBrowseDependencies = new global::System.Windows.Forms.ToolStripMenuItem();
            ctxEditSummary = new global::System.Windows.Forms.ToolStripMenuItem();
            ctxProperties = new global::System.Windows.Forms.ToolStripMenuItem();
            ctxClone = new global::System.Windows.Forms.ToolStripMenuItem();
            ctxMoveTo = new global::System.Windows.Forms.ToolStripMenuItem();
            tempToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            toolStrip1 = new global::System.Windows.Forms.ToolStrip();
            tsbNewBehavior = new global::System.Windows.Forms.ToolStripButton();
            toolStripSeparator1 = new global::System.Windows.Forms.ToolStripSeparator();
            tsbDeleteBehavior = new global::System.Windows.Forms.ToolStripButton();
            toolStripSeparator2 = new global::System.Windows.Forms.ToolStripSeparator();
            tsbBrowseDependencies = new global::System.Windows.Forms.ToolStripButton();
            toolStripSeparator3 = new global::System.Windows.Forms.ToolStripSeparator();
            tsbEditSummary = new global::System.Windows.Forms.ToolStripButton();
            tsbAddVirtualColumnBs = new global::System.Windows.Forms.ToolStripButton();
            tsbAddVirtualColumnCv = new global::System.Windows.Forms.ToolStripButton();
            tsbAddVirtualColumnDv = new global::System.Windows.Forms.ToolStripButton();
            tsbProperties = new global::System.Windows.Forms.ToolStripButton();
            tsbShowOptionProperties = new global::System.Windows.Forms.ToolStripButton();
            filterPanel1 = new global::BcfEditor.Views.Controls.FilterPanel();
            ((global::System.ComponentModel.ISupportInitialize)this.FaultBindingSource).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            ctxColumns.SuspendLayout();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.BackgroundColor = global::System.Drawing.Color.LightGray;
            dataGridView1.ColumnHeadersBorderStyle = global::System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridView1.ColumnHeadersHeight = 48;
            dataGridView1.Columns.AddRange(
                new global::System.Windows.Forms.DataGridViewColumn[] {
                positionColumn,
                nameColumn,
                summaryColumn,
                propertyTypeNameColumn,
                allowNullColumn,
                isPrimaryKeyColumn,
                includeInUndoColumn,
                defaultValueCodeColumn,
                altFunctionColumn,
                asyncOptionColumn,
                addPocoColumn,
                addRowPropertyColumn,
                addRowViewPropertyColumn,
                manageViewPropertyColumn,
                ColumnPropertyName,
                isReadOnlyColumn,
                ColumnPropertyNameAuto,
                parameterReferenceCountColumn,
                SetterCsCodeColumn,
                ConverterCsCodeColumn,
                FormatterCsCodeColumn,
                TypeConstraintCsCodeColumn,
                EqualityComparerCsCodeColumn,
                DiscardCsCodeColumn,
                SequenceCsCodeColumn
                });
            dataGridView1.ContextMenuStrip = ctxColumns;
            dataGridView1.DataMember = "Columns";
            dataGridView1.DataSource = ViewManager;
            dataGridView1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            dataGridView1.Location = new global::System.Drawing.Point(0, 77);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.RowHeadersBorderStyle = global::System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridView1.RowHeadersWidth = 23;
            dataGridView1.Size = new global::System.Drawing.Size(1748, 208);
            dataGridView1.TabIndex = 3;
            dataGridView1.RowPostPaint += dataGridView1_RowPostPaint;
            // 
            // positionColumn
            // 
            positionColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            positionColumn.DataPropertyName = "Position";
            dataGridViewCellStyle1.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            positionColumn.DefaultCellStyle = dataGridViewCellStyle1;
            positionColumn.HeaderText = "";
            positionColumn.MinimumWidth = 20;
            positionColumn.Name = "positionColumn";
            positionColumn.Width = 33;
            // 
            // nameColumn
            // 
            nameColumn.DataPropertyName = "Name";
            nameColumn.HeaderText = "Name";
            nameColumn.Name = "nameColumn";
            nameColumn.Width = 200;
            // 
            // summaryColumn
            // 
            summaryColumn.DataPropertyName = "Summary";
            summaryColumn.HeaderText = "Summary";
            summaryColumn.Name = "summaryColumn";
            // 
            // propertyTypeNameColumn
            // 
            propertyTypeNameColumn.DataPropertyName = "PropertyTypeName";
            propertyTypeNameColumn.HeaderText = "Type";
            propertyTypeNameColumn.Name = "propertyTypeNameColumn";
            propertyTypeNameColumn.Width = 150;
            // 
            // allowNullColumn
            // 
            allowNullColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            allowNullColumn.DataPropertyName = "AllowNull";
            allowNullColumn.HeaderText = "Allow Null";
            allowNullColumn.Name = "allowNullColumn";
            allowNullColumn.Width = 50;
            // 
            // isPrimaryKeyColumn
            // 
            isPrimaryKeyColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            isPrimaryKeyColumn.DataPropertyName = "IsPrimaryKey";
            isPrimaryKeyColumn.HeaderText = "Primary Key";
            isPrimaryKeyColumn.Name = "isPrimaryKeyColumn";
            isPrimaryKeyColumn.Width = 50;
            // 
            // includeInUndoColumn
            // 
            includeInUndoColumn.DataPropertyName = "IncludeInUndo";
            includeInUndoColumn.HeaderText = "Store Undo Data";
            includeInUndoColumn.Name = "includeInUndoColumn";
            includeInUndoColumn.Width = 50;
            // 
            // defaultValueCodeColumn
            // 
            defaultValueCodeColumn.DataPropertyName = "DefaultValueCode";
            defaultValueCodeColumn.HeaderText = "Default";
            defaultValueCodeColumn.Name = "defaultValueCodeColumn";
            defaultValueCodeColumn.Width = 150;
            // 
            // altFunctionColumn
            // 
            altFunctionColumn.DataPropertyName = "AltFunction";
            altFunctionColumn.HeaderText = "AltFunction";
            altFunctionColumn.Name = "altFunctionColumn";
            altFunctionColumn.Resizable = global::System.Windows.Forms.DataGridViewTriState.True;
            altFunctionColumn.Width = 500;
            // 
            // asyncOptionColumn
            // 
            asyncOptionColumn.DataPropertyName = "AsyncOption";
            asyncOptionColumn.HeaderText = "Async Option";
            asyncOptionColumn.Name = "asyncOptionColumn";
            asyncOptionColumn.Resizable = global::System.Windows.Forms.DataGridViewTriState.True;
            asyncOptionColumn.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // addPocoColumn
            // 
            addPocoColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            addPocoColumn.DataPropertyName = "AddPoco";
            addPocoColumn.HeaderText = "Create Field (POCO)";
            addPocoColumn.Name = "addPocoColumn";
            addPocoColumn.Width = 50;
            // 
            // addRowPropertyColumn
            // 
            addRowPropertyColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            addRowPropertyColumn.DataPropertyName = "AddRowProperty";
            addRowPropertyColumn.HeaderText = "Create Property (Row)";
            addRowPropertyColumn.Name = "addRowPropertyColumn";
            addRowPropertyColumn.Width = 50;
            // 
            // addRowViewPropertyColumn
            // 
            addRowViewPropertyColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            addRowViewPropertyColumn.DataPropertyName = "AddRowViewProperty";
            addRowViewPropertyColumn.HeaderText = "Create Property (View)";
            addRowViewPropertyColumn.Name = "addRowViewPropertyColumn";
            addRowViewPropertyColumn.Width = 50;
            // 
            // manageViewPropertyColumn
            // 
            manageViewPropertyColumn.DataPropertyName = "ManageViewProperty";
            manageViewPropertyColumn.HeaderText = "Manage Property (View)";
            manageViewPropertyColumn.Name = "manageViewPropertyColumn";
            manageViewPropertyColumn.Width = 50;
            // 
            // ColumnPropertyName
            // 
            ColumnPropertyName.DataPropertyName = "ColumnPropertyName";
            ColumnPropertyName.HeaderText = "ColumnPropertyName";
            ColumnPropertyName.Name = "ColumnPropertyName";
            // 
            // isReadOnlyColumn
            // 
            isReadOnlyColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            isReadOnlyColumn.DataPropertyName = "IsReadOnly";
            isReadOnlyColumn.HeaderText = "Read Only";
            isReadOnlyColumn.Name = "isReadOnlyColumn";
            isReadOnlyColumn.Width = 50;
            // 
            // ColumnPropertyNameAuto
            // 
            ColumnPropertyNameAuto.DataPropertyName = "ColumnPropertyNameAuto";
            ColumnPropertyNameAuto.HeaderText = "ColumnPropertyNameAuto";
            ColumnPropertyNameAuto.Name = "ColumnPropertyNameAuto";
            ColumnPropertyNameAuto.Width = 50;
            // 
            // parameterReferenceCountColumn
            // 
            parameterReferenceCountColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            parameterReferenceCountColumn.DataPropertyName = "ParameterReferenceCount";
            dataGridViewCellStyle2.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.ForeColor = global::System.Drawing.Color.Gray;
            parameterReferenceCountColumn.DefaultCellStyle = dataGridViewCellStyle2;
            parameterReferenceCountColumn.HeaderText = "Refs";
            parameterReferenceCountColumn.MinimumWidth = 50;
            parameterReferenceCountColumn.Name = "parameterReferenceCountColumn";
            parameterReferenceCountColumn.ReadOnly = true;
            parameterReferenceCountColumn.Width = 50;
            // 
            // SetterCsCodeColumn
            // 
            SetterCsCodeColumn.DataPropertyName = "SetterCsCode";
            SetterCsCodeColumn.HeaderText = "SetterCsCode";
            SetterCsCodeColumn.Name = "SetterCsCodeColumn";
            // 
            // ConverterCsCodeColumn
            // 
            ConverterCsCodeColumn.DataPropertyName = "ConverterCsCode";
            ConverterCsCodeColumn.HeaderText = "ConverterCsCode";
            ConverterCsCodeColumn.Name = "ConverterCsCodeColumn";
            // 
            // FormatterCsCodeColumn
            // 
            FormatterCsCodeColumn.DataPropertyName = "FormatterCsCode";
            FormatterCsCodeColumn.HeaderText = "FormatterCsCode";
            FormatterCsCodeColumn.Name = "FormatterCsCodeColumn";
            // 
            // TypeConstraintCsCodeColumn
            // 
            TypeConstraintCsCodeColumn.DataPropertyName = "TypeConstraintCsCode";
            TypeConstraintCsCodeColumn.HeaderText = "TypeConstraint";
            TypeConstraintCsCodeColumn.Name = "TypeConstraintCsCodeColumn";
            // 
            // EqualityComparerCsCodeColumn
            // 
            EqualityComparerCsCodeColumn.DataPropertyName = "EqualityComparerCsCode";
            EqualityComparerCsCodeColumn.HeaderText = "EqualityComparerCsCode";
            EqualityComparerCsCodeColumn.Name = "EqualityComparerCsCodeColumn";
            // 
            // DiscardCsCodeColumn
            // 
            DiscardCsCodeColumn.DataPropertyName = "DiscardCsCode";
            DiscardCsCodeColumn.HeaderText = "DiscardCsCode";
            DiscardCsCodeColumn.Name = "DiscardCsCodeColumn";
            // 
            // SequenceCsCodeColumn
            // 
            SequenceCsCodeColumn.DataPropertyName = "SequenceCsCode";
            SequenceCsCodeColumn.HeaderText = "SequenceCsCode";
            SequenceCsCodeColumn.Name = "SequenceCsCodeColumn";
            // 
            // ctxColumns
            // 
            ctxColumns.Items.AddRange(
                new global::System.Windows.Forms.ToolStripItem[] {
                ctxAdd,
                ctxDelete,
                toolStripMenuItem1,
                ctxReferences,
                ctxBrowseDependencies,
                ctxEditSummary,
                ctxProperties,
                ctxClone,
                ctxMoveTo
                });
            ctxColumns.Name = "ctxColumns";
            ctxColumns.Size = new global::System.Drawing.Size(211, 208);
            // 
            // ctxAdd
            // 
            ctxAdd.Image = global::BcfEditor.Views.Properties.Resources.Create_16x;
            ctxAdd.Name = "ctxAdd";
            ctxAdd.ShortcutKeys = global::System.Windows.Forms.Keys.Control | global::System.Windows.Forms.Keys.N;
            ctxAdd.Size = new global::System.Drawing.Size(210, 22);
            ctxAdd.Text = "Add Column";
            // 
            // ctxDelete
            // 
            ctxDelete.Name = "ctxDelete";
            ctxDelete.ShortcutKeys = global::System.Windows.Forms.Keys.Control | global::System.Windows.Forms.Keys.D;
            ctxDelete.Size = new global::System.Drawing.Size(210, 22);
            ctxDelete.Text = "Delete Column(s)";
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new global::System.Drawing.Size(207, 6);
            // 
            // ctxReferences
            // 
            ctxReferences.DropDownItems.AddRange(
                new global::System.Windows.Forms.ToolStripItem[] { ctxRelation, ctxParameter, ctxRedirect });
            ctxReferences.Name = "ctxReferences";
            ctxReferences.Size = new global::System.Drawing.Size(210, 22);
            ctxReferences.Text = "Used by";
            ctxReferences.DropDownOpening += ctxReferences_DropDownOpening;
            // 
            // ctxRelation
            // 
            ctxRelation.Image = global::BcfEditor.Views.Properties.Resources.RelationshipsHS;
            ctxRelation.Name = "ctxRelation";
            ctxRelation.Size = new global::System.Drawing.Size(193, 22);
            ctxRelation.Text = "Relation";
            // 
            // ctxParameter
            // 
            ctxParameter.Image = global::BcfEditor.Views.Properties.Resources.Parameter;
            ctxParameter.Name = "ctxParameter";
            ctxParameter.Size = new global::System.Drawing.Size(193, 22);
            ctxParameter.Text = "Parameter";
            // 
            // ctxRedirect
            // 
            ctxRedirect.Name = "ctxRedirect";
            ctxRedirect.Size = new global::System.Drawing.Size(193, 22);
            ctxRedirect.Text = "Redirect Parameters to";
            // 
            // ctxBrowseDependencies
            // 
            ctxBrowseDependencies.Image = global::BcfEditor.Views.Properties.Resources.Dependancy;
            ctxBrowseDependencies.Name = "ctxBrowseDependencies";
            ctxBrowseDependencies.Size = new global::System.Drawing.Size(210, 22);
            ctxBrowseDependencies.Text = "Browse Dependencies";
            // 
            // ctxEditSummary
            // 
            ctxEditSummary.Name = "ctxEditSummary";
            ctxEditSummary.Size = new global::System.Drawing.Size(210, 22);
            ctxEditSummary.Text = "Edit Summary";
            // 
            // ctxProperties
            // 
            ctxProperties.Image = global::BcfEditor.Views.Properties.Resources.Property_16x;
            ctxProperties.Name = "ctxProperties";
            ctxProperties.ShortcutKeys = global::System.Windows.Forms.Keys.F4;
            ctxProperties.Size = new global::System.Drawing.Size(210, 22);
            ctxProperties.Text = "Properties";
            // 
            // ctxClone
            // 
            ctxClone.Name = "ctxClone";
            ctxClone.Size = new global::System.Drawing.Size(210, 22);
            ctxClone.Text = "Clone Column(s)";
            // 
            // ctxMoveTo
            // 
            ctxMoveTo.DropDownItems.AddRange(
                new global::System.Windows.Forms.ToolStripItem[] { tempToolStripMenuItem });
            ctxMoveTo.Name = "ctxMoveTo";
            ctxMoveTo.Size = new global::System.Drawing.Size(210, 22);
            ctxMoveTo.Text = "Move Column(s) to Table";
            ctxMoveTo.DropDownOpening += ctxMoveTo_DropDownOpening;
            // 
            // tempToolStripMenuItem
            // 
            tempToolStripMenuItem.Name = "tempToolStripMenuItem";
            tempToolStripMenuItem.Size = new global::System.Drawing.Size(152, 22);
            tempToolStripMenuItem.Text = "temp";
            // 
            // toolStrip1
            // 
            toolStrip1.BackColor = global::System.Drawing.Color.White;
            toolStrip1.Items.AddRange(
                new global::System.Windows.Forms.ToolStripItem[] {
                tsbNewBehavior,
                toolStripSeparator1,
                tsbDeleteBehavior,
                toolStripSeparator2,
                tsbBrowseDependencies,
                toolStripSeparator3,
                tsbEditSummary,
                tsbAddVirtualColumnBs,
                tsbAddVirtualColumnCv,
                tsbAddVirtualColumnDv,
                tsbProperties,
                tsbShowOptionProperties
                });
            toolStrip1.LayoutStyle = global::System.Windows.Forms.ToolStripLayoutStyle.Flow;
            toolStrip1.Location = new global::System.Drawing.Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.RenderMode = global::System.Windows.Forms.ToolStripRenderMode.System;
            toolStrip1.Size = new global::System.Drawing.Size(1748, 23);
            toolStrip1.TabIndex = 13;
            toolStrip1.Text = "toolStrip1";
            // 
            // tsbNewBehavior
            // 
            tsbNewBehavior.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbNewBehavior.Image = global::BcfEditor.Views.Properties.Resources.Create_16x;
            tsbNewBehavior.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            tsbNewBehavior.Name = "tsbNewBehavior";
            tsbNewBehavior.Size = new global::System.Drawing.Size(23, 20);
            tsbNewBehavior.Text = "Add Column";
            tsbNewBehavior.ToolTipText = "Adds an entry to the COLUMNS table";
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new global::System.Drawing.Size(6, 23);
            // 
            // tsbDeleteBehavior
            // 
            tsbDeleteBehavior.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbDeleteBehavior.Image = global::BcfEditor.Views.Properties.Resources.Cancel_16x;
            tsbDeleteBehavior.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            tsbDeleteBehavior.Name = "tsbDeleteBehavior";
            tsbDeleteBehavior.Size = new global::System.Drawing.Size(23, 20);
            tsbDeleteBehavior.Text = "Delete Column";
            tsbDeleteBehavior.ToolTipText = "Deletes selected rows from COLUMNS table";
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new global::System.Drawing.Size(6, 23);
            // 
            // tsbBrowseDependencies
            // 
            tsbBrowseDependencies.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbBrowseDependencies.Image = global::BcfEditor.Views.Properties.Resources.Dependancy;
            tsbBrowseDependencies.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            tsbBrowseDependencies.Name = "tsbBrowseDependencies";
            tsbBrowseDependencies.Size = new global::System.Drawing.Size(23, 20);
            tsbBrowseDependencies.Text = "Browse Dependencies";
            tsbBrowseDependencies.ToolTipText = "Opens the Column Dependencies Browser Dialog";
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new global::System.Drawing.Size(6, 23);
            // 
            // tsbEditSummary
            // 
            tsbEditSummary.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbEditSummary.Image = global::BcfEditor.Views.Properties.Resources.comment_16xMD;
            tsbEditSummary.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            tsbEditSummary.Name = "tsbEditSummary";
            tsbEditSummary.Size = new global::System.Drawing.Size(23, 20);
            tsbEditSummary.Text = "Edit Summary";
            // 
            // tsbAddVirtualColumnBs
            // 
            tsbAddVirtualColumnBs.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            tsbAddVirtualColumnBs.Image = (global::System.Drawing.Image)resources.GetObject("tsbAddVirtualColumnBs.Image");
            tsbAddVirtualColumnBs.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            tsbAddVirtualColumnBs.Name = "tsbAddVirtualColumnBs";
            tsbAddVirtualColumnBs.Size = new global::System.Drawing.Size(49, 19);
            tsbAddVirtualColumnBs.Text = "V IN BS";
            // 
            // tsbAddVirtualColumnCv
            // 
            tsbAddVirtualColumnCv.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            tsbAddVirtualColumnCv.Image = (global::System.Drawing.Image)resources.GetObject("tsbAddVirtualColumnCv.Image");
            tsbAddVirtualColumnCv.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            tsbAddVirtualColumnCv.Name = "tsbAddVirtualColumnCv";
            tsbAddVirtualColumnCv.Size = new global::System.Drawing.Size(51, 19);
            tsbAddVirtualColumnCv.Text = "V IN CV";
            // 
            // tsbAddVirtualColumnDv
            // 
            tsbAddVirtualColumnDv.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            tsbAddVirtualColumnDv.Image = (global::System.Drawing.Image)resources.GetObject("tsbAddVirtualColumnDv.Image");
            tsbAddVirtualColumnDv.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            tsbAddVirtualColumnDv.Name = "tsbAddVirtualColumnDv";
            tsbAddVirtualColumnDv.Size = new global::System.Drawing.Size(51, 19);
            tsbAddVirtualColumnDv.Text = "V IN DV";
            // 
            // tsbProperties
            // 
            tsbProperties.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbProperties.Image = global::BcfEditor.Views.Properties.Resources.Property_16x;
            tsbProperties.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            tsbProperties.Name = "tsbProperties";
            tsbProperties.Size = new global::System.Drawing.Size(23, 20);
            tsbProperties.Text = "Properties";
            // 
            // tsbShowOptionProperties
            // 
            tsbShowOptionProperties.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbShowOptionProperties.Image = global::BcfEditor.Views.Properties.Resources.EditSettings;
            tsbShowOptionProperties.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            tsbShowOptionProperties.Name = "tsbShowOptionProperties";
            tsbShowOptionProperties.Size = new global::System.Drawing.Size(23, 20);
            tsbShowOptionProperties.Text = "Column Option Properties";
            // 
            // filterPanel1
            // 
            filterPanel1.BackColor = global::System.Drawing.Color.White;
            filterPanel1.Dock = global::System.Windows.Forms.DockStyle.Top;
            filterPanel1.Location = new global::System.Drawing.Point(0, 23);
            filterPanel1.Name = "filterPanel1";
            filterPanel1.Size = new global::System.Drawing.Size(1748, 54);
            filterPanel1.TabIndex = 15;
            // 
            // ColumnTableView
            // 
            AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(dataGridView1);
            Controls.Add(filterPanel1);
            Controls.Add(toolStrip1);
            ForeColor = global::System.Drawing.SystemColors.WindowText;
            Margin = new global::System.Windows.Forms.Padding(0);
            Name = "ColumnTableView";
            Size = new global::System.Drawing.Size(1748, 285);
            ((global::System.ComponentModel.ISupportInitialize)this.FaultBindingSource).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            ctxColumns.ResumeLayout(false);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private global::BcfEditor.Views.Controls.BcfDataGridView dataGridView1;
        private global::System.Windows.Forms.ContextMenuStrip ctxColumns;
        private global::System.Windows.Forms.ToolStripMenuItem ctxReferences;
        private global::System.Windows.Forms.ToolStripMenuItem ctxRelation;
        private global::System.Windows.Forms.ToolStripMenuItem ctxParameter;
        private global::System.Windows.Forms.ToolStrip toolStrip1;
        private global::System.Windows.Forms.ToolStripButton tsbNewBehavior;
        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private global::System.Windows.Forms.ToolStripButton tsbDeleteBehavior;
        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private global::System.Windows.Forms.ToolStripMenuItem ctxBrowseDependencies;
        private global::System.Windows.Forms.ToolStripButton tsbBrowseDependencies;
        private global::System.Windows.Forms.ToolStripMenuItem ctxAdd;
        private global::System.Windows.Forms.ToolStripMenuItem ctxDelete;
        private global::System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private global::System.Windows.Forms.ToolStripButton tsbEditSummary;
        private global::System.Windows.Forms.ToolStripMenuItem ctxEditSummary;
        private global::System.Windows.Forms.ToolStripButton tsbAddVirtualColumnDv;
        private global::System.Windows.Forms.ToolStripButton tsbAddVirtualColumnBs;
        private global::System.Windows.Forms.ToolStripButton tsbAddVirtualColumnCv;
        private global::System.Windows.Forms.ToolStripMenuItem ctxRedirect;
        private global::BcfEditor.Views.Controls.FilterPanel filterPanel1;
        private global::System.Windows.Forms.ToolStripMenuItem ctxProperties;
        private global::System.Windows.Forms.ToolStripButton tsbProperties;
        private global::System.Windows.Forms.ToolStripButton tsbShowOptionProperties;
        private global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn positionColumn;
        private global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn nameColumn;
        private global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn summaryColumn;
        private global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn propertyTypeNameColumn;
        private global::System.Windows.Forms.DataGridViewCheckBoxColumn allowNullColumn;
        private global::System.Windows.Forms.DataGridViewCheckBoxColumn isPrimaryKeyColumn;
        private global::System.Windows.Forms.DataGridViewCheckBoxColumn includeInUndoColumn;
        private global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn defaultValueCodeColumn;
        private global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn altFunctionColumn;
        private global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn asyncOptionColumn;
        private global::System.Windows.Forms.DataGridViewCheckBoxColumn addPocoColumn;
        private global::System.Windows.Forms.DataGridViewCheckBoxColumn addRowPropertyColumn;
        private global::System.Windows.Forms.DataGridViewCheckBoxColumn addRowViewPropertyColumn;
        private global::System.Windows.Forms.DataGridViewCheckBoxColumn manageViewPropertyColumn;
        private global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn ColumnPropertyName;
        private global::System.Windows.Forms.DataGridViewCheckBoxColumn isReadOnlyColumn;
        private global::System.Windows.Forms.DataGridViewCheckBoxColumn ColumnPropertyNameAuto;
        private global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn parameterReferenceCountColumn;
        private global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn SetterCsCodeColumn;
        private global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn ConverterCsCodeColumn;
        private global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn FormatterCsCodeColumn;
        private global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn TypeConstraintCsCodeColumn;
        private global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn EqualityComparerCsCodeColumn;
        private global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn DiscardCsCodeColumn;
        private global::BcfEditor.Views.Controls.AutoCompleteTextBoxColumn SequenceCsCodeColumn;
        private global::System.Windows.Forms.ToolStripMenuItem ctxClone;
        private global::System.Windows.Forms.ToolStripMenuItem ctxMoveTo;
        private global::System.Windows.Forms.ToolStripMenuItem tempToolStripMenuItem;
    }
}
