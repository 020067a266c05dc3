/*
 * Manages rule rows: it loads them from validator objects, clones them with their child rows, and
 * moves them between tables. Typed column properties are bound once by InitializeSchemaProperties,
 * which must run before AddNewRow or MoveRowsToTable use them. Load looks a row up by ValidatorId
 * and either updates it or creates it. CloneRows copies the rows into a temporary data set, gives
 * the copies new keys, sequences and names, and then loads them into the main data set.
 * MoveRowsToTable reassigns rules to another table and recomputes the current transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Immutable;
using MelbeBex.BusinessModel;
using BcfEditor.Core.Pocos;
using BcfEditor.Core.Types;

namespace BcfEditor.Core.Models {

	public class RuleTable : EditorTableBase<RuleRow, ProjectTableOptions> {

		/// <summary>
		/// Rows are grouped by the position of their owning table, then by their own position
		/// within it.
		/// </summary>
		public override IEnumerable<RuleRow> GetRowsOrdered() => this.AsQueryable().OrderBy(r => r.TableRow.Position).ThenBy(r => r.Position);

		#region Cloning

		public IEnumerable<RuleRow> CloneRows(IEnumerable<RuleRow> rows) {

			// Each rule is flattened together with its clonable child rows, so the copies keep
			// their parent-child links.
			var rows2 = new List<BcfRow>(rows.SelectMany(r => r.WithClonableChildRows()));
			var temp = DataSet.CreateTempDataSet(c => !c.HasFunction);
			// Constraints stay off: the copies' parent rows (their tables) are not in the temp set.
			temp.BeginTransaction(null, false);
			// The dictionary maps each source row (key) to its copy in the temporary set (value).
			var dict = temp.Load(rows2);

			foreach(var row in dict.Values) {
				// Each copy gets fresh primary-key values, but child-key columns are skipped so
				// they keep pointing at the copied parent.
				foreach(var c in row.Table.PrimaryKey.Columns) {
					if (!c.IsChildKeyColumn) {
						row.GetCell(c).SetNextFromSequenceOrDefaultValue();
					}
				}
			}

			// Copies get new IntSequence values in the order of their copied values, so relative
			// order survives: copies holding 3 and 7 receive the next two numbers in that same
			// order.
			foreach (var row in dict.Values.Where(r => r.Table.Columns.Contains("IntSequence")).OrderBy(r => (int)r["IntSequence"])) {
				if (row.Table.Columns.TryGetColumn("IntSequence", out var column)) {
					row.Cells[column].SetNextFromSequenceOrDefaultValue();
				}
			}

			// A copied rule's Key is made unique among the rules of the source rule's table; a
			// null or empty key is left unchanged.
			foreach (var kv in dict.Where(e => e.Key is RuleRow)) {
				var key = (kv.Key["Key"])?.ToString() ?? string.Empty;
				if (key.Length > 0) {
					kv.Value["Key"] = Util.GenerateNewName(((RuleRow)kv.Key).TableRow.RuleRows, key, "Key");
				}
			}

			// Column name indexes are built on every table only when more than 100 parameter rows
			// are copied; the drop after loading runs in every case.
			if (dict.Keys.OfType<IParameterRow>().Count() > 100) {
				foreach (var table in DataSet.TableTable) {
					table.CreateColumnNameIndex();
				}
			}

			// The rows returned are the ones loaded into the main data set, not the temporary
			// copies.
			var dict2 = DataSet.Load(dict.Values);

			foreach (var table in DataSet.TableTable) {
				table.DropColumnNameIndex();
			}

			return dict2.Values.OfType<RuleRow>();
		}

		#endregion

		#region MoveRowsToTables

		public void MoveRowsToTable(IEnumerable<RuleRow> ruleRows, TableRow targetTable) {
			var dic = new Dictionary<RuleParameterRow, string>();

			// Rules are handled in Position order, so the IntSequence values they get in the
			// target follow their old order.
			foreach (var row in ruleRows.OrderBy(c => c.Position)) {
				foreach (var c in row.RuleParameterRows) {
					// Add throws if a parameter row appears twice, which happens if the same rule
					// is passed twice.
					dic.Add(c, c.AccessPathString);
				}

				row.TableRow = targetTable;
				row.Cells[ColumnIntSequence].SetNextFromSequenceOrDefaultValue();
			}

			targetTable.CreateColumnNameIndex();

			// Access paths are cleared while the transaction computes, then restored to the text
			// saved before the move.
			foreach (var c in dic) {
				c.Key.AccessPathString = null;
			}

			DataSet.CurrentTransaction.Compute(false);

			foreach (var c in dic) {
				c.Key.AccessPathString = c.Value;
			}

			targetTable.DropColumnNameIndex();
		}

		#endregion

		#region Schema

		/// <summary>
		/// The cast throws if the underlying data set is not a ProjectDataSet.
		/// </summary>
		public new ProjectDataSet DataSet => (ProjectDataSet)base.DataSet;

		/// <summary>
		/// All column properties stay null until InitializeSchemaProperties runs.
		/// </summary>
		public BcfColumn<Guid, ProjectColumnOptions> ColumnValidatorId { get; private set; }
		public BcfColumn<Guid, ProjectColumnOptions> ColumnTableId { get; private set; }
		public BcfColumn<int, ProjectColumnOptions> ColumnIntSequence { get; private set; }
		public BcfColumn<int, ProjectColumnOptions> ColumnPosition { get; private set; }
		public BcfColumn<List<int>, ProjectColumnOptions> ColumnSortedParameterSequences { get; private set; }
		public BcfColumn<HashSet<string>, ProjectColumnOptions> ColumnNonUniqueParameterNames { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnSummary { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnTaggedColumnNames { get; private set; }
		public BcfColumn<int, ProjectColumnOptions> ColumnTablePosition { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnTableName { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnAltFunction { get; private set; }
		public BcfColumn<BcfExpression, ProjectColumnOptions> ColumnAltFunctionCompiled { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnSignatureCode { get; private set; }
		public BcfColumn<BcfAsyncOption, ProjectColumnOptions> ColumnAsyncOption { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnKey { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnRulePropertyName { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnRulePropertyNameMan { get; private set; }
		public BcfColumn<bool, ProjectColumnOptions> ColumnRulePropertyNameAuto { get; private set; }

		internal void InitializeSchemaProperties() {
			// Each cast throws InvalidCastException if the column's value type differs from the
			// declared one.
			ColumnValidatorId = (BcfColumn<Guid, ProjectColumnOptions>)Columns["ValidatorId"]; 
			ColumnTableId = (BcfColumn<Guid, ProjectColumnOptions>)Columns["TableId"]; 
			ColumnIntSequence = (BcfColumn<int, ProjectColumnOptions>)Columns["IntSequence"]; 
			ColumnPosition = (BcfColumn<int, ProjectColumnOptions>)Columns["Position"]; 
			ColumnSortedParameterSequences = (BcfColumn<List<int>, ProjectColumnOptions>)Columns["SortedParameterSequences"];
			ColumnNonUniqueParameterNames = (BcfColumn<HashSet<string>, ProjectColumnOptions>)Columns["NonUniqueParameterNames"];
			ColumnSummary = (BcfColumn<string, ProjectColumnOptions>)Columns["Summary"];
			ColumnTaggedColumnNames = (BcfColumn<string, ProjectColumnOptions>)Columns["TaggedColumnNames"]; 
			ColumnTablePosition = (BcfColumn<int, ProjectColumnOptions>)Columns["TablePosition"]; 
			ColumnTableName = (BcfColumn<string, ProjectColumnOptions>)Columns["TableName"];
			ColumnAltFunction = (BcfColumn<string, ProjectColumnOptions>)Columns["AltFunction"];
			ColumnAltFunctionCompiled = (BcfColumn<BcfExpression, ProjectColumnOptions>)Columns["AltFunctionCompiled"];
			ColumnSignatureCode = (BcfColumn<string, ProjectColumnOptions>)Columns["SignatureCode"];
			ColumnAsyncOption = (BcfColumn<BcfAsyncOption, ProjectColumnOptions>)Columns["AsyncOption"];
			ColumnKey = (BcfColumn<string, ProjectColumnOptions>)Columns["Key"]; 
			ColumnRulePropertyName = (BcfColumn<string, ProjectColumnOptions>)Columns["RulePropertyName"]; 
			ColumnRulePropertyNameMan = (BcfColumn<string, ProjectColumnOptions>)Columns["RulePropertyNameMan"]; 
			ColumnRulePropertyNameAuto = (BcfColumn<bool, ProjectColumnOptions>)Columns["RulePropertyNameAuto"];
		}

		protected internal RuleTable(BcfTableBuilder builder) : base(builder) { }
	
		protected override RuleRow CreateRow(BcfRowBuilder builder) => new RuleRow(builder);

		/// <summary>
		/// Load treats a null result as "no row with this id".
		/// </summary>
		public RuleRow FindByPrimaryKey(Guid validatorId) => (RuleRow)PrimaryKey.Find(validatorId);

		/// <summary>
		/// Inserts or updates by ValidatorId, so loading the same source twice yields one row.
		/// </summary>
		public RuleRow Load(IValidatorPoco source) {
			if (source == null) {
				throw new ArgumentNullException(nameof(source));
			}
			var row = FindByPrimaryKey(source.ValidatorId);
			if (row == null) {
				return AddNewRow(source);
			}
			row.UpdateRow(source);
			return row;
		}

		public RuleRow AddNewRow(IValidatorPoco source) {
			if (source == null) {
				throw new ArgumentNullException(nameof(source));
			}
			// The listed cells get their sequence or default values first, then UpdateRow applies
			// the source, and only after that is the row added to the table.
			var row = CreateNewRow(false);
			row.Cells[ColumnIntSequence].SetNextFromSequenceOrDefaultValue();
			row.Cells[ColumnPosition].SetNextFromSequenceOrDefaultValue();
			row.Cells[ColumnSortedParameterSequences].SetNextFromSequenceOrDefaultValue();
			row.Cells[ColumnNonUniqueParameterNames].SetNextFromSequenceOrDefaultValue();
			row.Cells[ColumnTaggedColumnNames].SetNextFromSequenceOrDefaultValue();
			row.Cells[ColumnTablePosition].SetNextFromSequenceOrDefaultValue();
			row.Cells[ColumnTableName].SetNextFromSequenceOrDefaultValue();
			row.Cells[ColumnAltFunctionCompiled].SetNextFromSequenceOrDefaultValue();
			row.Cells[ColumnSignatureCode].SetNextFromSequenceOrDefaultValue();
			row.Cells[ColumnRulePropertyName].SetNextFromSequenceOrDefaultValue();
			row.Cells[ColumnRulePropertyNameAuto].SetNextFromSequenceOrDefaultValue();
			row.UpdateRow(source);
			row.AddToTable();
			return row;
		}

		#endregion
	}
}
