/*
 * Manages the editor table of tuple parameter rows. It binds typed column handles by name, merges
 * ITupleParameterPoco records into rows keyed by TupleParameterId, lists rows in a nested position
 * order, and clones rows together with their parameter rows. Load either updates the row stored
 * under the record's key or passes the record to AddNewRow. AddNewRow fills column defaults,
 * copies the record over them, and only then attaches the row. InitializeSchemaProperties has to
 * run before AddNewRow, because the handles AddNewRow indexes by are null until then.
 */
using BcfEditor.Core.Pocos;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;
using MelbeBex.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BcfEditor.Core.Models {
  public class TupleParameterTable : EditorTableBase<TupleParameterRow, ProjectTableOptions> {
    #region properties
    /// <summary>
    /// Re-types the base DataSet. The cast throws InvalidCastException if this table sits in any
    /// other kind of data set.
    /// </summary>
    public ProjectDataSet DataSet => (ProjectDataSet)base.DataSet;
    public BcfColumn<Guid, ProjectColumnOptions> ColumnTupleParameterId { get; private set; }
    public BcfColumn<Guid, ProjectColumnOptions> ColumnColumnId { get; private set; }
    public BcfColumn<string, ProjectColumnOptions> ColumnName { get; private set; }
    public BcfColumn<int, ProjectColumnOptions> ColumnIntSequence { get; private set; }
    public BcfColumn<int, ProjectColumnOptions> ColumnPosition { get; private set; }
    public BcfColumn<string, ProjectColumnOptions> ColumnAccessPathString { get; private set; }
    public BcfColumn<string, ProjectColumnOptions> ColumnAccessPathStringMan { get; private set; }
    public BcfColumn<BcfType, ProjectColumnOptions> ColumnTupleType { get; private set; }
    public BcfColumn<BcfType, ProjectColumnOptions> ColumnParameterType { get; private set; }
    public BcfColumn<int, ProjectColumnOptions> ColumnTablePosition { get; private set; }
    public BcfColumn<string, ProjectColumnOptions> ColumnTableName { get; private set; }
    public BcfColumn<int, ProjectColumnOptions> ColumnColumnPosition { get; private set; }
    public BcfColumn<string, ProjectColumnOptions> ColumnColumnName { get; private set; }
    #endregion

    #region initialization
    /// <summary>
    /// Each handle is fetched by column name and cast to its generic column type. A column built
    /// with a different value type fails here with InvalidCastException rather than later.
    /// </summary>
    internal void InitializeSchemaProperties() {
      ColumnTupleParameterId = (BcfColumn<Guid, ProjectColumnOptions>)Columns["TupleParameterId"];
      ColumnColumnId = (BcfColumn<Guid, ProjectColumnOptions>)Columns["ColumnId"];
      ColumnName = (BcfColumn<string, ProjectColumnOptions>)Columns["Name"];
      ColumnIntSequence = (BcfColumn<int, ProjectColumnOptions>)Columns["IntSequence"];
      ColumnPosition = (BcfColumn<int, ProjectColumnOptions>)Columns["Position"];
      ColumnAccessPathString = (BcfColumn<string, ProjectColumnOptions>)Columns["AccessPathString"];
      ColumnAccessPathStringMan = (BcfColumn<string, ProjectColumnOptions>)Columns["AccessPathStringMan"];
      ColumnTupleType = (BcfColumn<BcfType, ProjectColumnOptions>)Columns["TupleType"];
      ColumnParameterType = (BcfColumn<BcfType, ProjectColumnOptions>)Columns["ParameterType"];
      ColumnTablePosition = (BcfColumn<int, ProjectColumnOptions>)Columns["TablePosition"];
      ColumnTableName = (BcfColumn<string, ProjectColumnOptions>)Columns["TableName"];
      ColumnColumnPosition = (BcfColumn<int, ProjectColumnOptions>)Columns["ColumnPosition"];
      ColumnColumnName = (BcfColumn<string, ProjectColumnOptions>)Columns["ColumnName"];
    }

    protected internal TupleParameterTable(BcfTableBuilder builder) : base(builder) {
    }

    protected override TupleParameterRow CreateRow(BcfRowBuilder builder) {
      return new TupleParameterRow(builder);
    }
    #endregion

    public TupleParameterRow FindByPrimaryKey(Guid tupleParameterId) {
      return (TupleParameterRow)PrimaryKey.Find(tupleParameterId);
    }

    #region Load and UpdateRow
    /// <summary>
    /// Acts as an upsert keyed on TupleParameterId, relying on FindByPrimaryKey returning null for
    /// an unknown key. Loading the same record twice updates one row in place and never adds a
    /// second.
    /// </summary>
    internal TupleParameterRow Load(ITupleParameterPoco source) {
      if (source == null) { throw new ArgumentNullException(nameof(source)); }
      var prev = FindByPrimaryKey(source.TupleParameterId);
      if (prev == null) { return AddNewRow(source); }
      prev.UpdateRow(source);
      return prev;
    }

    internal TupleParameterRow AddNewRow(ITupleParameterPoco source) {
      if (source == null) { throw new ArgumentNullException(nameof(source)); }
      var result = CreateNewRow(false);
      // Nine columns get sequence or default values. The four left out (TupleParameterId,
      // ColumnId, Name and AccessPathStringMan) are exactly the members that TupleParameterPoco
      // carries.
      result.Cells[ColumnIntSequence].SetNextFromSequenceOrDefaultValue();
      result.Cells[ColumnPosition].SetNextFromSequenceOrDefaultValue();
      result.Cells[ColumnAccessPathString].SetNextFromSequenceOrDefaultValue();
      result.Cells[ColumnTupleType].SetNextFromSequenceOrDefaultValue();
      result.Cells[ColumnParameterType].SetNextFromSequenceOrDefaultValue();
      result.Cells[ColumnTablePosition].SetNextFromSequenceOrDefaultValue();
      result.Cells[ColumnTableName].SetNextFromSequenceOrDefaultValue();
      result.Cells[ColumnColumnPosition].SetNextFromSequenceOrDefaultValue();
      result.Cells[ColumnColumnName].SetNextFromSequenceOrDefaultValue();
      // Runs after the defaults, so anything it sets takes the place of them.
      result.UpdateRow(source);
      // Attaching comes last, so the row joins the table only once its cells are filled.
      result.AddToTable();
      return result;
    }
    #endregion

    /// <summary>
    /// Sorts on three keys: the owning table's position, then the owning column's position, then
    /// the row's own position. For example, (table 1, column 5, row 9) comes before (table 2,
    /// column 0, row 0) because the first key already differs.
    /// </summary>
    public override IEnumerable<TupleParameterRow> GetRowsOrdered() {
      return this.OrderBy(r => r.ColumnRow.TableRow.Position)
        .ThenBy(r => r.ColumnRow.Position)
        .ThenBy(r => r.Position);
    }

    /// <summary>
    /// Flattens each input row with its clonable child rows, plus each of its ParameterRows with
    /// theirs, into one list. Parameter rows are therefore cloned in the same call as their tuple
    /// row.
    /// </summary>
    public IEnumerable<TupleParameterRow> CloneRows(IEnumerable<TupleParameterRow> rows) {
      return Util.CloneRows<TupleParameterRow>(
        new List<BcfRow>(rows.SelectMany(t =>
          System.Linq.Enumerable.Concat(
            t.WithClonableChildRows(),
            t.ParameterRows.SelectMany(p =>
              p.WithClonableChildRows())))),
        DataSet,
        e => {
          // Replaces the clone's Name value with Util.GenerateNewName, given the tuple parameter
          // rows under the source row's column row and the source row's name.
          e.Value["Name"] = Util.GenerateNewName(e.Key.ColumnRow.TupleParameterRows, e.Key.Name, "Name");
        });
    }
  }
}
