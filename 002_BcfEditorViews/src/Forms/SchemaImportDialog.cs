/*
 * A Windows Forms dialog that imports table, column and relation definitions from an XSD or XML
 * schema file into the project data set of the given view manager. Clicking the schema button
 * opens a file picker, and LoadXsd then reads the file's schema into a System.Data.DataSet. It
 * adds each table, column and relation that no existing row matches by case-insensitive name,
 * logging every addition. All additions run in one named transaction: on success the dialog closes
 * and a RichtextDialog shows the counts and the log, while an exception rolls back and reaches a
 * message box. Two grids bind to ImportViewManager's Entity and Prop members.
 */
namespace BcfEditor.Views.Forms
{
  using BcfEditor.Core.Models;
  using MelbeBex.BusinessModel;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Data;
  using System.Drawing;
  using System.IO;
  using System.Linq;
  using System.Reflection;
  using System.Text;
  using System.Windows.Forms;
  using System.Xml;

  public class SchemaImportDialog : SchemaImportDialogBase
  {
    /// <summary>
    /// Supplies the target ProjectDataSet and, through DataSetBindingSource.CurrentRow, the
    /// DataSetId written into every new table and relation row, so a current row is needed when
    /// importing.
    /// </summary>
    readonly BcfEditor.ViewModels.ProjectViewManager _viewManager;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button button1;
    private BcfEditor.Views.Controls.BcfDataGridView grdEntities;
    private BcfEditor.Views.Controls.CollapsibleSplitContainer collapsibleSplitContainer1;
    private BcfEditor.Views.Controls.BcfDataGridView grdProps;
    private System.Windows.Forms.OpenFileDialog openProjectFileDialog;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnImport;
    private System.Windows.Forms.Button button2;
    private System.Windows.Forms.DataGridViewCheckBoxColumn loadDataGridViewCheckBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn entityNameDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn FullName;
    private System.Windows.Forms.DataGridViewCheckBoxColumn loadDataGridViewCheckBoxColumn1;
    private System.Windows.Forms.DataGridViewCheckBoxColumn LoadAsRelation;
    private System.Windows.Forms.DataGridViewTextBoxColumn EntityName;
    private System.Windows.Forms.DataGridViewTextBoxColumn propNameDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn TypeName;

    public SchemaImportDialog(BcfEditor.ViewModels.ProjectViewManager viewManager)
    {
      _viewManager = viewManager;
      InitializeComponent();
      // Subscribed after InitializeComponent, so the EntityName column already exists when the
      // handler first runs.
      ImportViewManager.Navigated += ImportViewManager_Navigated;
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // Layout is suspended while UiUtil.ApplySettings changes the form, and resumed with
      // performLayout true so it is laid out once afterwards.
      SuspendLayout();
      UiUtil.ApplySettings(this);
      ResumeLayout(true);
    }

    void ImportViewManager_Navigated(object sender, EventArgs e)
    {
      // EntityName is visible only when the prop list has two or more sources; with zero or one,
      // Skip(1) leaves nothing and the column is hidden.
      EntityName.Visible = ImportViewManager.PropBindingSource.List.Sources.Skip(1).Any();
    }

    private void button1_Click(object sender, EventArgs e)
    {
    }

    string SelectProjectFile(string caption)
    {

      openProjectFileDialog.Title = caption;
      openProjectFileDialog.Filter = "csproj|*.csproj";

      if (openProjectFileDialog.ShowDialog(ParentForm) == DialogResult.OK)
      {
        return openProjectFileDialog.FileNames[0];
      }
      return null;
    }

    private void btnImport_Click(object sender, EventArgs e)
    {
    }

    private void button2_Click(object sender, EventArgs e)
    {
      // A null or empty path, as when the file dialog is cancelled, ends the handler before the
      // data set is touched.
      string file = SelectSchemaFile("XSD Schema");
      if (string.IsNullOrEmpty(file))
      {
        return;
      }
      try
      {
        LoadXsd(file, _viewManager.DataSet);
        // Runs only if LoadXsd returned without throwing: the grids move up to where the first
        // button was and both selection buttons are hidden.
        collapsibleSplitContainer1.Top = button1.Top;
        button1.Visible = false;
        button2.Visible = false;
      }
      catch (Exception ex)
      {
        // Shows the full exception text with the exception type name as caption; LoadXsd has
        // already called Rollback before rethrowing.
        MessageBox.Show(ex.ToString(), ex.GetType().Name);
      }
    }

    private void LoadXsd(string file, ProjectDataSet pds)
    {
      var ds = new DataSet();
      // With DtdProcessing.Prohibit the reader throws when the file contains a DTD, instead of
      // processing it.
      using (var reader = XmlReader.Create(file, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }))
      {
        ds.ReadXmlSchema(reader);
      }

      // sb gets one line per added item, and the three counters feed the summary shown after the
      // commit.
      var sb = new StringBuilder();
      int nTbl = 0;
      int nCol = 0;
      int nRel = 0;

      // All rows are added inside one transaction that commits only after the last relation. An
      // exception rolls it back before Commit, so nothing is committed and the import becomes a
      // single undo step.
      var xa = pds.BeginTransaction( pds.TransactionFactory.CreateTransactionBuilder("Schema Import"));
      try
      {

        foreach (DataTable tbl in ds.Tables.Cast<DataTable>())
        {
          // Names are matched case-insensitively under the current culture, so schema table
          // "Order" merges into an existing "order" row and only its missing columns are added.
          var pTable = pds.TableTable.FirstOrDefault(t => string.Equals(t.Name, tbl.TableName, StringComparison.CurrentCultureIgnoreCase));
          if (pTable == null)
          {
            var columns = new Dictionary<string, object> {
            {pds.TableTable.ColumnDataSetId.Name, _viewManager.DataSetBindingSource.CurrentRow.DataSetId},
            {pds.TableTable.ColumnTableId.Name, Guid.NewGuid() },
            {pds.TableTable.ColumnName.Name, tbl.TableName },
          };
            pTable = pds.TableTable.Load(columns, true);
            sb.AppendLine($"Table '{tbl.TableName}' added");
            nTbl++;
          }
          foreach (DataColumn col in tbl.Columns.Cast<DataColumn>())
          {
            // An existing column with a matching name is kept as it is; its type, null and key
            // settings are not updated.
            var pCol = pTable.ColumnRows.FirstOrDefault(c => string.Equals(c.Name, col.ColumnName, StringComparison.CurrentCultureIgnoreCase));
            if (pCol == null)
            {
              // The type name is the CLR short name, with "?" only for nullable value types: a
              // nullable Int32 column gives "Int32?", a nullable String gives "String". An empty
              // Expression is stored as null.
              var columns = new Dictionary<string, object> {
              {pds.ColumnTable.ColumnTableId.Name, pTable.TableId },
              {pds.ColumnTable.ColumnColumnId.Name, Guid.NewGuid() },
              {pds.ColumnTable.ColumnName.Name, col.ColumnName },
              {pds.ColumnTable.ColumnPropertyTypeName.Name, col.DataType.Name + (col.AllowDBNull && col.DataType.IsValueType? "?":"")},
              {pds.ColumnTable.ColumnAllowNull.Name, col.AllowDBNull },
              {pds.ColumnTable.ColumnIsPrimaryKey.Name, tbl.PrimaryKey.Contains(col) },
              {pds.ColumnTable.ColumnAltFunction.Name, string.IsNullOrEmpty(col.Expression) ? default( string ): col.Expression },

            };

              pds.ColumnTable.Load(columns, true);
              sb.AppendLine($"Table '{tbl.TableName}' Column '{col.ColumnName}' added");
              nCol++;
            }

          }
        }

        // Relations run after every table and column has been added, because their lookups below
        // use First, which throws when a name is missing.
        foreach (DataRelation rel in ds.Relations.Cast<DataRelation>() )
        {
          // A relation whose name already exists is skipped whole, including its key column rows.
          var pRelation = pds.RelationTable.FirstOrDefault(r => string.Equals(r.Name, rel.RelationName, StringComparison.CurrentCultureIgnoreCase));
          if (pRelation == null)
          {

            TableRow pParentTable = pds.TableTable.First(t => string.Equals(t.Name, rel.ParentTable.TableName, StringComparison.CurrentCultureIgnoreCase));
            TableRow pChildTable = pds.TableTable.First(t => string.Equals(t.Name, rel.ChildTable.TableName, StringComparison.CurrentCultureIgnoreCase));
            var parentCols = rel.ParentColumns.Select(c => pParentTable.ColumnRows.First(pCol => string.Equals(pCol.Name, c.ColumnName, StringComparison.CurrentCultureIgnoreCase))).ToArray();
            var childCols = rel.ChildColumns.Select(c => pChildTable.ColumnRows.First(pCol => string.Equals(pCol.Name, c.ColumnName, StringComparison.CurrentCultureIgnoreCase))).ToArray();

            var rule = BcfRelationRule.NoAction;
            if (rel.ChildKeyConstraint != null)
            {
              // The update rule is mapped by enum member name. If the name does not parse,
              // TryParse leaves rule at default(BcfRelationRule), NoAction. A relation without
              // a ChildKeyConstraint keeps NoAction.
              Enum.TryParse(rel.ChildKeyConstraint.UpdateRule.ToString(), true, out rule);
            }
            // Mapped the same way as the update rule, so a delete rule named SetNull becomes the
            // BcfRelationRule member of that name when one exists.
            BcfRelationRule deleteRule = BcfRelationRule.NoAction;
            if (rel.ChildKeyConstraint != null)
            {
              Enum.TryParse(rel.ChildKeyConstraint.DeleteRule.ToString(), true, out deleteRule);
            }

            var columns = new Dictionary<string, object> {
              {pds.RelationTable.ColumnDataSetId.Name, _viewManager.DataSetBindingSource.CurrentRow.DataSetId},
              {pds.RelationTable.ColumnRelationId.Name, Guid.NewGuid() },
              {pds.RelationTable.ColumnParentTableId.Name, pParentTable.TableId }, 
              {pds.RelationTable.ColumnChildTableId.Name, pChildTable.TableId }, 
              {pds.RelationTable.ColumnName.Name, rel.RelationName },
              {pds.RelationTable.ColumnUpdateRule.Name, rule },
              {pds.RelationTable.ColumnDeleteRule.Name, deleteRule },
            };
            pRelation = pds.RelationTable.Load(columns, true);
            // parentCols and childCols are paired by position; a DataRelation keeps both arrays
            // the same length, so index i links the i-th parent key column to the i-th child key
            // column.
            for (var i = 0; i < parentCols.Length; i++)
            {
              var pc = parentCols[i];
              var cc = childCols[i];
              var columns2 = new Dictionary<string, object> {
                {pds.RelationColumnTable.ColumnRelationColumnId.Name, Guid.NewGuid() },
                {pds.RelationColumnTable.ColumnRelationId.Name, pRelation.RelationId },
                {pds.RelationColumnTable.ColumnParentColumnId.Name, pc.ColumnId },
                {pds.RelationColumnTable.ColumnChildColumnId.Name, cc.ColumnId },
              };
              pds.RelationColumnTable.Load(columns2, true);
            }

            sb.AppendLine($"Relation '{rel.RelationName}' added (parent '{pParentTable.Name}'; child '{pChildTable.Name}'; {parentCols.Length} key column(s))");
            nRel++;
          }

        }
        // Commit is reached only after every table, column and relation has been loaded.
        xa.Commit();
      }
      catch
      {
        // Rolls back and rethrows, so button2_Click still shows the error and the summary below is
        // never built.
        xa.Rollback();
        throw;
      }
      // The dialog closes before the report opens; the report copies this dialog's Location and
      // Size and is shown modeless, owned by MainForm.Instance.
      this.Close();
      var sb2 = new StringBuilder();
      // Each count gets one line, such as "Tables Added: 2", followed by a blank line and then the
      // per-item log.
      sb2.AppendLine(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Tables Added: {0}", nTbl));
      sb2.AppendLine(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Columns Added: {0}", nCol));
      sb2.AppendLine(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Relations Added: {0}", nRel));
      sb2.AppendLine();
      sb2.AppendLine(sb.ToString());

      new RichtextDialog
      {
        Content = sb2.ToString(),
        Text = "Schema Import",
        StartPosition = FormStartPosition.Manual,
        Location = Location,
        Size = Size
      }.Show(MainForm.Instance);
    }

    /// <summary>
    /// Sets Title and Filter on the shared dialog each call, replacing the filter set in
    /// InitializeComponent, and returns the first selected path, or null unless the result is OK.
    /// </summary>
    string SelectSchemaFile(string caption)
    {
      openProjectFileDialog.Title = caption;
      openProjectFileDialog.Filter = "XSD|*.xsd|XML|*.xml";

      if (openProjectFileDialog.ShowDialog(ParentForm) == DialogResult.OK)
      {
        return openProjectFileDialog.FileNames[0];
      }
      return null;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Both grids bind to ImportViewManager, grdEntities through DataMember "Entity" and grdProps
    /// through "Prop". LoadAsRelation is read-only and shows null as unchecked. btnImport starts
    /// disabled and closes with DialogResult.OK, btnCancel with Cancel.
    /// </summary>
    private void InitializeComponent()
    {
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
      this.button1 = new System.Windows.Forms.Button();
      this.grdEntities = new BcfEditor.Views.Controls.BcfDataGridView();
      this.loadDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.entityNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.FullName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.collapsibleSplitContainer1 = new BcfEditor.Views.Controls.CollapsibleSplitContainer();
      this.grdProps = new BcfEditor.Views.Controls.BcfDataGridView();
      this.loadDataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.LoadAsRelation = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.EntityName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.propNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.TypeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.openProjectFileDialog = new System.Windows.Forms.OpenFileDialog();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnImport = new System.Windows.Forms.Button();
      this.button2 = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.grdEntities)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.collapsibleSplitContainer1)).BeginInit();
      this.collapsibleSplitContainer1.Panel1.SuspendLayout();
      this.collapsibleSplitContainer1.Panel2.SuspendLayout();
      this.collapsibleSplitContainer1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grdProps)).BeginInit();
      this.SuspendLayout();
      // 
      // button1
      // 
      this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right));
      this.button1.Location = new System.Drawing.Point(15, 4);
      this.button1.Name = "button1";
      this.button1.Size = new System.Drawing.Size(800, 42);
      this.button1.TabIndex = 1;
      this.button1.Text = "Select a c# project file (*.csproj) or .net library (*.dll) containing model clas" +
    "ses.";
      this.button1.UseVisualStyleBackColor = true;
      this.button1.Click += new System.EventHandler(this.button1_Click);
      // 
      // grdEntities
      // 
      this.grdEntities.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.grdEntities.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.grdEntities.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.loadDataGridViewCheckBoxColumn,
            this.entityNameDataGridViewTextBoxColumn,
            this.FullName});
      this.grdEntities.DataMember = "Entity";
      this.grdEntities.DataSource = this.ImportViewManager;
      this.grdEntities.Location = new System.Drawing.Point(0, 0);
      this.grdEntities.Name = "grdEntities";
      this.grdEntities.RowHeadersWidth = 23;
      this.grdEntities.Size = new System.Drawing.Size(381, 296);
      this.grdEntities.TabIndex = 2;
      // 
      // loadDataGridViewCheckBoxColumn
      // 
      this.loadDataGridViewCheckBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
      this.loadDataGridViewCheckBoxColumn.DataPropertyName = "Load";
      this.loadDataGridViewCheckBoxColumn.Frozen = true;
      this.loadDataGridViewCheckBoxColumn.HeaderText = "Load";
      this.loadDataGridViewCheckBoxColumn.Name = "loadDataGridViewCheckBoxColumn";
      this.loadDataGridViewCheckBoxColumn.Width = 37;
      // 
      // entityNameDataGridViewTextBoxColumn
      // 
      this.entityNameDataGridViewTextBoxColumn.DataPropertyName = "EntityNameAs";
      this.entityNameDataGridViewTextBoxColumn.HeaderText = "EntityName";
      this.entityNameDataGridViewTextBoxColumn.Name = "entityNameDataGridViewTextBoxColumn";
      this.entityNameDataGridViewTextBoxColumn.Width = 200;
      // 
      // FullName
      // 
      this.FullName.DataPropertyName = "FullName";
      dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.FullName.DefaultCellStyle = dataGridViewCellStyle1;
      this.FullName.HeaderText = "FullName";
      this.FullName.Name = "FullName";
      this.FullName.Width = 300;
      // 
      // collapsibleSplitContainer1
      // 
      this.collapsibleSplitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.collapsibleSplitContainer1.BackColor = System.Drawing.SystemColors.Control;
      this.collapsibleSplitContainer1.Cursor = System.Windows.Forms.Cursors.Default;
      this.collapsibleSplitContainer1.Location = new System.Drawing.Point(15, 100);
      this.collapsibleSplitContainer1.Name = "collapsibleSplitContainer1";
      // 
      // collapsibleSplitContainer1.Panel1
      // 
      this.collapsibleSplitContainer1.Panel1.Controls.Add(this.grdEntities);
      // 
      // collapsibleSplitContainer1.Panel2
      // 
      this.collapsibleSplitContainer1.Panel2.Controls.Add(this.grdProps);
      this.collapsibleSplitContainer1.Size = new System.Drawing.Size(800, 296);
      this.collapsibleSplitContainer1.SplitterDistance = 381;
      this.collapsibleSplitContainer1.SplitterWidth = 16;
      this.collapsibleSplitContainer1.TabIndex = 3;
      this.collapsibleSplitContainer1.TabStop = false;
      // 
      // grdProps
      // 
      this.grdProps.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.grdProps.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.loadDataGridViewCheckBoxColumn1,
            this.LoadAsRelation,
            this.EntityName,
            this.propNameDataGridViewTextBoxColumn,
            this.TypeName});
      this.grdProps.DataMember = "Prop";
      this.grdProps.DataSource = this.ImportViewManager;
      this.grdProps.Dock = System.Windows.Forms.DockStyle.Fill;
      this.grdProps.Location = new System.Drawing.Point(0, 0);
      this.grdProps.Name = "grdProps";
      this.grdProps.RowHeadersWidth = 23;
      this.grdProps.Size = new System.Drawing.Size(403, 296);
      this.grdProps.TabIndex = 3;
      // 
      // loadDataGridViewCheckBoxColumn1
      // 
      this.loadDataGridViewCheckBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
      this.loadDataGridViewCheckBoxColumn1.DataPropertyName = "Load";
      this.loadDataGridViewCheckBoxColumn1.Frozen = true;
      this.loadDataGridViewCheckBoxColumn1.HeaderText = "Load";
      this.loadDataGridViewCheckBoxColumn1.Name = "loadDataGridViewCheckBoxColumn1";
      this.loadDataGridViewCheckBoxColumn1.Width = 37;
      // 
      // LoadAsRelation
      // 
      this.LoadAsRelation.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
      this.LoadAsRelation.DataPropertyName = "LoadAsRelation";
      dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      dataGridViewCellStyle4.NullValue = false;
      this.LoadAsRelation.DefaultCellStyle = dataGridViewCellStyle4;
      this.LoadAsRelation.HeaderText = "Relation";
      this.LoadAsRelation.Name = "LoadAsRelation";
      this.LoadAsRelation.ReadOnly = true;
      this.LoadAsRelation.Width = 52;
      // 
      // EntityName
      // 
      this.EntityName.DataPropertyName = "EntityName";
      this.EntityName.HeaderText = "EntityName";
      this.EntityName.Name = "EntityName";
      this.EntityName.Width = 200;
      // 
      // propNameDataGridViewTextBoxColumn
      // 
      this.propNameDataGridViewTextBoxColumn.DataPropertyName = "PropNameAs";
      this.propNameDataGridViewTextBoxColumn.HeaderText = "PropName";
      this.propNameDataGridViewTextBoxColumn.Name = "propNameDataGridViewTextBoxColumn";
      this.propNameDataGridViewTextBoxColumn.Width = 200;
      // 
      // TypeName
      // 
      this.TypeName.DataPropertyName = "TypeName";
      dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.TypeName.DefaultCellStyle = dataGridViewCellStyle5;
      this.TypeName.HeaderText = "TypeName";
      this.TypeName.Name = "TypeName";
      this.TypeName.Width = 300;
      // 
      // openProjectFileDialog
      // 
      this.openProjectFileDialog.Filter = "c#-project(*.csproj)|*.csproj|Assembly(*.dll)|*.dll";
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(706, 402);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(109, 40);
      this.btnCancel.TabIndex = 4;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // btnImport
      // 
      this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnImport.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnImport.Enabled = false;
      this.btnImport.Location = new System.Drawing.Point(556, 402);
      this.btnImport.Name = "btnImport";
      this.btnImport.Size = new System.Drawing.Size(109, 40);
      this.btnImport.TabIndex = 5;
      this.btnImport.Text = "Import";
      this.btnImport.UseVisualStyleBackColor = true;
      this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
      // 
      // button2
      // 
      this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right));
      this.button2.Location = new System.Drawing.Point(15, 52);
      this.button2.Name = "button2";
      this.button2.Size = new System.Drawing.Size(800, 42);
      this.button2.TabIndex = 6;
      this.button2.Text = "Select a dataset schema file (*.xsd) containing model.";
      this.button2.UseVisualStyleBackColor = true;
      this.button2.Click += new System.EventHandler(this.button2_Click);
      // 
      // SchemaImportDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(830, 454);
      this.Controls.Add(this.button2);
      this.Controls.Add(this.btnImport);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.collapsibleSplitContainer1);
      this.Controls.Add(this.button1);
      this.MinimumSize = new System.Drawing.Size(528, 393);
      this.Name = "SchemaImportDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Schema Import";
      ((System.ComponentModel.ISupportInitialize)(this.grdEntities)).EndInit();
      this.collapsibleSplitContainer1.Panel1.ResumeLayout(false);
      this.collapsibleSplitContainer1.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.collapsibleSplitContainer1)).EndInit();
      this.collapsibleSplitContainer1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.grdProps)).EndInit();
      this.ResumeLayout(false);

    }
  }
}
