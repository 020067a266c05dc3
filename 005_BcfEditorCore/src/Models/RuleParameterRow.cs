/*
 * RuleParameterRow is a typed row whose properties read and write cells through the column
 * accessors of its RuleParameterTable. Through IParameterRow it gives ValidatorParameterId as
 * ParameterId, no column row of its own, and the table row of its parent rule. The parent rule,
 * the source column and the child relation-step rows are all reached through relations on the
 * table's data set. UpdateRow and UpdatePoco copy the same ten editable columns between the row
 * and an IValidatorParameterPoco, in opposite directions. ToPoco creates a fresh POCO and fills it
 * through UpdatePoco, so the two directions always stay symmetric.
 */
using MelbeBex.BusinessModel;
using System;
using System.Linq;
using System.Collections.Generic;

using BcfEditor.Core.Pocos;
using BcfEditor.Core.Types;

namespace BcfEditor.Core.Models
{
    /// <summary>
    /// バリデータパラメータの行クラスを表します。
    /// </summary>
    public class RuleParameterRow : EditorRowBase, IParameterRow
    {
        // ================================================================
        // プロパティ

        public override string ToUiName()
        {
            // Combines the parameter Name with the parent rule's own UI name. For example, Name
            // "Max" under a rule named "Rule A" gives `Parameter "Max" of Rule A`. A parent
            // RuleRow must be set before this is called.
            return $"Parameter \"{Name}\" of {RuleRow.ToUiName()}";
        }


        // IParameterRow

        public Guid ParameterId => this.ValidatorParameterId;

        /// <summary>
        /// This is a plain auto-property with no column behind it. Neither UpdateRow nor UpdatePoco
        /// copies it, so it is not stored with the row's cells.
        /// </summary>
        public bool ConcatValue { get; set; }

        /// <summary>
        /// A rule parameter is not tied to a column of its own, so IParameterRow always gets null
        /// here.
        /// </summary>
        public ColumnRow ColumnRow => null;

        /// <summary>
        /// The table is found by going through the parent rule, so it also needs RuleRow to be set.
        /// </summary>
        public TableRow TableRow => this.RuleRow.TableRow;

        /// <summary>
        /// ToArray takes a snapshot of the current step rows. Steps added or removed later do not
        /// change an array that has already been returned.
        /// </summary>
        public BcfRow[] RelationStepRowArray => RelationStepRows.ToArray();


        /// <summary>
        /// Returns this row followed by its relation-step rows. With two steps the sequence is
        /// [this, step1, step2]. Concat is deferred, so the steps are enumerated only when the
        /// result is enumerated.
        /// </summary>
        public IEnumerable<BcfRow> WithClonableChildRows()
        {
            return
                new BcfRow[] { this }
                .Concat(RelationStepRows);
        }

        // ================================================================
        protected internal RuleParameterRow(BcfRowBuilder builder) : base(builder) { }

        /// <summary>
        /// このレコードが属するテーブルを取得します。
        /// </summary>
        public new RuleParameterTable Table { get { return (RuleParameterTable)base.Table; } }
        /// <summary>
        /// ValidatorParameterId列の値を取得します。
        /// </summary>
        public Guid ValidatorParameterId { get { return GetValue(Table.ColumnValidatorParameterId); } }
        /// <summary>
        /// ValidatorId列の値を取得または設定します。
        /// </summary>
        public Guid ValidatorId { get { return GetValue(Table.ColumnValidatorId); } set { SetValue(Table.ColumnValidatorId, value); } }
        /// <summary>
        /// Name列の値を取得または設定します。
        /// </summary>
        public string Name { get { return GetValue(Table.ColumnName); } set { SetValue(Table.ColumnName, value); } }
        /// <summary>
        /// 並び順の列の値を取得または設定します。
        /// </summary>
        public int IntSequence { get { return GetValue(Table.ColumnIntSequence); } set { SetValue(Table.ColumnIntSequence, value); } }
        /// <summary>
        /// Position列の値を取得または設定します。
        /// </summary>
        public int Position { get { return GetValue(Table.ColumnPosition); } set { SetValue(Table.ColumnPosition, value); } }
        /// <summary>
        /// アクセスパス列の値を取得または設定します。
        /// </summary>
        public string AccessPathString { get { return GetValue(Table.ColumnAccessPathString); } set { SetValue(Table.ColumnAccessPathString, value); } }
        /// <summary>
        /// 値列の値を取得または設定します。
        /// </summary>
        public string ValueString { get { return GetValue(Table.ColumnValueString); } set { SetValue(Table.ColumnValueString, value); } }
        /// <summary>
        /// SourceColumnId列の値を取得または設定します。
        /// </summary>
        public Guid? SourceColumnId { get { return GetValue(Table.ColumnSourceColumnId); } set { SetValue(Table.ColumnSourceColumnId, value); } }
        /// <summary>
        /// 複数アクセス列の値を取得します。
        /// </summary>
        public bool AccessToMany { get { return GetValue(Table.ColumnAccessToMany); } }
        /// <summary>
        /// TagCells列の値を取得または設定します。
        /// </summary>
        public bool TagCells { get { return GetValue(Table.ColumnTagCells); } set { SetValue(Table.ColumnTagCells, value); } }
        /// <summary>
        /// 指定アクセス列の値を取得または設定します。
        /// </summary>
        public string AccessPathMan { get { return GetValue(Table.ColumnAccessPathMan); } set { SetValue(Table.ColumnAccessPathMan, value); } }
        /// <summary>
        /// Summary列の値を取得または設定します。
        /// </summary>
        public string Summary { get { return GetValue(Table.ColumnSummary); } set { SetValue(Table.ColumnSummary, value); } }
        /// <summary>
        /// アクセスパスパーザ結果列の値を取得します。
        /// </summary>
        public AccessPathParserResult AccessPathParserResult { get { return GetValue(Table.ColumnAccessPathParserResult); } }
        /// <summary>
        /// 参照テーブルの順序列の値を取得します。
        /// </summary>
        public int TablePosition { get { return GetValue(Table.ColumnTablePosition); } }
        /// <summary>
        /// 参照テーブル名列の値を取得します。
        /// </summary>
        public string TableName { get { return GetValue(Table.ColumnTableName); } }
        /// <summary>
        /// 参照バリデータの順序列の値を取得します。
        /// </summary>
        public int ValidatorPosition { get { return GetValue(Table.ColumnValidatorPosition); } }
        /// <summary>
        /// 参照バリデータ名列の値を取得します。
        /// </summary>
        public string ValidatorName { get { return GetValue(Table.ColumnValidatorName); } }
        /// <summary>
        /// 代替値式列の値を取得します。
        /// </summary>
        public BcfDefaultValueExpression ValueExpression { get { return GetValue(Table.ColumnValueExpression); } }
        /// <summary>
        /// 指定値（事前処理）列の値を取得します。
        /// </summary>
        public BcfType SourceColumnTypeAlt { get { return GetValue(Table.ColumnSourceColumnTypeAlt); } }
        /// <summary>
        /// 指定値（事前処理） CSharpコード 列の値を取得します。
        /// </summary>
        public string SourceColumnTypeAltCsCode { get { return GetValue(Table.ColumnSourceColumnTypeAltCsCode); } }
        /// <summary>
        /// 戻り値がnullのとき事前処理値を使う列の値を取得します。
        /// </summary>
        public bool InitWithFallback { get { return GetValue(Table.ColumnInitWithFallback); } }
        /// <summary>
        /// 出力値の型列の値を取得します。
        /// </summary>
        public BcfType ParameterType { get { return GetValue(Table.ColumnParameterType); } }
        /// <summary>
        /// 出力値の型 CSharpコード 列の値を取得または設定します。
        /// </summary>
        public string ParameterTypeCode { get { return GetValue(Table.ColumnParameterTypeCode); } set { SetValue(Table.ColumnParameterTypeCode, value); } }
        /// <summary>
        /// 型（指定値と関数戻り値の共通型）列の値を取得します。
        /// </summary>
        public BcfType ParameterTypeMan { get { return GetValue(Table.ColumnParameterTypeMan); } }
        /// <summary>
        /// 型（指定値と関数戻り値の共通型） CSharpコード 列の値を取得または設定します。
        /// </summary>
        public string ParameterTypeManCode { get { return GetValue(Table.ColumnParameterTypeManCode); } set { SetValue(Table.ColumnParameterTypeManCode, value); } }
        /// <summary>
        /// 式列の値を取得または設定します。
        /// </summary>
        public string FunctionCsCode { get { return GetValue(Table.ColumnFunctionCsCode); } set { SetValue(Table.ColumnFunctionCsCode, value); } }
        /// <summary>
        /// 式式列の値を取得します。
        /// </summary>
        public BcfExpression FunctionExpression { get { return GetValue(Table.ColumnFunctionExpression); } }
        /// <summary>
        /// アクセスパス列の値を取得します。
        /// </summary>
        public string ParameterAccessPathCode { get { return GetValue(Table.ColumnParameterAccessPathCode); } }

        // 子リレーションValidatorParameterRelationStepsInParameterRelationを介して、関連付けられたValidatorParameterRelationStepRowオブジェクトを取得します。
        public BcfChildRelationCell<ValidatorParameterRelationStepRow> RelationStepRows => (BcfChildRelationCell<ValidatorParameterRelationStepRow>)GetChildRows(Table.DataSet.ValidatorParameterRelationStepsInParameterRelation);

        // 親リレーションValidatorParametersInValidatorRelationを介して、対象のRuleRowオブジェクトを取得または設定します。
        public RuleRow RuleRow { get { return (RuleRow)GetParentRow(Table.DataSet.ValidatorParametersInValidatorRelation); } set { SetParentRow(Table.DataSet.ValidatorParametersInValidatorRelation, value); } }
        // 親リレーションValidatorParameterSourceInColumnRelationを介して、対象のColumnRowオブジェクトを取得または設定します。
        public ColumnRow SourceColumnRow { get { return (ColumnRow)GetParentRow(Table.DataSet.ValidatorParameterSourceInColumnRelation); } set { SetParentRow(Table.DataSet.ValidatorParameterSourceInColumnRelation, value); } }

        // ================================================================
        #region データ更新

        /// <summary>
        /// データレコードの値をこのインスタンスに設定します。
        /// </summary>
        /// <param name="source">コピー元のValidatorParameterPocoインスタンス。</param>
        public RuleParameterRow UpdateRow(IValidatorParameterPoco source)
        {
            // A null source is rejected before any cell is written, so the row is never left half
            // updated.
            if (source == null) throw new ArgumentNullException(nameof(source));

            // Table casts base.Table on every access, so it is read once and reused for all ten
            // writes.
            var t = Table;
            // Only the editable columns are copied. Derived columns such as
            // AccessPathParserResult, ParameterType or TableName are not written here.
            // ValidatorParameterId has no setter in this class, so this method is one of the ways
            // its value is set.
            SetValue(t.ColumnValidatorParameterId, source.ValidatorParameterId);
            SetValue(t.ColumnValidatorId, source.ValidatorId);
            SetValue(t.ColumnName, source.Name);
            SetValue(t.ColumnValueString, source.ValueString);
            // SourceColumnId is nullable. A null from the source clears the cell rather than being
            // skipped.
            SetValue(t.ColumnSourceColumnId, source.SourceColumnId);
            SetValue(t.ColumnTagCells, source.TagCells);
            SetValue(t.ColumnAccessPathMan, source.AccessPathMan);
            SetValue(t.ColumnSummary, source.Summary);
            SetValue(t.ColumnParameterTypeManCode, source.ParameterTypeManCode);
            SetValue(t.ColumnFunctionCsCode, source.FunctionCsCode);
            // Returning the row lets a caller chain further calls after loading values.
            return this;
        }

        /// <summary>
        /// 要素値を指定したValidatorParameterPococのインスタンスを作成します。
        /// </summary>
        /// <typeparam name="TPoco">取得するPOCOの型。</typeparam>
        public TPoco ToPoco<TPoco>() where TPoco : IValidatorParameterPoco, new()
        {
            // The new() constraint is what allows the POCO to be created here without knowing its
            // concrete type.
            var poco = new TPoco();
            // The returned row is ignored because UpdatePoco fills the POCO in place.
            UpdatePoco(poco);
            return poco;
        }

        /// <summary>
        /// この要素値を指定したValidatorParameterPocoのインスタンスにコピーします。
        /// </summary>
        public RuleParameterRow UpdatePoco(IValidatorParameterPoco target)
        {
            // A null target is rejected before any property is assigned.
            if (target == null) throw new ArgumentNullException(nameof(target));

            // The same ten columns are read in the same order that UpdateRow writes them. Calling
            // ToPoco on one row and then UpdateRow on another therefore carries exactly those
            // columns across.
            var t = Table;
            target.ValidatorParameterId = GetValue(t.ColumnValidatorParameterId);
            target.ValidatorId = GetValue(t.ColumnValidatorId);
            target.Name = GetValue(t.ColumnName);
            target.ValueString = GetValue(t.ColumnValueString);
            // The nullable SourceColumnId is passed through as it is, so a null cell gives a null
            // on the POCO.
            target.SourceColumnId = GetValue(t.ColumnSourceColumnId);
            target.TagCells = GetValue(t.ColumnTagCells);
            target.AccessPathMan = GetValue(t.ColumnAccessPathMan);
            target.Summary = GetValue(t.ColumnSummary);
            target.ParameterTypeManCode = GetValue(t.ColumnParameterTypeManCode);
            target.FunctionCsCode = GetValue(t.ColumnFunctionCsCode);
            return this;
        }

        #endregion
    }
}
