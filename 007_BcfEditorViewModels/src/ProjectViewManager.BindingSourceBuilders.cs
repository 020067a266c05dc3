/*
 * Registers binding sources and builds per-table view models for the hierarchical view manager.
 * Builders_OnBindingSourceCreated runs SetBindingSource once per known source type: a source is
 * created when the event has none, and a source of the matching type is registered through a
 * private setter, while the typed properties fetch sources back by type. CreateTable and
 * CreateTableRow choose a view-model class from the model table's name. SetUp*Option methods set
 * an IsSelect flag on the owning source, seed missing option settings or refresh all table views,
 * then re-read the option sources, while Set*OptionValue methods add one option row per non-blank
 * value.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.UndoRedo;
using MelbeBex.ViewModel.Forms;
using BcfEditor.Core;
using BcfEditor.Core.Models;
using BcfEditor.Util;
using BcfEditor.ViewModels.BindingSources;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// 階層構造表示でEditに不要なプロパティを無視する
    /// </summary>
    [ToolboxItem(true)]
    public sealed partial class ProjectViewManager : BcfHierarchicalViewManager, IViewManager
    {
        #region BindingSource 関連処理

        /// <summary>
        /// Handles one creation event by trying all 17 binding-source types against the same event
        /// args, each with its own constructor and setter.
        /// </summary>
        protected override void Builders_OnBindingSourceCreated(object sender, BcfBindingSourceCreateEventArgs e)
        {
            // Order matters here. If the event arrives with no BindingSource, this first call
            // creates a DataSetBindingSource, so every later call finds a source already set and
            // creates nothing. When the event already carries a source, a call registers it only
            // if the source is of that call's type.
            SetBindingSource(e, b => new DataSetBindingSource(b), s => DataSetBindingSource = s);
            SetBindingSource(e, b => new TableBindingSource(b), s => TableBindingSource = s);
            SetBindingSource(e, b => new ColumnBindingSource(b), s => ColumnBindingSource = s);
            SetBindingSource(e, b => new ParameterBindingSource(b), s => ParameterBindingSource = s);
            SetBindingSource(e, b => new RuleBindingSource(b), s => RuleBindingSource = s);
            SetBindingSource(e, b => new RuleParameterBindingSource(b), s => RuleParameterBindingSource = s);
            SetBindingSource(e, b => new RelationBindingSource(b), s => RelationBindingSource = s);
            SetBindingSource(e, b => new RelationColumnBindingSource(b), s => RelationColumnBindingSource = s);

            // From here on the list covers option-property, option and type-info sources, whose
            // properties are internal or private rather than public.
            SetBindingSource(e, b => new ColumnOptionsPropertyBindingSource(b), s => ColumnOptionsPropertyBindingSource = s);
            SetBindingSource(e, b => new ColumnOptionBindingSource(b), s => ColumnOptionBindingSource = s);
            SetBindingSource(e, b => new TableOptionsPropertyBindingSource(b), s => TableOptionsPropertyBindingSource = s);
            SetBindingSource(e, b => new TableOptionBindingSource(b), s => TableOptionBindingSource = s);
            SetBindingSource(e, b => new TypeInfoBindingSource(b), s => TypeInfoBindingSource = s);
            SetBindingSource(e, b => new RuleOptionsPropertyBindingSource(b), s => RuleOptionsPropertyBindingSource = s);
            SetBindingSource(e, b => new RuleOptionBindingSource(b), s => RuleOptionBindingSource = s);
            SetBindingSource(e, b => new RelationOptionsPropertyBindingSource(b), s => RelationOptionsPropertyBindingSource = s);
            SetBindingSource(e, b => new RelationOptionBindingSource(b), s => RelationOptionBindingSource = s);
        }

        /// <summary>
        /// Creates a T from e.Builder only when the event holds no source yet. It then registers
        /// whatever source the event holds, but only if that source is a T.
        /// </summary>
        private static void SetBindingSource<T>(BcfBindingSourceCreateEventArgs e, Func<BcfBindingSourceBuilder, T> create, Action<T> update) where T : BindingSource
        {
            // A source that is already present is never replaced, so an earlier call or the
            // event's raiser decides which type ends up in e.
            if (e.BindingSource == null)
            {
                e.BindingSource = create(e.Builder);
            }
            // The as operator gives null for a source of another type, for example a
            // TableBindingSource tested with T = ColumnBindingSource, and that call then skips
            // registration.
            var bindingSource = e.BindingSource as T;
            if (bindingSource != null)
            {
                // Calls the property setter passed in by the caller. The setter adds the source to
                // BindingSourceBuilders and does not store it in a field.
                update(bindingSource);
            }
        }

        /// <summary>
        /// データセットのBindingSource
        /// </summary>
        public DataSetBindingSource DataSetBindingSource
        {
            // There is no backing field: the getter looks the source up by type through
            // BindingSourceBuilder.GetByType. The explicit cast gives null if the lookup returns
            // null and throws InvalidCastException if it returns an object of another type.
            get => (DataSetBindingSource)BindingSourceBuilder.GetByType(typeof(DataSetBindingSource));
            // The setter is private, so only code in this class can register a source this way.
            private set => BindingSourceBuilders.Add(value);
        }

        /// <summary>
        /// テーブルのBindingSource
        /// </summary>
        public TableBindingSource TableBindingSource
        {
            // SetUpTableOption sets TableOptionIsSelect on this source through this getter.
            get => (TableBindingSource)BindingSourceBuilder.GetByType(typeof(TableBindingSource));
            private set => BindingSourceBuilders.Add(value);
        }

        /// <summary>
        /// カラムのBindingSource
        /// </summary>
        public ColumnBindingSource ColumnBindingSource
        {
            // Read by IsIgnoreRefreshNameColumn for its NameMember, and by SetUpColumnOption,
            // which sets ColumnOptionIsSelect on it.
            get => (ColumnBindingSource)BindingSourceBuilder.GetByType(typeof(ColumnBindingSource));
            private set => BindingSourceBuilders.Add(value);
        }

        /// <summary>
        /// パラメータのBindingSource
        /// </summary>
        public ParameterBindingSource ParameterBindingSource
        {
            // IsIgnoreRefreshNameColumn compares member names with this source's NameMember.
            get => (ParameterBindingSource)BindingSourceBuilder.GetByType(typeof(ParameterBindingSource));
            private set => BindingSourceBuilders.Add(value);
        }

        /// <summary>
        /// バリデータのBindingSource
        /// </summary>
        public RuleBindingSource RuleBindingSource
        {
            // SetUpRuleOption sets RuleOptionIsSelect here, and IsIgnoreRefreshNameColumn reads
            // its NameMember.
            get => (RuleBindingSource)BindingSourceBuilder.GetByType(typeof(RuleBindingSource));
            private set => BindingSourceBuilders.Add(value);
        }

        /// <summary>
        /// パラメータのバリデータのBindingSource
        /// </summary>
        public RuleParameterBindingSource RuleParameterBindingSource
        {
            // IsIgnoreRefreshNameColumn reads this source's NameMember, the last name in its
            // comparison chain.
            get => (RuleParameterBindingSource)BindingSourceBuilder.GetByType(typeof(RuleParameterBindingSource));
            private set => BindingSourceBuilders.Add(value);
        }

        /// <summary>
        /// 関連のBindingSource
        /// </summary>
        public RelationBindingSource RelationBindingSource
        {
            // SetUpRelationOption sets RelationOptionIsSelect on this source.
            get => (RelationBindingSource)BindingSourceBuilder.GetByType(typeof(RelationBindingSource));
            private set => BindingSourceBuilders.Add(value);
        }

        /// <summary>
        /// 関連カラムのBindingSource
        /// </summary>
        public RelationColumnBindingSource RelationColumnBindingSource
        {
            get => (RelationColumnBindingSource)BindingSourceBuilder.GetByType(typeof(RelationColumnBindingSource));
            private set => BindingSourceBuilders.Add(value);
        }

        /// <summary>
        /// データ種別固有オプションプロパティのBindingSource
        /// </summary>
        internal ColumnOptionsPropertyBindingSource ColumnOptionsPropertyBindingSource
        {
            // SetUpColumnOption calls ResetCurrentItem on this source last, after the full reset
            // of ColumnOptionBindingSource.
            get => (ColumnOptionsPropertyBindingSource)BindingSourceBuilder.GetByType(typeof(ColumnOptionsPropertyBindingSource));
            private set => BindingSourceBuilders.Add(value);
        }

        /// <summary>
        /// データ種別固有オプションのBindingSource
        /// </summary>
        private ColumnOptionBindingSource ColumnOptionBindingSource
        {
            // Both accessors are private. SetUpColumnOption resets this list with
            // ResetBindings(false) on every call.
            get => (ColumnOptionBindingSource)BindingSourceBuilder.GetByType(typeof(ColumnOptionBindingSource));
            set => BindingSourceBuilders.Add(value);
        }

        /// <summary>
        /// テーブル固有オプションプロパティのBindingSource
        /// </summary>
        internal TableOptionsPropertyBindingSource TableOptionsPropertyBindingSource
        {
            // SetUpTableOption re-reads only the current item of this source.
            get => (TableOptionsPropertyBindingSource)BindingSourceBuilder.GetByType(typeof(TableOptionsPropertyBindingSource));
            private set => BindingSourceBuilders.Add(value);
        }

        /// <summary>
        /// テーブル固有オプションのBindingSource
        /// </summary>
        private TableOptionBindingSource TableOptionBindingSource
        {
            // SetUpTableOption fully resets this list each time it runs.
            get => (TableOptionBindingSource)BindingSourceBuilder.GetByType(typeof(TableOptionBindingSource));
            set => BindingSourceBuilders.Add(value);
        }

        /// <summary>
        /// 型情報のBindingSource
        /// </summary>
        private TypeInfoBindingSource TypeInfoBindingSource
        {
            get => (TypeInfoBindingSource)BindingSourceBuilder.GetByType(typeof(TypeInfoBindingSource));
            set => BindingSourceBuilders.Add(value);
        }

        /// <summary>
        /// バリデータ固有オプションプロパティのBindingSource
        /// </summary>
        internal RuleOptionsPropertyBindingSource RuleOptionsPropertyBindingSource
        {
            // SetUpRuleOption re-reads only the current item of this source.
            get => (RuleOptionsPropertyBindingSource)BindingSourceBuilder.GetByType(typeof(RuleOptionsPropertyBindingSource));
            private set => BindingSourceBuilders.Add(value);
        }

        /// <summary>
        /// バリデータ固有オプションのBindingSource
        /// </summary>
        private RuleOptionBindingSource RuleOptionBindingSource
        {
            // SetUpRuleOption fully resets this list each time it runs.
            get => (RuleOptionBindingSource)BindingSourceBuilder.GetByType(typeof(RuleOptionBindingSource));
            set => BindingSourceBuilders.Add(value);
        }

        /// <summary>
        /// 関連固有オプションプロパティのBindingSource
        /// </summary>
        internal RelationOptionsPropertyBindingSource RelationOptionsPropertyBindingSource
        {
            // SetUpRelationOption re-reads only the current item of this source.
            get => (RelationOptionsPropertyBindingSource)BindingSourceBuilder.GetByType(typeof(RelationOptionsPropertyBindingSource));
            private set => BindingSourceBuilders.Add(value);
        }

        /// <summary>
        /// 関連固有オプションのBindingSource
        /// </summary>
        private RelationOptionBindingSource RelationOptionBindingSource
        {
            // SetUpRelationOption fully resets this list each time it runs.
            get => (RelationOptionBindingSource)BindingSourceBuilder.GetByType(typeof(RelationOptionBindingSource));
            set => BindingSourceBuilders.Add(value);
        }

        #endregion

        /// <summary>
        /// Returns true when memberName equals the NameMember of the column, rule, parameter or
        /// rule-parameter source. Each == is an ordinal, case-sensitive string comparison, and the
        /// || chain stops at the first match.
        /// </summary>
        protected override bool IsIgnoreRefreshNameColumn(string memberName)
        {
            return memberName == ColumnBindingSource.NameMember
                || memberName == RuleBindingSource.NameMember
                || memberName == ParameterBindingSource.NameMember
                || memberName == RuleParameterBindingSource.NameMember;
        }

        /// <summary>
        /// オプションプロパティなどを属性にフィルタする
        /// </summary>
        /// <param name="pd"></param>
        /// <returns></returns>
        protected override bool IsIgnoreProperty(PropertyDescriptor pd)
        {
            // A property is ignored when its name starts with "Option.". For example,
            // "Option.Length" is dropped, but "OptionId" is kept because the dot is part of the
            // prefix. The test is case-sensitive, so "option.x" is also kept.
            return pd.Name.StartsWith("Option.");
        }

        /// <summary>
        /// このテーブル固有のビューモデルを作成する
        /// </summary>
        /// <param name="viewBuilder"></param>
        /// <returns></returns>
        protected override BcfTableViewModel CreateTable(BcfTableViewBuilder viewBuilder)
        {
            // Maps the model table's Name to a table view-model class using ordinal,
            // case-sensitive matching. Several names differ from their class names: "Validator"
            // gives RuleTableViewModel, "ParameterInValidator" gives RuleParameterTableViewModel,
            // and the Validator option names give Rule option classes.
            switch (viewBuilder.Table.Name)
            {
                case "DataSet":
                    return new DataSetTableViewModel(viewBuilder);
                case "Table":
                    return new TableTableViewModel(viewBuilder);
                case "Column":
                    return new ColumnTableViewModel(viewBuilder);
                case "Parameter":
                    return new ParameterTableViewModel(viewBuilder);
                case "Relation":
                    return new RelationTableViewModel(viewBuilder);
                case "RelationColumn":
                    return new RelationColumnTableViewModel(viewBuilder);
                case "Validator":
                    return new RuleTableViewModel(viewBuilder);
                case "ParameterInValidator":
                    return new RuleParameterTableViewModel(viewBuilder);
                case "ParameterRelationStep":
                    return new ParameterRelationStepTableViewModel(viewBuilder);
                case "ValidatorParameterRelationStep":
                    return new ValidatorParameterRelationStepTableViewModel(viewBuilder);
                case "TypeInfo":
                    return new TypeInfoTableViewModel(viewBuilder);
                case "ColumnOptionsProperty":
                    return new ColumnOptionsPropertyTableViewModel(viewBuilder);
                case "ColumnOption":
                    return new ColumnOptionTableViewModel(viewBuilder);
                case "TableOptionsProperty":
                    return new TableOptionsPropertyTableViewModel(viewBuilder);
                case "TableOption":
                    return new TableOptionTableViewModel(viewBuilder);
                case "ValidatorOptionsProperty":
                    return new RuleOptionsPropertyTableViewModel(viewBuilder);
                case "ValidatorOption":
                    return new RuleOptionTableViewModel(viewBuilder);
                case "RelationOptionsProperty":
                    return new RelationOptionsPropertyTableViewModel(viewBuilder);
                case "RelationOption":
                    return new RelationOptionTableViewModel(viewBuilder);
                default:
                    // Any name not listed here, including one that differs only in letter case,
                    // returns null instead of a view model.
                    return null;
            }
        }

        /// <summary>
        /// このテーブル固有の行ビューモデルを作成する
        /// </summary>
        /// <param name="rowViewBuilder"></param>
        /// <returns></returns>
        protected override BcfRowViewModel CreateTableRow(BcfRowViewBuilder rowViewBuilder)
        {
            // Uses the same 19 table names as CreateTable, mapped to row classes instead. A table
            // name added to one switch needs a matching case in the other.
            switch (rowViewBuilder.Table.Name)
            {
                case "DataSet":
                    return new DataSetRowViewModel(rowViewBuilder);
                case "Table":
                    return new TableRowViewModel(rowViewBuilder);
                case "Column":
                    return new ColumnRowViewModel(rowViewBuilder);
                case "Parameter":
                    return new ParameterRowViewModel(rowViewBuilder);
                case "Relation":
                    return new RelationRowViewModel(rowViewBuilder);
                case "RelationColumn":
                    return new RelationColumnRowViewModel(rowViewBuilder);
                case "Validator":
                    return new RuleRowViewModel(rowViewBuilder);
                case "ParameterInValidator":
                    return new RuleParameterRowViewModel(rowViewBuilder);
                case "ParameterRelationStep":
                    return new ParameterRelationStepRowViewModel(rowViewBuilder);
                case "ValidatorParameterRelationStep":
                    return new ValidatorParameterRelationStepRowViewModel(rowViewBuilder);
                case "TypeInfo":
                    return new TypeInfoRowViewModel(rowViewBuilder);
                case "ColumnOptionsProperty":
                    return new ColumnOptionsPropertyRowViewModel(rowViewBuilder);
                case "ColumnOption":
                    return new ColumnOptionRowViewModel(rowViewBuilder);
                case "TableOptionsProperty":
                    return new TableOptionsPropertyRowViewModel(rowViewBuilder);
                case "TableOption":
                    return new TableOptionRowViewModel(rowViewBuilder);
                case "ValidatorOptionsProperty":
                    return new RuleOptionsPropertyRowViewModel(rowViewBuilder);
                case "ValidatorOption":
                    return new RuleOptionRowViewModel(rowViewBuilder);
                case "RelationOptionsProperty":
                    return new RelationOptionsPropertyRowViewModel(rowViewBuilder);
                case "RelationOption":
                    return new RelationOptionRowViewModel(rowViewBuilder);
                default:
                    // Unknown table names return null here as well.
                    return null;
            }
        }

        /// <summary>
        /// データ種別固有オプション行ビュー表示用
        /// </summary>
        /// <param name="columnOptionsPropertyRowView"></param>
        /// <param name="isSelect"></param>
        internal void SetUpColumnOption(ColumnOptionsPropertyRowViewModel columnOptionsPropertyRowView, bool isSelect)
        {
            // The flag is set before any row is touched, so it already holds the new state while
            // rows are seeded or views are refreshed.
            ColumnBindingSource.ColumnOptionIsSelect = isSelect;
            // When isSelect is false, no column row is changed; only the option name is passed to
            // UpdateAllTableView.
            if (isSelect)
            {
                // 選択リストを記憶する場合
                foreach (var columnRowView in new BcfRowView(DataSet.ColumnTable.AsEnumerable()).OfType<ColumnRowViewModel>())
                {
                    // Rows are wrapped in a BcfRowView, and OfType drops every item that is not a
                    // ColumnRowViewModel. Only columns whose GetSetting returns null for this
                    // option name are changed, so existing settings stay as they are.
                    var setting = columnRowView.GetSetting(columnOptionsPropertyRowView.Name);
                    if (setting == null)
                    {
                        // Writes a null value under the option name, tagged with the property's
                        // id. For an option named X with id 5, each column with no X setting
                        // receives SetValue(X, null, 5).
                        columnRowView.SetValue(columnOptionsPropertyRowView.Name, null, columnOptionsPropertyRowView.ColumnOptionsPropertyId);
                    }
                }
            }
            else
            {
                // 全テーブルビューを更新
                UpdateAllTableView(columnOptionsPropertyRowView.Name);
            }
            // Both refreshes run on either branch. ResetBindings(false) makes controls bound to
            // the option list re-read every item with the schema unchanged, and ResetCurrentItem
            // then re-reads just the current option-property item.
            ColumnOptionBindingSource.ResetBindings(false);
            ColumnOptionsPropertyBindingSource.ResetCurrentItem();
        }

        /// <summary>
        /// カラムに特定種別選択リストの行を追加する
        /// </summary>
        /// <param name="columnRowView"></param>
        /// <param name="value"></param>
        /// <param name="columnOptionsPropertyRowView"></param>
        private void SetColumnOptionValue(BcfRowView columnRowView, object value, ColumnOptionsPropertyRowViewModel columnOptionsPropertyRowView)
        {
            // 先頭フィールド（未選択）など
            if (string.IsNullOrWhiteSpace(value?.ToString()))
            {
                // A null, empty or whitespace-only value, such as the unselected first entry, adds
                // no row and never reaches Perform.
                return;
            }
            // The row is built and added inside Perform with the label "Add Column Option", while
            // the blank check above runs outside it.
            Perform(() =>
            {
                // 行の追加
                var row = DataSet.ColumnOptionTable.CreateNewRow();
                // The new row links the option property and the column by id.
                row.ColumnOptionsPropertyId = columnOptionsPropertyRowView.ColumnOptionsPropertyId;
                // This cast throws InvalidCastException if columnRowView is not a
                // ColumnRowViewModel.
                row.ColumnId = ((ColumnRowViewModel)columnRowView).ColumnId;
                // ValueCode stores the text form of value, so an integer 3 is stored as "3".
                row.ValueCode = value.ToString();
                // The row joins the table only after all three fields are filled.
                row.AddToTable();
            }, "Add Column Option");
        }

        /// <summary>
        /// テーブル固有オプション行ビュー表示用
        /// </summary>
        /// <param name="columnOptionsPropertyRowView"></param>
        /// <param name="isSelect"></param>
        internal void SetUpTableOption(TableOptionsPropertyRowViewModel columnOptionsPropertyRowView, bool isSelect)
        {
            // This works like SetUpColumnOption, but the flag goes on TableBindingSource and the
            // rows come from TableTable.
            TableBindingSource.TableOptionIsSelect = isSelect;
            if (isSelect)
            {
                // 選択リストを記憶する場合
                foreach (var columnRowView in new BcfRowView(DataSet.TableTable.AsEnumerable()).OfType<TableRowViewModel>())
                {
                    // OfType keeps only TableRowViewModel items, and a table that already has a
                    // setting for this option name is skipped.
                    var setting = columnRowView.GetSetting(columnOptionsPropertyRowView.Name);
                    if (setting == null)
                    {
                        // The null value is tagged with TableOptionsPropertyId, so the seeded
                        // setting belongs to this table option property.
                        columnRowView.SetValue(columnOptionsPropertyRowView.Name, null, columnOptionsPropertyRowView.TableOptionsPropertyId);
                    }
                }
            }
            else
            {
                // 全テーブルビューを更新
                UpdateAllTableView(columnOptionsPropertyRowView.Name);
            }
            // These reset calls run whether or not isSelect is true.
            TableOptionBindingSource.ResetBindings(false);
            TableOptionsPropertyBindingSource.ResetCurrentItem();
        }

        /// <summary>
        /// テーブルに特定種別選択リストの行を追加する
        /// </summary>
        /// <param name="columnRowView"></param>
        /// <param name="value"></param>
        /// <param name="columnOptionsPropertyRowView"></param>
        private void SetTableOptionValue(BcfRowView columnRowView, object value, TableOptionsPropertyRowViewModel columnOptionsPropertyRowView)
        {
            // 先頭フィールド（未選択）など
            if (string.IsNullOrWhiteSpace(value?.ToString()))
            {
                // Blank input, such as the unselected first entry, returns before any row is
                // created.
                return;
            }
            // Only the row creation runs inside Perform, labelled "Add Table Option".
            Perform(() =>
            {
                // 行の追加
                var row = DataSet.TableOptionTable.CreateNewRow();
                // The option row is keyed by the property id and the owning table's id.
                row.TableOptionsPropertyId = columnOptionsPropertyRowView.TableOptionsPropertyId;
                // This cast throws InvalidCastException if the row view is not a
                // TableRowViewModel.
                row.TableId = ((TableRowViewModel)columnRowView).TableId;
                row.ValueCode = value.ToString();
                // The text form of value becomes ValueCode before the row is added.
                row.AddToTable();
            }, "Add Table Option");
        }

        /// <summary>
        /// バリデータ固有オプション行ビュー表示用
        /// </summary>
        /// <param name="ruleOptionsPropertyRowView"></param>
        /// <param name="isSelect"></param>
        internal void SetUpRuleOption(RuleOptionsPropertyRowViewModel ruleOptionsPropertyRowView, bool isSelect)
        {
            // This works like SetUpColumnOption, but for the rows of RuleTable and the flag on
            // RuleBindingSource.
            RuleBindingSource.RuleOptionIsSelect = isSelect;
            if (isSelect)
            {
                // 選択リストを記憶する場合
                foreach (var columnRowView in new BcfRowView(DataSet.RuleTable.AsEnumerable()).OfType<RuleRowViewModel>())
                {
                    // OfType keeps only RuleRowViewModel items, and a rule that already has a
                    // setting for this option name is left untouched.
                    var setting = columnRowView.GetSetting(ruleOptionsPropertyRowView.Name);
                    if (setting == null)
                    {
                        // Rules without the option receive a null value tagged with
                        // RuleOptionsPropertyId.
                        columnRowView.SetValue(ruleOptionsPropertyRowView.Name, null, ruleOptionsPropertyRowView.RuleOptionsPropertyId);
                    }
                }
            }
            else
            {
                // 全テーブルビューを更新
                UpdateAllTableView(ruleOptionsPropertyRowView.Name);
            }
            // The same two refreshes close both branches: a full reset of the rule option list,
            // then the current option-property item.
            RuleOptionBindingSource.ResetBindings(false);
            RuleOptionsPropertyBindingSource.ResetCurrentItem();
        }

        /// <summary>
        /// バリデータに特定種別選択リストの行を追加する
        /// </summary>
        /// <param name="ruleRowView"></param>
        /// <param name="value"></param>
        /// <param name="ruleOptionsPropertyRowView"></param>
        private void SetRuleOptionValue(BcfRowView ruleRowView, object value, RuleOptionsPropertyRowViewModel ruleOptionsPropertyRowView)
        {
            // 先頭フィールド（未選択）など
            if (string.IsNullOrWhiteSpace(value?.ToString()))
            {
                // Blank values, such as the unselected first entry, create no rule option row.
                return;
            }
            // The row is created inside Perform labelled "Add Rule Option".
            Perform(() =>
            {
                // 行の追加
                var row = DataSet.RuleOptionTable.CreateNewRow();
                // This links the new row to the rule option property by its id.
                row.RuleOptionsPropertyId = ruleOptionsPropertyRowView.RuleOptionsPropertyId;
                // RuleId is filled from the row view's ValidatorId. The cast throws
                // InvalidCastException if ruleRowView is not a RuleRowViewModel.
                row.RuleId = ((RuleRowViewModel)ruleRowView).ValidatorId;
                row.ValueCode = value.ToString();
                // The row is added only after ValueCode holds value's text.
                row.AddToTable();
            }, "Add Rule Option");
        }

        /// <summary>
        /// 関連固有オプション行ビュー表示用
        /// </summary>
        /// <param name="columnOptionsPropertyRowView"></param>
        /// <param name="isSelect"></param>
        internal void SetUpRelationOption(RelationOptionsPropertyRowViewModel columnOptionsPropertyRowView, bool isSelect)
        {
            // This works like SetUpColumnOption, but for RelationTable rows and the flag on
            // RelationBindingSource.
            RelationBindingSource.RelationOptionIsSelect = isSelect;
            if (isSelect)
            {
                // 選択リストを記憶する場合
                foreach (var columnRowView in new BcfRowView(DataSet.RelationTable.AsEnumerable()).OfType<RelationRowViewModel>())
                {
                    // OfType keeps only RelationRowViewModel items, and a relation with an
                    // existing setting for this option name is skipped.
                    var setting = columnRowView.GetSetting(columnOptionsPropertyRowView.Name);
                    if (setting == null)
                    {
                        // Relations without the option receive a null value tagged with
                        // RelationOptionsPropertyId.
                        columnRowView.SetValue(columnOptionsPropertyRowView.Name, null, columnOptionsPropertyRowView.RelationOptionsPropertyId);
                    }
                }
            }
            else
            {
                // 全テーブルビューを更新
                UpdateAllTableView(columnOptionsPropertyRowView.Name);
            }
            // Both branches end by resetting the relation option list and re-reading the current
            // relation option property.
            RelationOptionBindingSource.ResetBindings(false);
            RelationOptionsPropertyBindingSource.ResetCurrentItem();
        }

        /// <summary>
        /// 関連に特定種別選択リストの行を追加する
        /// </summary>
        /// <param name="relationRowView"></param>
        /// <param name="value"></param>
        /// <param name="relationOptionsPropertyRowView"></param>
        private void SetRelationOptionValue(BcfRowView relationRowView, object value, RelationOptionsPropertyRowViewModel relationOptionsPropertyRowView)
        {
            // 先頭フィールド（未選択）など
            if (string.IsNullOrWhiteSpace(value?.ToString()))
            {
                // Blank input, such as the unselected first entry, adds nothing.
                return;
            }
            // The row creation runs inside Perform labelled "Add Relation Option".
            Perform(() =>
            {
                // 行の追加
                var row = DataSet.RelationOptionTable.CreateNewRow();
                row.RelationOptionsPropertyId = relationOptionsPropertyRowView.RelationOptionsPropertyId;
                // This cast throws InvalidCastException if relationRowView is not a
                // RelationRowViewModel. RelationId ties the option row to that relation.
                row.RelationId = ((RelationRowViewModel)relationRowView).RelationId;
                row.ValueCode = value.ToString();
                // The row is added after ValueCode is set from value's text.
                row.AddToTable();
            }, "Add Relation Option");
        }
    }
}
