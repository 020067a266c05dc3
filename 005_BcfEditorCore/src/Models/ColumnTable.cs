/*
 * Keeps the column rows of a project data set, gives typed handles to each schema column, and runs
 * bulk operations on those rows. InitializeSchemaProperties fills the handles by column name, and
 * it must run before any member that reads them. Load and AddNewRow turn an IColumnPoco into a
 * row. Load updates the row found by primary key, and if there is none it creates a new row from
 * sequence and default values and then copies the poco's values over them. CloneRows copies rows
 * and their clonable dependents through a temporary data set, renumbers keys, sequences and names,
 * then loads the copies into the live data set. MoveRowsToTable reassigns rows to another table
 * and keeps their parameters' access paths. Both bracket their bulk work with
 * CreateColumnNameIndex and DropColumnNameIndex on table rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using BcfEditor.Core.Pocos;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;
using JetBrains.Annotations;

using InnerBcfDataSet = MelbeBex.BusinessModel.BcfDataSet;
using InnerBcfRow = MelbeBex.BusinessModel.BcfRow;
using InnerBcfTable = MelbeBex.BusinessModel.BcfTable;
using InnerBcfColumn = MelbeBex.BusinessModel.BcfColumn;
using InnerBcfTableBuilder = MelbeBex.BusinessModel.BcfTableBuilder;
using InnerBcfRowBuilder = MelbeBex.BusinessModel.BcfRowBuilder;
namespace BcfEditor.Core.Models
{

		/// <summary>
		/// Typed table of ColumnRow with ProjectTableOptions; the base class builds rows through
		/// CreateRow below, and DataSet narrows the owning data set to ProjectDataSet.
		/// </summary>
		public class ColumnTable : EditorTableBase<ColumnRow, ProjectTableOptions>
	{

		/// <summary>行を<c>TableRow.Position</c>順、<c>Position</c>順に並べて返す。</summary>
		public override IEnumerable<ColumnRow> GetRowsOrdered()
		{
			// Sorts first by the owning table's Position, then by the column's own Position. For
			// example, a column at Position 5 in a table at Position 0 comes before a column at
			// Position 0 in a table at Position 1.
			return this.AsQueryable().OrderBy(r => r.TableRow.Position).ThenBy(r => r.Position);
		}

		/// <summary>全ての参照を付け替える</summary>
		public void RedirectReferences(ColumnRow from, ColumnRow to)
		{
			// The collection is copied to an array first, so reassigning SourceColumnRow, which
			// can change from's child collection, does not disturb the enumeration; the from row
			// itself is left in place.
			foreach (var row in from.ParameterSourceRows.ToArray()) {
				row.SourceColumnRow = to;
			}

			// Same redirection for the rows that use from as a rule parameter source. Both roles
			// must be handled, or some references would still point at from.
			foreach (var row in from.RuleParameterSourceRows.ToArray()) {
				row.SourceColumnRow = to;
			}
		}

		/// <summary>
		/// 複数の行が持つ親を含む依存先を複製して
		/// 複製された複数の行を取得する
		/// </summary>
		public IEnumerable<ColumnRow> CloneRows(IEnumerable<ColumnRow> rows)
		{
			// The list holds each input row together with whatever WithClonableChildRows yields
			// for it, so the copy includes its clonable dependents as well as the row itself.
			var originRows = new List<BcfRow>(rows.SelectMany(r => r.WithClonableChildRows()));

			//originRowsから一時的なデータセットに読み込んで
			//一時的なデータセット中のクローン行一覧を取得する
			var tmpDataSet = DataSet.CreateTempDataSet(
													c => !c.HasFunction);
			// The temporary data set is built from DataSet with a column filter that leaves out
			// columns whose HasFunction is true. A transaction is opened on it before Load, so
			// loading and renumbering happen inside that transaction.
			tmpDataSet.BeginTransaction(null, false);
			// The result pairs each original row (Key) with its copy in the temporary set (Value);
			// later steps rely on Key to reach the original's name and table.
			var clonePairs = tmpDataSet.Load(originRows);
			foreach (var tmpClone in clonePairs.Values) {
				//子キー以外の主キーを採番し直す
				foreach (var primaryKeyColumn in tmpClone.Table.PrimaryKey.Columns) {
					// Child key columns keep their copied value, which ties a child copy to the
					// key it carried. Every other primary key column is given a new value below.
					if (primaryKeyColumn.IsChildKeyColumn) {
						continue;
					}
					// A fresh key from the column's sequence or default value, so the copy no
					// longer carries the original's key when it is loaded into the live data set.
					tmpClone.GetCell(primaryKeyColumn).SetNextFromSequenceOrDefaultValue();
				}
			}

			//IntSequenceとName列には大丈夫なシリアル値を設定する
			foreach (var row in clonePairs.Values.Where(
										r => r.Table.Columns.Contains("IntSequence"))
										.OrderBy(r => (int)r["IntSequence"])) {
				// Copies are handled in ascending order of their original IntSequence. If the
				// originals are 7, 3 and 9, they are renumbered in the order 3, 7, 9, so new
				// numbers taken from a rising sequence keep their relative order. TryGetColumn
				// fetches the column object that the Contains filter already confirmed.
				if (row.Table.Columns.TryGetColumn("IntSequence", out InnerBcfColumn intSequenceColumn)) {
					row.Cells[intSequenceColumn].SetNextFromSequenceOrDefaultValue();
				}
			}

			// Only pairs whose original is a ColumnRow are renamed. The new name comes from the
			// original's Name and the sibling ColumnRows of the original's TableRow, not from the
			// copy's own table.
			foreach (var clone in clonePairs.Where(e => e.Key is ColumnRow)) {
				clone.Value["Name"] = Util.GenerateNewName(((ColumnRow)clone.Key).TableRow.ColumnRows, clone.Key["Name"].ToString(), "Name");
			}

			//パラメーター数が多い場合、必要となるインデックスを事前に作っておく
			if (clonePairs.Keys.OfType<IParameterRow>().Count() > 100) {
				foreach (var table in DataSet.TableTable) {
					table.CreateColumnNameIndex();
				}
			}

			//本番データベースに読み込む
			var newRows = DataSet.Load(clonePairs.Values);

			// Indexes are dropped on every table after the load, whether or not the threshold
			// above caused them to be created.
			foreach (var table in DataSet.TableTable) {
				table.DropColumnNameIndex();
			}

			// newRows maps each temporary copy to the row now in DataSet. Only the ColumnRow
			// results are returned; child rows cloned with them are loaded but not returned.
			return newRows.Values.OfType<ColumnRow>();
		}

		/// <summary>
		/// Moves columns to targetTable while keeping each parameter's access path text across the
		/// recomputation that the move triggers. It needs DataSet.CurrentTransaction to be the open
		/// transaction.
		/// </summary>
		public void MoveRowsToTable(IEnumerable<ColumnRow> columnRows, TableRow targetTable)
		{
			//移動対象のパラメーターと、そのアクセスパス
			var syncPathPairs = new Dictionary<ParameterRow, string>();

			// Rows are handled in Position order, so the new IntSequence values in the target
			// table follow the columns' old order.
			foreach (var columnRow in columnRows.OrderBy(c => c.Position)) {
				foreach (var parameterRow in columnRow.ParameterRows) {
					// Dictionary.Add throws ArgumentException on a repeated parameter, for example
					// when columnRows lists the same column twice.
					syncPathPairs.Add(parameterRow, parameterRow.AccessPathString);
				}
				// Reassigning TableRow moves the column. The new IntSequence then comes from the
				// sequence as it applies to the row's new table.
				columnRow.TableRow = targetTable;
				columnRow.Cells[ColumnIntSequence].SetNextFromSequenceOrDefaultValue();
			}

			// The index on the target table is built before Compute, so the recomputation below
			// can use it.
			targetTable.CreateColumnNameIndex();

			//アクセスパスを一旦クリアして再計算する
			foreach (var kvp in syncPathPairs) {
				// Paths are cleared before Compute and the saved strings are written back
				// afterwards. The parameters end up with their old path text while the transaction
				// recomputes the rest of the moved data.
				kvp.Key.AccessPathString = null;
			}
			// Reads CurrentTransaction from the live data set, so a transaction must be current
			// when this method is called.
			DataSet.CurrentTransaction.Compute(false);
			//元のパスを再設定する
			foreach (var kvp in syncPathPairs) {
				kvp.Key.AccessPathString = kvp.Value;
			}
			// Dropped only after the saved paths are restored, so the index stays in place for
			// every step that follows the move.
			targetTable.DropColumnNameIndex();
		}


		/// <summary>
		/// Hides the base property with a cast; if the base data set is not a ProjectDataSet, this
		/// throws InvalidCastException.
		/// </summary>
		public new ProjectDataSet DataSet => (ProjectDataSet)base.DataSet;



		/// <summary>
		/// Typed handles to this table's schema columns. Each one is null until
		/// InitializeSchemaProperties assigns it, and AddNewRow and MoveRowsToTable read them.
		/// </summary>
		public BcfColumn<Guid, ProjectColumnOptions> ColumnColumnId { get; private set; }
		public BcfColumn<Guid, ProjectColumnOptions> ColumnTableId { get; private set; }
		public BcfColumn<int, ProjectColumnOptions> ColumnPosition { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnName { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnPropertyTypeName { get; private set; }
		public BcfColumn<bool, ProjectColumnOptions> ColumnAllowNull { get; private set; }
		public BcfColumn<int, ProjectColumnOptions> ColumnIntSequence { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnDefaultValueCode { get; private set; }
		public BcfColumn<bool, ProjectColumnOptions> ColumnHasFunction { get; private set; }
		public BcfColumn<List<int>, ProjectColumnOptions> ColumnSortedParameterSequences { get; private set; }
		public BcfColumn<HashSet<string>, ProjectColumnOptions> ColumnNonUniqueParameterNames { get; private set; }
		public BcfColumn<bool, ProjectColumnOptions> ColumnIsPrimaryKey { get; private set; }
		public BcfColumn<bool, ProjectColumnOptions> ColumnIsReadOnly { get; private set; }
		public BcfColumn<bool, ProjectColumnOptions> ColumnIsReadOnlyMan { get; private set; }
		public BcfColumn<bool, ProjectColumnOptions> ColumnAddRowProperty { get; private set; }
		public BcfColumn<bool, ProjectColumnOptions> ColumnAddRowViewProperty { get; private set; }
		public BcfColumn<bool, ProjectColumnOptions> ColumnManageViewProperty { get; private set; }
		public BcfColumn<bool, ProjectColumnOptions> ColumnManageViewPropertyMan { get; private set; }
		public BcfColumn<bool, ProjectColumnOptions> ColumnAddPoco { get; private set; }
		public BcfColumn<BcfType, ProjectColumnOptions> ColumnPropertyType { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnPropertyTypeCsCode { get; private set; }
		public BcfColumn<BcfType, ProjectColumnOptions> ColumnDataType { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnDataTypeCsCode { get; private set; }
		public BcfColumn<int, ProjectColumnOptions> ColumnParentRelationCount { get; private set; }
		public BcfColumn<int, ProjectColumnOptions> ColumnChildRelationCount { get; private set; }
		public BcfColumn<int, ProjectColumnOptions> ColumnParameterReferenceCount { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnSummary { get; private set; }
		public BcfColumn<bool, ProjectColumnOptions> ColumnIsParentKeyColumn { get; private set; }
		public BcfColumn<bool, ProjectColumnOptions> ColumnIsChildKeyColumn { get; private set; }
		public BcfColumn<bool, ProjectColumnOptions> ColumnIsKeyColumn { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnColumnPropertyName { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnColumnPropertyNameMan { get; private set; }
		public BcfColumn<bool, ProjectColumnOptions> ColumnColumnPropertyNameAuto { get; private set; }
		public BcfColumn<int, ProjectColumnOptions> ColumnTablePosition { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnTableName { get; private set; }
		public BcfColumn<bool, ProjectColumnOptions> ColumnViewManagerPanelEnabled { get; private set; }
		public BcfColumn<bool, ProjectColumnOptions> ColumnIncludeInUndo { get; private set; }
		public BcfColumn<bool, ProjectColumnOptions> ColumnIncludeInUndoMan { get; private set; }
		public BcfColumn<bool, ProjectColumnOptions> ColumnIncludeInUndoEnabled { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnAltFunction { get; private set; }
		public BcfColumn<BcfExpression, ProjectColumnOptions> ColumnAltFunctionCompiled { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnSignatureCode { get; private set; }
		public BcfColumn<BcfAsyncOption, ProjectColumnOptions> ColumnAsyncOption { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnDefaultValueCodeMan { get; private set; }
		public BcfColumn<bool, ProjectColumnOptions> ColumnTableTyping { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnConverterCsCode { get; private set; }
		public BcfColumn<BcfExpression, ProjectColumnOptions> ColumnConverterExpression { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnFormatterCsCode { get; private set; }
		public BcfColumn<BcfExpression, ProjectColumnOptions> ColumnFormatterExpression { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnSetterCsCode { get; private set; }
		public BcfColumn<BcfExpression, ProjectColumnOptions> ColumnSetterExpression { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnDiscardCsCode { get; private set; }
		public BcfColumn<BcfExpression, ProjectColumnOptions> ColumnDiscardExpression { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnTypeConstraintCsCode { get; private set; }
		public BcfColumn<BcfExpression, ProjectColumnOptions> ColumnTypeConstraintExpression { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnEqualityComparerCsCode { get; private set; }
		public BcfColumn<BcfExpression, ProjectColumnOptions> ColumnEqualityComparerExpression { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnSequenceCsCode { get; private set; }
		public BcfColumn<BcfExpression, ProjectColumnOptions> ColumnSequenceExpression { get; private set; }
		public BcfColumn<BcfType, ProjectColumnOptions> ColumnPersistenceType { get; private set; }
		public BcfColumn<bool, ProjectColumnOptions> ColumnHasSurrogate { get; private set; }
		public BcfColumn<bool, ProjectColumnOptions> ColumnDangerousUndo { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnContentComparerCsCode { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnContentComparerCsCodeMan { get; private set; }
		public BcfColumn<BcfExpression, ProjectColumnOptions> ColumnContentComparerExpression { get; private set; }





		/// <summary>
		/// Looks up each handle by its schema column name and casts it to the declared value type.
		/// If a column's generic type differs from the property's, the cast throws
		/// InvalidCastException. Call it after the table's columns exist and before the typed
		/// handles are used.
		/// </summary>
		internal void InitializeSchemaProperties()
		{
			ColumnColumnId = (BcfColumn<Guid, ProjectColumnOptions>)Columns["ColumnId"];
			ColumnTableId = (BcfColumn<Guid, ProjectColumnOptions>)Columns["TableId"];
			ColumnPosition = (BcfColumn<int, ProjectColumnOptions>)Columns["Position"];
			ColumnName = (BcfColumn<string, ProjectColumnOptions>)Columns["Name"];
			ColumnPropertyTypeName = (BcfColumn<string, ProjectColumnOptions>)Columns["PropertyTypeName"];
			ColumnAllowNull = (BcfColumn<bool, ProjectColumnOptions>)Columns["AllowNull"];
			ColumnIntSequence = (BcfColumn<int, ProjectColumnOptions>)Columns["IntSequence"];
			ColumnDefaultValueCode = (BcfColumn<string, ProjectColumnOptions>)Columns["DefaultValueCode"];
			ColumnHasFunction = (BcfColumn<bool, ProjectColumnOptions>)Columns["HasFunction"];
			ColumnSortedParameterSequences = (BcfColumn<List<int>, ProjectColumnOptions>)Columns["SortedParameterSequences"];
			ColumnNonUniqueParameterNames = (BcfColumn<HashSet<string>, ProjectColumnOptions>)Columns["NonUniqueParameterNames"];
			ColumnIsPrimaryKey = (BcfColumn<bool, ProjectColumnOptions>)Columns["IsPrimaryKey"];
			ColumnIsReadOnly = (BcfColumn<bool, ProjectColumnOptions>)Columns["IsReadOnly"];
			ColumnIsReadOnlyMan = (BcfColumn<bool, ProjectColumnOptions>)Columns["IsReadOnlyMan"];
			ColumnAddRowProperty = (BcfColumn<bool, ProjectColumnOptions>)Columns["AddRowProperty"];
			ColumnAddRowViewProperty = (BcfColumn<bool, ProjectColumnOptions>)Columns["AddRowViewProperty"];
			ColumnManageViewProperty = (BcfColumn<bool, ProjectColumnOptions>)Columns["ManageViewProperty"];
			ColumnManageViewPropertyMan = (BcfColumn<bool, ProjectColumnOptions>)Columns["ManageViewPropertyMan"];
			ColumnAddPoco = (BcfColumn<bool, ProjectColumnOptions>)Columns["AddPoco"];
			ColumnPropertyType = (BcfColumn<BcfType, ProjectColumnOptions>)Columns["PropertyType"];
			ColumnPropertyTypeCsCode = (BcfColumn<string, ProjectColumnOptions>)Columns["PropertyTypeCsCode"];
			ColumnDataType = (BcfColumn<BcfType, ProjectColumnOptions>)Columns["DataType"];
			ColumnDataTypeCsCode = (BcfColumn<string, ProjectColumnOptions>)Columns["DataTypeCsCode"];
			ColumnParentRelationCount = (BcfColumn<int, ProjectColumnOptions>)Columns["ParentRelationCount"];
			ColumnChildRelationCount = (BcfColumn<int, ProjectColumnOptions>)Columns["ChildRelationCount"];
			ColumnParameterReferenceCount = (BcfColumn<int, ProjectColumnOptions>)Columns["ParameterReferenceCount"];
			ColumnSummary = (BcfColumn<string, ProjectColumnOptions>)Columns["Summary"];
			ColumnIsParentKeyColumn = (BcfColumn<bool, ProjectColumnOptions>)Columns["IsParentKeyColumn"];
			ColumnIsChildKeyColumn = (BcfColumn<bool, ProjectColumnOptions>)Columns["IsChildKeyColumn"];
			ColumnIsKeyColumn = (BcfColumn<bool, ProjectColumnOptions>)Columns["IsKeyColumn"];
			ColumnColumnPropertyName = (BcfColumn<string, ProjectColumnOptions>)Columns["ColumnPropertyName"];
			ColumnColumnPropertyNameMan = (BcfColumn<string, ProjectColumnOptions>)Columns["ColumnPropertyNameMan"];
			ColumnColumnPropertyNameAuto = (BcfColumn<bool, ProjectColumnOptions>)Columns["ColumnPropertyNameAuto"];
			ColumnTablePosition = (BcfColumn<int, ProjectColumnOptions>)Columns["TablePosition"];
			ColumnTableName = (BcfColumn<string, ProjectColumnOptions>)Columns["TableName"];
			ColumnViewManagerPanelEnabled = (BcfColumn<bool, ProjectColumnOptions>)Columns["ViewManagerPanelEnabled"];
			ColumnIncludeInUndo = (BcfColumn<bool, ProjectColumnOptions>)Columns["IncludeInUndo"];
			ColumnIncludeInUndoMan = (BcfColumn<bool, ProjectColumnOptions>)Columns["IncludeInUndoMan"];
			ColumnIncludeInUndoEnabled = (BcfColumn<bool, ProjectColumnOptions>)Columns["IncludeInUndoEnabled"];
			ColumnAltFunction = (BcfColumn<string, ProjectColumnOptions>)Columns["AltFunction"];
			ColumnAltFunctionCompiled = (BcfColumn<BcfExpression, ProjectColumnOptions>)Columns["AltFunctionCompiled"];
			ColumnSignatureCode = (BcfColumn<string, ProjectColumnOptions>)Columns["SignatureCode"];
			ColumnAsyncOption = (BcfColumn<BcfAsyncOption, ProjectColumnOptions>)Columns["AsyncOption"];
			ColumnDefaultValueCodeMan = (BcfColumn<string, ProjectColumnOptions>)Columns["DefaultValueCodeMan"];
			ColumnTableTyping = (BcfColumn<bool, ProjectColumnOptions>)Columns["TableTyping"];
			ColumnConverterCsCode = (BcfColumn<string, ProjectColumnOptions>)Columns["ConverterCsCode"];
			ColumnConverterExpression = (BcfColumn<BcfExpression, ProjectColumnOptions>)Columns["ConverterExpression"];
			ColumnFormatterCsCode = (BcfColumn<string, ProjectColumnOptions>)Columns["FormatterCsCode"];
			ColumnFormatterExpression = (BcfColumn<BcfExpression, ProjectColumnOptions>)Columns["FormatterExpression"];
			ColumnSetterCsCode = (BcfColumn<string, ProjectColumnOptions>)Columns["SetterCsCode"];
			ColumnSetterExpression = (BcfColumn<BcfExpression, ProjectColumnOptions>)Columns["SetterExpression"];
			ColumnDiscardCsCode = (BcfColumn<string, ProjectColumnOptions>)Columns["DiscardCsCode"];
			ColumnDiscardExpression = (BcfColumn<BcfExpression, ProjectColumnOptions>)Columns["DiscardExpression"];
			ColumnTypeConstraintCsCode = (BcfColumn<string, ProjectColumnOptions>)Columns["TypeConstraintCsCode"];
			ColumnTypeConstraintExpression = (BcfColumn<BcfExpression, ProjectColumnOptions>)Columns["TypeConstraintExpression"];
			ColumnEqualityComparerCsCode = (BcfColumn<string, ProjectColumnOptions>)Columns["EqualityComparerCsCode"];
			ColumnEqualityComparerExpression = (BcfColumn<BcfExpression, ProjectColumnOptions>)Columns["EqualityComparerExpression"];
			ColumnSequenceCsCode = (BcfColumn<string, ProjectColumnOptions>)Columns["SequenceCsCode"];
			ColumnSequenceExpression = (BcfColumn<BcfExpression, ProjectColumnOptions>)Columns["SequenceExpression"];
			ColumnPersistenceType = (BcfColumn<BcfType, ProjectColumnOptions>)Columns["PersistenceType"];
			ColumnHasSurrogate = (BcfColumn<bool, ProjectColumnOptions>)Columns["HasSurrogate"];
			ColumnDangerousUndo = (BcfColumn<bool, ProjectColumnOptions>)Columns["DangerousUndo"];
			ColumnContentComparerCsCode = (BcfColumn<string, ProjectColumnOptions>)Columns["ContentComparerCsCode"];
			ColumnContentComparerCsCodeMan = (BcfColumn<string, ProjectColumnOptions>)Columns["ContentComparerCsCodeMan"];
			ColumnContentComparerExpression = (BcfColumn<BcfExpression, ProjectColumnOptions>)Columns["ContentComparerExpression"];
		}

			/// <summary>
			/// Passes the builder to the base class only; the typed column handles stay unset until
			/// InitializeSchemaProperties runs.
			/// </summary>
			protected internal ColumnTable(InnerBcfTableBuilder builder) : base(builder)
        	{
        	}


		/// <summary>
		/// Row factory the base table calls, so that every row in this table is a ColumnRow.
		/// </summary>
		protected override ColumnRow CreateRow(InnerBcfRowBuilder builder)
        	{
	        	return new ColumnRow(builder);
        	}

			
		/// <summary>
		/// 指定したプライマリキーを含む行データを探し返します。
		/// </summary>
		/// <param name="columnId">探すプライマリキーの値</param>
		/// <returns><see cref="ColumnRow"/>オブジェクト。見つからなかったらnullを返します</returns>	
		public ColumnRow FindByPrimaryKey(Guid columnId)
		{
				// Looks up the single-Guid primary key. A miss casts null to ColumnRow, so the
				// caller gets null.
				return (ColumnRow)this.PrimaryKey.Find(columnId);
		}
		/// <summary>
		/// 引数で与えられたオブジェクトの値で更新または追加を行います。
		/// </summary>
		/// <param name="source">格納する値を持ったオブジェクト</param>
		/// <returns>更新または追加された行データ</returns>
		public ColumnRow Load([NotNull]IColumnPoco source)
		{
			// A null poco is rejected up front, before any lookup or row change.
			if (source == null) {
				throw new ArgumentNullException(nameof(source));
			}

			// Upsert by ColumnId: a poco whose ColumnId is already in the table updates that row
			// in place, and any other poco becomes a new row.
			var current = FindByPrimaryKey(source.ColumnId);
			if (current == null) {
				return AddNewRow(source);
			}

			// The existing instance is updated and returned, so references held elsewhere remain
			// valid.
			current.UpdateRow(source);

			return current;
		}

		/// <summary>
		/// 引数で与えられたオブジェクトの値で行データを追加をします。
		/// </summary>
		/// <param name="source">格納する値を持ったオブジェクト</param>
		/// <returns>追加された行データ</returns>		
		[NotNull]
		public ColumnRow AddNewRow([NotNull]IColumnPoco source)
		{
			// Checked before CreateNewRow, so a null poco never leaves a half-built row.
			if (source == null) {
				throw new ArgumentNullException(nameof(source));
			}

			// The new row is built before it is added to the table. Cells are initialized first,
			// then the poco's values are copied, and the row is added last, so it enters the table
			// fully populated.
			var r = CreateNewRow(false);

				// Only the listed columns take a sequence or default value here. Columns such as
				// ColumnId, TableId, Name, AllowNull, IsPrimaryKey, IsReadOnlyMan, AsyncOption and
				// DefaultValueCodeMan are not touched and get their values from UpdateRow.
				r.Cells[ColumnPosition].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnIntSequence].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnDefaultValueCode].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnHasFunction].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnSortedParameterSequences].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnNonUniqueParameterNames].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnIsReadOnly].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnManageViewProperty].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnPropertyType].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnPropertyTypeCsCode].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnDataType].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnDataTypeCsCode].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnParentRelationCount].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnChildRelationCount].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnParameterReferenceCount].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnIsParentKeyColumn].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnIsChildKeyColumn].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnIsKeyColumn].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnColumnPropertyName].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnColumnPropertyNameAuto].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnTablePosition].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnTableName].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnViewManagerPanelEnabled].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnIncludeInUndo].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnIncludeInUndoEnabled].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnAltFunctionCompiled].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnSignatureCode].SetNextFromSequenceOrDefaultValue();

				r.Cells[ColumnTableTyping].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnConverterExpression].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnFormatterExpression].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnSetterExpression].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnDiscardExpression].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnTypeConstraintExpression].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnEqualityComparerExpression].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnSequenceExpression].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnPersistenceType].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnHasSurrogate].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnDangerousUndo].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnContentComparerCsCode].SetNextFromSequenceOrDefaultValue();
				r.Cells[ColumnContentComparerExpression].SetNextFromSequenceOrDefaultValue();

			// Runs after the defaults, so any value the poco supplies overwrites the sequence or
			// default value set above.
			r.UpdateRow(source);
			// The row joins the table only once all its cells are set; the same instance is
			// returned to the caller.
			r.AddToTable();
			return r;
		}
	}
}
