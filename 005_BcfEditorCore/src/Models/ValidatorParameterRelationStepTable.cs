/*
 * Holds the relation-step rows of validator parameters and exposes their six columns as typed
 * schema properties. InitializeSchemaProperties looks the columns up by name, and it must run
 * before any Column property is used, since each one is null until then. GetRowsOrdered sorts the
 * steps through their parameter, rule and table. Load inserts or updates a row: it looks up the
 * POCO's id, then either updates the row it finds or calls AddNewRow. AddNewRow builds a detached
 * row, assigns its sequence, copies the POCO values and only then adds the row to the table.
 */
using MelbeBex.BusinessModel;
using System;
using System.Collections.Generic;
using System.Linq;

using BcfEditor.Core.Pocos;

namespace BcfEditor.Core.Models
{
    // ------------------------------------------------------------
    // ValidatorParameterRelationStepTable
    // ------------------------------------------------------------

    public partial class ValidatorParameterRelationStepTable : EditorTableBase<ValidatorParameterRelationStepRow, ProjectTableOptions>
    {
        /// <inheritdoc/>
        public override IEnumerable<ValidatorParameterRelationStepRow> GetRowsOrdered()
        {
            // Steps are ordered by the position of the rule's table, then the rule's position,
            // then the parameter's position, and last by the step's own IntSequence. For example,
            // in one parameter, steps with IntSequence 2 and 1 come out as 1 then 2. Every step
            // needs a parameter that has a rule and a table, because the sort follows each of
            // those links.
            return
                this.AsQueryable()
                .OrderBy(r => r.ParameterRow.RuleRow.TableRow.Position)
                .ThenBy(r => r.ParameterRow.RuleRow.Position)
                .ThenBy(r => r.ParameterRow.Position)
                .ThenBy(r => r.IntSequence);
        }
    }

    /// <summary>
    /// バリデータパラメーターリレーションステップテーブルクラスを表します。
    /// </summary>
    public partial class ValidatorParameterRelationStepTable
    {
        /// <summary>
        /// DataSetにアクセスするストロング アクセサーを取得します。
        /// </summary>
        new public ProjectDataSet DataSet { get { return (ProjectDataSet)base.DataSet; } }
        
        #region スキーマプロパティー

        /// <summary>
        /// ValidatorParameterRelationStepId列のスキーマインスタンスを取得または設定します。
        /// </summary>
        public BcfColumn<Guid, ProjectColumnOptions> ColumnValidatorParameterRelationStepId { get; private set; }
        /// <summary>
        /// ParameterId列のスキーマインスタンスを取得または設定します。
        /// </summary>
        public BcfColumn<Guid, ProjectColumnOptions> ColumnParameterId { get; private set; }
        /// <summary>
        /// RelationId列のスキーマインスタンスを取得または設定します。
        /// </summary>
        public BcfColumn<Guid?, ProjectColumnOptions> ColumnRelationId { get; private set; }
        /// <summary>
        /// ToMany列のスキーマインスタンスを取得または設定します。
        /// </summary>
        public BcfColumn<bool, ProjectColumnOptions> ColumnToMany { get; private set; }
        /// <summary>
        /// IntSequence列のスキーマインスタンスを取得または設定します。
        /// </summary>
        public BcfColumn<int, ProjectColumnOptions> ColumnIntSequence { get; private set; }
        /// <summary>
        /// DistinctRow列のスキーマインスタンスを取得または設定します。
        /// </summary>
        public BcfColumn<bool, ProjectColumnOptions> ColumnDistinctRow { get; private set; }

        /// <summary>
        /// スキーマプロパティーを初期化します。
        /// </summary>
        internal void InitializeSchemaProperties()
        {
            // Each column is found by its name and cast to its exact BcfColumn type. A column of a
            // different generic type fails the cast. The setters are private, so this method is
            // the only place in this file that assigns these properties.
            ColumnValidatorParameterRelationStepId = (BcfColumn<Guid, ProjectColumnOptions>)Columns["ValidatorParameterRelationStepId"];
            ColumnParameterId = (BcfColumn<Guid, ProjectColumnOptions>)Columns["ParameterId"];
            ColumnRelationId = (BcfColumn<Guid?, ProjectColumnOptions>)Columns["RelationId"];
            ColumnToMany = (BcfColumn<bool, ProjectColumnOptions>)Columns["ToMany"];
            ColumnIntSequence = (BcfColumn<int, ProjectColumnOptions>)Columns["IntSequence"];
            ColumnDistinctRow = (BcfColumn<bool, ProjectColumnOptions>)Columns["DistinctRow"];
        }

        #endregion

        /// <summary>
        /// ValidatorParameterRelationStepテーブルクラスのインスタンスを初期化します。
        /// </summary>
        protected internal ValidatorParameterRelationStepTable(BcfTableBuilder builder) : base(builder) { }

        /// <summary>
        /// 新しいValidatorParameterRelationStepRowのBcfRow派生クラスのインスタンスを作成します。
        /// </summary>
        /// <param name="builder">RowBuilderオブジェクトへの参照。</param>
        protected override ValidatorParameterRelationStepRow CreateRow(BcfRowBuilder builder)
        {
            // This is the row factory that lets the base table create typed
            // ValidatorParameterRelationStepRow objects.
            return new ValidatorParameterRelationStepRow(builder);
        }

        /// <summary>
        /// プライマリキー値でDataRowを見つけます。
        /// </summary>
        /// <param name="validatorParameterRelationStepId">validatorParameterRelationStepId値の１つ。</param>
        public ValidatorParameterRelationStepRow FindByPrimaryKey(Guid validatorParameterRelationStepId)
        {
            // The key lookup result is cast to the typed row. Load treats a null result as meaning
            // the row does not exist yet.
            return (ValidatorParameterRelationStepRow)PrimaryKey.Find(validatorParameterRelationStepId);
        }

        /// <summary>
        /// 指定したデータレコードでテーブルレコードを更新します。 指定したデータレコードが存在しない場合、追加します。
        /// </summary>
        /// <param name="source">コピー元のValidatorParameterRelationStepPocoインスタンス。</param>
        public ValidatorParameterRelationStepRow Load(IValidatorParameterRelationStepPoco source)
        {
            // A null source is rejected before the lookup runs.
            if (source == null) throw new ArgumentNullException(nameof(source));

            // The POCO's ValidatorParameterRelationStepId decides whether this call adds a row or
            // updates one.
            var result = FindByPrimaryKey(source.ValidatorParameterRelationStepId);
            if (result is null)
            {
                // When no row has this id, a new row is created and added instead of updated.
                return AddNewRow(source);
            }
            // An existing row is updated in place, so references to it that are already held stay
            // valid.
            result.UpdateRow(source);
            return result;
        }

        /// <summary>
        /// ValidatorParameterRelationStepRow派生クラスのインスタンスを作成、テーブルに追加します。
        /// </summary>
        /// <param name="source">コピー元のValidatorParameterRelationStepPocoインスタンス。</param>
        public ValidatorParameterRelationStepRow AddNewRow(IValidatorParameterRelationStepPoco source)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));

            // The new row is not part of the table until AddToTable is called below.
            ValidatorParameterRelationStepRow newRow = CreateNewRow(false);
            // IntSequence is given the next sequence value, or its default, before the POCO values
            // are copied in.
            newRow.Cells[ColumnIntSequence].SetNextFromSequenceOrDefaultValue();
            newRow.UpdateRow(source);
            // The row is added only after its values are set, so it joins the table already
            // filled.
            newRow.AddToTable();
            return newRow;
        }
    }
}
