/*
 * A table definition held as a row in the editor's data set, with every property reading or
 * writing one typed cell through GetValue and SetValue and the column descriptors of the
 * TableTable schema. Child collections such as columns, rules, options and relations, and the
 * parent data-set row, are reached through relations defined on the schema's DataSet. UpdateRow
 * and UpdatePoco copy the same subset of fields between the row and an ITablePoco, in opposite
 * directions. A column-name lookup cache is held in a field: CreateColumnNameIndex must run before
 * GetColumnFromIndex can find anything, and DropColumnNameIndex discards it.
 */
namespace BcfEditor.Core.Models
    {
        using BcfEditor.Core.Pocos;
        using MelbeBex.BusinessModel;
        using JetBrains.Annotations;
        using System;
        using System.Collections.Generic;
        using System.Linq;

        public partial class TableRow : EditorRowBase
        {
            #region UiName

            /// <summary>
            /// Wraps the current Name in double quotes after the word Table; for a Name of Orders
            /// the result is Table "Orders".
            /// </summary>
            public override string ToUiName()
            {
                return string.Format("Table \"{0}\"", Name);
            }

            #endregion

            #region WithClonableChildRows

            /// <summary>
            /// Lazily yields this row first, then its table option rows, then for each column the
            /// rows that column's own WithClonableChildRows gives, then the same for each rule.
            /// Relation rows are not part of the sequence. Because Concat and SelectMany defer
            /// work, the child collections are read only when the result is enumerated.
            /// </summary>
            public IEnumerable<MelbeBex.BusinessModel.BcfRow> WithClonableChildRows()
            {
                return new MelbeBex.BusinessModel.BcfRow[] { this }.Concat(TableOptionRows)
                    .Concat(ColumnRows.SelectMany(c => c.WithClonableChildRows()))
                    .Concat(RuleRows.SelectMany(r => r.WithClonableChildRows()));
            }

            #endregion

            #region ColumnNameIndex

            /// <summary>
            /// Cache from column name to column row, null while no index has been built; it is a
            /// snapshot and is not updated when columns are added, removed or renamed.
            /// </summary>
            private Dictionary<string, ColumnRow> _columnNameIndex;

            /// <summary>
            /// Rebuilds the cache from scratch from the current ColumnRows, replacing any earlier
            /// index. Keys use the default string comparer, so matching is ordinal and
            /// case-sensitive.
            /// </summary>
            public void CreateColumnNameIndex()
            {
                _columnNameIndex = new Dictionary<string, ColumnRow>();
                foreach (var column in ColumnRows)
                {
                    // When two columns share a name, the first one in ColumnRows is kept and later
                    // ones are skipped, so Add never meets a duplicate key; with columns A, B, A
                    // the index holds two entries and the A entry points at the first column.
                    if (!_columnNameIndex.ContainsKey(column.Name))
                    {
                        _columnNameIndex.Add(column.Name, column);
                    }
                }
            }

            /// <summary>
            /// After this call GetColumnFromIndex returns null for every name until
            /// CreateColumnNameIndex runs again.
            /// </summary>
            public void DropColumnNameIndex()
            {
                _columnNameIndex = null;
            }

            /// <summary>
            /// Returns null both when no index is built and when the name is absent, so a null
            /// result alone does not tell a caller which case applied.
            /// </summary>
            internal ColumnRow GetColumnFromIndex(string columnName)
            {
                if (_columnNameIndex == null)
                {
                    return null;
                }

                return _columnNameIndex.TryGetValue(columnName, out var column) ? column : null;
            }

            #endregion
        }

        /// <summary>テーブル編集クラス。</summary>
        public partial class TableRow
        {
            #region constructor

            /// <summary>
            /// Rows are created through a BcfRowBuilder that is passed on to the base row; the
            /// constructor adds no state of its own.
            /// </summary>
            protected internal TableRow(BcfRowBuilder builder) : base(builder) { }

            #endregion

            #region properties

            /// <summary>スキーマ情報を返す。</summary>
            [NotNull]
            public new TableTable Table => (TableTable)base.Table;

            /// <summary>
            /// Read-only through this property; UpdateRow is the member here that writes the table
            /// id.
            /// </summary>
            public System.Guid TableId => GetValue(Table.ColumnTableId);

            public System.Guid DataSetId
            {
                get => GetValue(Table.ColumnDataSetId);
                set => SetValue(Table.ColumnDataSetId, value);
            }

            public string Name
            {
                get => GetValue(Table.ColumnName);
                set => SetValue(Table.ColumnName, value);
            }

            /// <summary>
            /// Stored as an integer cell; neither UpdateRow nor UpdatePoco copies it, so it
            /// survives a copy from a poco unchanged.
            /// </summary>
            public int IntSequence
            {
                get => GetValue(Table.ColumnIntSequence);
                set => SetValue(Table.ColumnIntSequence, value);
            }

            /// <summary>リレーション図上のテーブル座標を返す。</summary>
            public int Position
            {
                // Like IntSequence, this value is left out of both poco copy methods.
                get => GetValue(Table.ColumnPosition);
                set => SetValue(Table.ColumnPosition, value);
            }

            public string Summary
            {
                get => GetValue(Table.ColumnSummary);
                set => SetValue(Table.ColumnSummary, value);
            }

            /// <summary>自動生成物の手動編集時に専用ファイルを使用する場合true。</summary>
            public bool AddTableMan
            {
                get => GetValue(Table.ColumnAddTableMan);
                set => SetValue(Table.ColumnAddTableMan, value);
            }

            public bool AddViewMan
            {
                get => GetValue(Table.ColumnAddViewMan);
                set => SetValue(Table.ColumnAddViewMan, value);
            }

            public bool AddPoco
            {
                // Not copied by UpdateRow or UpdatePoco, unlike AddPocoMan.
                get => GetValue(Table.ColumnAddPoco);
                set => SetValue(Table.ColumnAddPoco, value);
            }

            public bool AddPocoMan
            {
                get => GetValue(Table.ColumnAddPocoMan);
                set => SetValue(Table.ColumnAddPocoMan, value);
            }

            /// <summary>ObjectModel層のCollectionクラス名を返す。</summary>
            public string ObjectModelCollectionClassName
            {
                get => GetValue(Table.ColumnObjectModelCollectionClassName);
                set => SetValue(Table.ColumnObjectModelCollectionClassName, value);
            }

            /// <summary>自動生成物の手動編集時に使用するオブジェクトモデルコレクション名設定。</summary>
            public string ObjectModelCollectionClassNameMan
            {
                get => GetValue(Table.ColumnObjectModelCollectionClassNameMan);
                set => SetValue(Table.ColumnObjectModelCollectionClassNameMan, value);
            }

            /// <summary>自動生成物の手動編集時に使用するデフォルト名ならばtrue。</summary>
            public bool ObjectModelCollectionClassNameIsDefault
            {
                get => GetValue(Table.ColumnObjectModelCollectionClassNameIsDefault);
                set => SetValue(Table.ColumnObjectModelCollectionClassNameIsDefault, value);
            }

            public string ObjectModelItemClassName
            {
                // The generated name values and their IsDefault flags are not part of the poco
                // copies; only the Man variants are exchanged with ITablePoco.
                get => GetValue(Table.ColumnObjectModelItemClassName);
                set => SetValue(Table.ColumnObjectModelItemClassName, value);
            }

            public string ObjectModelItemClassNameMan
            {
                get => GetValue(Table.ColumnObjectModelItemClassNameMan);
                set => SetValue(Table.ColumnObjectModelItemClassNameMan, value);
            }

            public bool ObjectModelItemClassNameIsDefault
            {
                get => GetValue(Table.ColumnObjectModelItemClassNameIsDefault);
                set => SetValue(Table.ColumnObjectModelItemClassNameIsDefault, value);
            }

            public string ViewModelCollectionClassName
            {
                get => GetValue(Table.ColumnViewModelCollectionClassName);
                set => SetValue(Table.ColumnViewModelCollectionClassName, value);
            }

            public string ViewModelCollectionClassNameMan
            {
                get => GetValue(Table.ColumnViewModelCollectionClassNameMan);
                set => SetValue(Table.ColumnViewModelCollectionClassNameMan, value);
            }

            public bool ViewModelCollectionClassNameIsDefault
            {
                get => GetValue(Table.ColumnViewModelCollectionClassNameIsDefault);
                set => SetValue(Table.ColumnViewModelCollectionClassNameIsDefault, value);
            }

            public string ViewModelItemClassName
            {
                get => GetValue(Table.ColumnViewModelItemClassName);
                set => SetValue(Table.ColumnViewModelItemClassName, value);
            }

            public string ViewModelItemClassNameMan
            {
                get => GetValue(Table.ColumnViewModelItemClassNameMan);
                set => SetValue(Table.ColumnViewModelItemClassNameMan, value);
            }

            public bool ViewModelItemClassNameIsDefault
            {
                get => GetValue(Table.ColumnViewModelItemClassNameIsDefault);
                set => SetValue(Table.ColumnViewModelItemClassNameIsDefault, value);
            }

            public string ObjectModelCollectionPropertyName
            {
                get => GetValue(Table.ColumnObjectModelCollectionPropertyName);
                set => SetValue(Table.ColumnObjectModelCollectionPropertyName, value);
            }

            public string ObjectModelCollectionPropertyNameMan
            {
                get => GetValue(Table.ColumnObjectModelCollectionPropertyNameMan);
                set => SetValue(Table.ColumnObjectModelCollectionPropertyNameMan, value);
            }

            public bool ObjectModelCollectionPropertyNameIsDefault
            {
                get => GetValue(Table.ColumnObjectModelCollectionPropertyNameIsDefault);
                set => SetValue(Table.ColumnObjectModelCollectionPropertyNameIsDefault, value);
            }

            public string ViewModelCollectionPropertyName
            {
                get => GetValue(Table.ColumnViewModelCollectionPropertyName);
                set => SetValue(Table.ColumnViewModelCollectionPropertyName, value);
            }

            public string ViewModelCollectionPropertyNameMan
            {
                get => GetValue(Table.ColumnViewModelCollectionPropertyNameMan);
                set => SetValue(Table.ColumnViewModelCollectionPropertyNameMan, value);
            }

            public bool ViewModelCollectionPropertyNameIsDefault
            {
                get => GetValue(Table.ColumnViewModelCollectionPropertyNameIsDefault);
                set => SetValue(Table.ColumnViewModelCollectionPropertyNameIsDefault, value);
            }

            /// <summary>テーブルを生成するかどうか。</summary>
            public bool AddTable
            {
                // AddTable and AddView are set only through their setters here; the poco copy
                // methods carry just AddTableMan and AddViewMan.
                get => GetValue(Table.ColumnAddTable);
                set => SetValue(Table.ColumnAddTable, value);
            }

            /// <summary>Viewを作るかどうか。</summary>
            public bool AddView
            {
                get => GetValue(Table.ColumnAddView);
                set => SetValue(Table.ColumnAddView, value);
            }

            /// <summary>
            /// Read-only; no member here writes this cell.
            /// </summary>
            public int PrimarKeyColumnCount => GetValue(Table.ColumnPrimarKeyColumnCount);

            /// <summary>子列を返す。</summary>
            public BcfChildRelationCell<ColumnRow> ColumnRows => (BcfChildRelationCell<ColumnRow>)GetChildRows(Table.DataSet.ColumnsInTableRelation);

            /// <summary>親になっている(他のTableに対する親列を持っている)列を返す。</summary>
            public BcfChildRelationCell<RelationRow> ChildRelationRows =>
                (BcfChildRelationCell<RelationRow>)GetChildRows(Table.DataSet.ChildRelationsInTableRelation);

            /// <summary>子になっている(他のTableへの子列を持っている)列を返す。</summary>
            public BcfChildRelationCell<RelationRow> ParentRelationRows =>
                (BcfChildRelationCell<RelationRow>)GetChildRows(Table.DataSet.ParentRelationsInTableRelation);

            /// <summary>
            /// GetChildRows returns the relation's child cell, which is cast to the typed cell; the
            /// cast throws InvalidCastException if the relation yields a cell of another type.
            /// </summary>
            public BcfChildRelationCell<RuleRow> RuleRows => (BcfChildRelationCell<RuleRow>)GetChildRows(Table.DataSet.RulesInTableRelation);

            public BcfChildRelationCell<TableOptionRow> TableOptionRows =>
                (BcfChildRelationCell<TableOptionRow>)GetChildRows(Table.DataSet.TableOptionInTableRelation);

            /// <summary>親列を返す。</summary>
            public DataSetRow DataSetRow
            {
                // Reads the parent through TablesInDataSetRelation; the setter moves this row
                // under another data-set row through the same relation.
                get => (DataSetRow)GetParentRow(Table.DataSet.TablesInDataSetRelation);
                set => SetParentRow(Table.DataSet.TablesInDataSetRelation, value);
            }

            #endregion

            #region edit methods

            /// <summary>
            /// Copies from the poco into the row the ids, name, summary, the three Man flags and
            /// the six Man name strings, and returns this row so calls can be chained. Cells not
            /// listed, such as Position, AddTable and the IsDefault flags, keep their current
            /// values. A null source throws before any cell is written, so the row is left
            /// unchanged.
            /// </summary>
            public TableRow UpdateRow([NotNull] ITablePoco source)
            {
                if (source == null)
                {
                    throw new ArgumentNullException(nameof(source));
                }

                // Reads the schema once into a local so the cast in the Table property is not
                // repeated for every cell.
                var table = Table;

                // Overwrites the id cell, although the TableId property itself offers no setter.
                SetValue(table.ColumnTableId, source.TableId);
                SetValue(table.ColumnDataSetId, source.DataSetId);

                SetValue(table.ColumnName, source.Name);
                SetValue(table.ColumnSummary, source.Summary);

                SetValue(table.ColumnAddTableMan, source.AddTableMan);
                SetValue(table.ColumnAddViewMan, source.AddViewMan);
                SetValue(table.ColumnAddPocoMan, source.AddPocoMan);

                SetValue(table.ColumnObjectModelCollectionClassNameMan, source.ObjectModelCollectionClassNameMan);
                SetValue(table.ColumnObjectModelItemClassNameMan, source.ObjectModelItemClassNameMan);
                SetValue(table.ColumnViewModelCollectionClassNameMan, source.ViewModelCollectionClassNameMan);
                SetValue(table.ColumnViewModelItemClassNameMan, source.ViewModelItemClassNameMan);

                SetValue(table.ColumnObjectModelCollectionPropertyNameMan, source.ObjectModelCollectionPropertyNameMan);
                SetValue(table.ColumnViewModelCollectionPropertyNameMan, source.ViewModelCollectionPropertyNameMan);

                return this;
            }

            /// <summary>
            /// Builds a fresh poco with the parameterless constructor and fills it through
            /// UpdatePoco, so members UpdatePoco does not set keep the poco's defaults.
            /// </summary>
            public TPoco ToPoco<TPoco>() where TPoco : ITablePoco, new()
            {
                TPoco result = new TPoco();
                UpdatePoco(result);
                return result;
            }

            /// <summary>
            /// Mirror of UpdateRow: writes the same eleven fields from the row into the poco and
            /// returns this row. Because both directions cover the same subset, a row copied to a
            /// poco and back keeps exactly those fields. A null target throws before anything is
            /// read.
            /// </summary>
            public TableRow UpdatePoco([NotNull] ITablePoco target)
            {
                if (target == null)
                {
                    throw new ArgumentNullException(nameof(target));
                }

                var table = Table;

                target.TableId = GetValue(table.ColumnTableId);
                target.DataSetId = GetValue(table.ColumnDataSetId);

                target.Name = GetValue(table.ColumnName);
                target.Summary = GetValue(table.ColumnSummary);

                target.AddTableMan = GetValue(table.ColumnAddTableMan);
                target.AddViewMan = GetValue(table.ColumnAddViewMan);
                target.AddPocoMan = GetValue(table.ColumnAddPocoMan);

                target.ObjectModelCollectionClassNameMan = GetValue(table.ColumnObjectModelCollectionClassNameMan);
                target.ObjectModelItemClassNameMan = GetValue(table.ColumnObjectModelItemClassNameMan);
                target.ViewModelCollectionClassNameMan = GetValue(table.ColumnViewModelCollectionClassNameMan);
                target.ViewModelItemClassNameMan = GetValue(table.ColumnViewModelItemClassNameMan);

                // Each assignment reads the row's current cell value, so the poco reflects any
                // edits made to the row before this call.
                target.ObjectModelCollectionPropertyNameMan =
                    GetValue(table.ColumnObjectModelCollectionPropertyNameMan);
                target.ViewModelCollectionPropertyNameMan = GetValue(table.ColumnViewModelCollectionPropertyNameMan);

                return this;
            }

            #endregion
        }
    }
