/*
 * Describes one column of a table: subclasses supply value creation, defaults, sequences,
 * conversion and visiting, while this base holds a packed flags word and the data that routes a
 * value change to dependent calculators. _flags keeps the column index in its low bits and yes/no
 * options in single higher bits, read by the boolean properties. MergeColumnSteps, given a
 * LinkRegister, turns the steps recorded for this column into direct calculator targets plus a
 * tree of reversed relation steps. GetDependentCells and OnObservedChanged then walk those
 * structures from a changed row to reach calculators in the same row or in related rows.
 * CreateRelationKeySetter and AddIndex set up key handling that IsParentKeyColumn,
 * IsChildKeyColumn and UpdateIndexes3 use.
 */
namespace MelbeBex.BusinessModel
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using JetBrains.Annotations;
    using MelbeBex.BusinessModel.Internals;

    /// <summary>
    /// <see cref="BcfTable"/> の列を表します。
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("'{Name}' {ValueType}")]
    public abstract class BcfColumn
    {
        /// <summary>
        /// The index occupies bits 0 to 14, so it ranges from 0 to 32767 and always fits in a
        /// short; every other mask sits above bit 15.
        /// </summary>
        internal const int IndexMask                  = 0b_0000_0000_0000_0000_0111_1111_1111_1111;
        internal const int HasDiscardActionMask       = 0b_0000_0000_0000_0001_0000_0000_0000_0000;
        internal const int AllowNullMask              = 0b_0000_0000_0000_0010_0000_0000_0000_0000;
        internal const int IncludeInUndoMask          = 0b_0000_0000_0000_0100_0000_0000_0000_0000;
        internal const int HasValueConstraintsMask    = 0b_0000_0000_0000_1000_0000_0000_0000_0000;
        internal const int HasSurrogateMask           = 0b_0000_0000_0001_0000_0000_0000_0000_0000;
        internal const int ShouldPersistMask          = 0b_0000_0000_0010_0000_0000_0000_0000_0000;
        internal const int IsRelationKeyColumnMask    = 0b_0000_0000_0100_0000_0000_0000_0000_0000;
        internal const int HasTriggerMask             = 0b_0000_0000_1000_0000_0000_0000_0000_0000;
        internal const int IsOptimizerColumnMask      = 0b_0000_0001_0000_0000_0000_0000_0000_0000;
        internal const int HasFormatterMask           = 0b_0000_0010_0000_0000_0000_0000_0000_0000;
        internal const int IsPrimaryKeyColumnMask     = 0b_0000_0100_0000_0000_0000_0000_0000_0000;
        /// <summary>
        /// Combines the primary-key bit and the relation-key bit, so IsKeyColumn is true when
        /// either one is set.
        /// </summary>
        internal const int IsKeyColumnMask            = 0b_0000_0100_0100_0000_0000_0000_0000_0000;
        internal const int HasConverterMask           = 0b_0000_1000_0000_0000_0000_0000_0000_0000;
        internal const int HasSequenceMask            = 0b_0001_0000_0000_0000_0000_0000_0000_0000;
        /// <summary>
        /// Holds the index together with all option bits; SetFlags overwrites the whole word, index
        /// included.
        /// </summary>
        private int _flags;

        /// <summary>
        /// Calculators that depend on this column in the same row, with no relation between them;
        /// null when there are none, so the walkers can skip the work.
        /// </summary>
        [CanBeNull]
        private BcfCalculator[] _reverseTargetSteps;

        /// <summary>
        /// Roots of the tree of reversed relation paths from this column to dependent calculators
        /// in other rows; null when there are none.
        /// </summary>
        [CanBeNull]
        private ReverseRelationStep[] _reverseRelationSteps;

        /// <summary>
        /// この列が属するテーブルを取得します。
        /// </summary>
        [NotNull]
        public abstract BcfTable Table { get; }
        internal abstract BcfColumn CreateTempColumn(BcfTable bcfTable, short index);

        /// <summary>
        /// この列の名前を取得します。
        /// </summary>
        [NotNull]
        public abstract string Name { get; }

        internal abstract BcfFunction GetFunction();

        internal abstract BcfCell CreateCell(BcfRow row);

        internal abstract object GetNextFromSequenceOrDefaultValueObject();

        /// <summary>
        /// この列が期待しているデータオブジェクトの型を取得します。
        /// </summary>
        /// <remarks>データオブジェクトはnullであることを主張しない。</remarks>
        public abstract System.Type DataType { get; }

        /// <summary>
        /// この列の値であるnullでも <see cref="BcfCell"/> が値を生成した時のnullを区別しない場合の型を取得します。
        /// </summary>
        public abstract System.Type ValueType { get; }

        /// <summary>
        /// 値の型がクラスであれば <see langword="true"/>、そうでなければ <see langword="false"/>。
        /// </summary>
        public abstract bool ValueTypeIsClass { get; }

        /// <summary>
        /// 値の型がnull許容な構造体型であれば <see langword="true"/>、そうでなければ <see langword="false"/>。
        /// </summary>
        public abstract bool ValueTypeIsNullableStruct { get; }

        /// <summary>
        /// 値の型がnull許容でない構造体型型であれば <see langword="true"/>、そうでなければ <see langword="false"/>。
        /// </summary>
        public abstract bool ValueTypeIsNotNullableStruct { get; }

        /// <summary>
        /// 指定した行の値を無効化します。
        /// </summary>
        /// <remarks>
        /// まだ値が生成されていない場合は何もしません。
        /// </remarks>
        internal abstract void DiscardValue(BcfRow row);

        internal abstract void DiscardValueObject(object valueObject);

        /// <summary>
        /// この列がデフォルト値を持っていたら <see langword="true"/>。
        /// </summary>
        public abstract bool HasDefaultValue { get; }

        internal abstract void AcceptSequence(BcfRow row);
        internal abstract void ResetSequence();

        public abstract object GetDefaultValue();

        internal abstract void EnforceKeyColumnOptions();

        internal abstract bool TryConvertAndFormatInternal(
            object value,
            out object result);

        internal abstract void CheapCopy(BcfRow sourceRow, BcfRow targetRow);

        /// <summary>
        /// Replaces the index and every option bit at once; a later SetFlag changes only the bit it
        /// names.
        /// </summary>
        internal void SetFlags(int flags)
        {
            _flags = flags;
        }

        /// <summary>
        /// Sets or clears only the bits in mask; for example SetFlag(false, AllowNullMask) clears
        /// bit 17 and keeps the index and all other bits.
        /// </summary>
        internal void SetFlag(bool value, int mask)
        {
            if (value)
            {
                _flags |= mask;
            }
            else
            {
                _flags &= ~mask;
            }
        }

        /// <summary>
        /// この列の <see cref="BcfColumnId"/> を取得します。
        /// </summary>
        public BcfColumnId ColumnId
        {
            // Pairs the owning table's index with this column's index.
            get { return new BcfColumnId(Table.Index, Index); }
        }

        /// <summary>
        /// この <see cref="BcfColumn"/> の <see cref="BcfTable"/> に <see cref="BcfColumnCollection.Add"/> した順序を表す0以上の整数値を取得します。
        /// </summary>
        public short Index => (short)(_flags & IndexMask);

        /// <summary>
        /// Every step with no relation step adds its calculator as a direct target. A step with
        /// relations is replayed from its first relation to its last, and at each level a node with
        /// the same relation and the opposite ToMany is reused, otherwise created. The calculator
        /// is then attached to the deepest node. For example, two calculators that reach this
        /// column through the same to-many relation R share one root node for R with ToMany false,
        /// and both become targets of that node.
        /// </summary>
        internal void MergeColumnSteps(LinkRegister linkRegister)
        {
            LinkedList<ColumnStep> steps;
            // With no registered steps, the method returns without touching either field.
            if (!linkRegister.Columns.TryGetValue(this, out steps))
            {
                return;
            }

            var reverseRelationSteps = new List<ReverseRelationStep>();
            // Compares calculators by reference, so a calculator reached directly by several steps
            // is stored only once.
            var reverseTargetSteps = new HashSet<BcfCalculator>(ReferenceComparer<BcfCalculator>.Default);
            foreach (var step in steps)
            {
                if (step.RelationStep == null)
                {
                    reverseTargetSteps.Add(step.Parameter.Calculator);
                }
                else
                {
                    var currentStep = step.RelationStep;
                    ReverseRelationStep current = null;
                    foreach (var rvStep in reverseRelationSteps)
                    {
                        // A node holds the reverse of a forward step, so a match needs the same
                        // relation and the inverted direction.
                        if (rvStep.Relation == currentStep.Relation && rvStep.ToMany == !currentStep.ToMany)
                        {
                            current = rvStep;
                            break;
                        }
                    }
                    if (current == null)
                    {
                        current = CreateReverseRelationStep(null, currentStep, reverseRelationSteps);
                    }
                    // Tracks the deepest node so far while the forward path is extended one
                    // relation at a time.
                    var lastReverseStep = current;

                    foreach (var relationStepBase in currentStep)
                    {
                        current = null;
                        foreach (var rvStep in lastReverseStep.NextSteps)
                        {
                            if (rvStep.Relation == relationStepBase.Relation &&
                                rvStep.ToMany == !relationStepBase.ToMany)
                            {
                                current = rvStep;
                                break;
                            }
                        }
                        // Reuses a matching child node of the current node or creates one under
                        // it, so paths with a shared prefix share nodes.
                        lastReverseStep = current ?? CreateReverseRelationStep(lastReverseStep, relationStepBase, reverseRelationSteps);
                    }
                    lastReverseStep.AddTarget(step.Parameter.Calculator);
                }
            }
            // Empty results become null, which GetDependentCells and OnObservedChanged test to
            // skip work.
            _reverseRelationSteps = reverseRelationSteps.Count == 0 ? null : reverseRelationSteps.ToArray();
            _reverseTargetSteps = reverseTargetSteps.Count == 0 ? null : reverseTargetSteps.ToArray();
        }

        /// <summary>
        /// Builds the reversed node for parentStep and adds it as a new root when there is no
        /// parent node, or as a child of lastReverseStep.
        /// </summary>
        private static ReverseRelationStep CreateReverseRelationStep(
            ReverseRelationStep lastReverseStep,
            RelationStepBase parentStep,
            List<ReverseRelationStep> reverseRelationSteps)
        {
            var retval = new ReverseRelationStep(parentStep.Relation, !parentStep.ToMany);
            if (lastReverseStep == null)
            {
                reverseRelationSteps.Add(retval);
            }
            else
            {
                lastReverseStep.AddNext(retval);
            }
            return retval;
        }
        /// <summary>
        /// In the shown code it is assigned only by CreateRelationKeySetter; its ToChildRelations
        /// and ToParentRelations decide IsParentKeyColumn and IsChildKeyColumn.
        /// </summary>
        [CanBeNull]
        internal RelationKeySetter RelationKeySetter { get; private set; }

        /// <summary>
        /// 取得した <see cref="BcfCell"/> の <see cref="BcfCell.Changed"/> を <see langword="true"/> にした時に、親行であれば <see cref="BcfRelationObserver.Raise"/> を、
        /// 子行であれば <see cref="BcfParentRelationObserver.Raise"/> を呼ぶ。
        /// </summary>
        public bool IsKeyColumn => (_flags & IsKeyColumnMask)!=0;
        /// <summary>
        /// 取得した <see cref="BcfCell"/> の <see cref="BcfCell.Changed"/> を <see langword="true"/> にした時に、 <see cref="BcfRelationObserver.Raise"/> もしくは <see cref="BcfParentRelationObserver.Raise"/> を呼ぶ。
        /// </summary>
        public bool IsRelationKeyColumn
        {
            get { return (_flags & IsRelationKeyColumnMask) != 0; }
            private set { SetFlag(value, IsRelationKeyColumnMask); }
        }

        /// <summary>
        /// 親行に所属していれば <see langword="true"/>
        /// </summary>
        public bool IsParentKeyColumn => IsRelationKeyColumn && RelationKeySetter.ToChildRelations.Length != 0;

        /// <summary>
        /// 子行に所属していれば <see langword="true"/>
        /// </summary>
        public bool IsChildKeyColumn => IsRelationKeyColumn && RelationKeySetter.ToParentRelations.Length != 0;

        /// <summary>
        /// 主キーの構成列であれば <see langword="true"/>。
        /// </summary>
        public bool IsPrimaryKeyColumn
        {
            get { return (_flags & IsPrimaryKeyColumnMask) != 0; }
            internal set { SetFlag(value, IsPrimaryKeyColumnMask); }
        }

        /// <summary>
        /// Null until AddIndex is first called.
        /// </summary>
        [CanBeNull]
        internal List<KeyIndex> KeyIndexes { get; private set; }

        /// <summary>
        /// Gathers the notification sinks of calculators that depend on this column's value in row,
        /// skipping calculators whose IsRule is true. Direct targets are observed on row itself,
        /// and relation targets on the rows the reverse walk reaches. With nothing registered it
        /// returns an empty sequence. With only one kind it returns that list, and with both it
        /// returns direct targets first and then relation targets.
        /// </summary>
        internal IEnumerable<NotificationSink> GetDependentCells([NotNull] BcfRow row)
        {
            if (_reverseTargetSteps == null && _reverseRelationSteps == null)
            {
                return Enumerable.Empty<NotificationSink>();
            }

            // Each list stays null when its kind is absent, which picks the return value below.
            LinkedList<NotificationSink> targets = null, relations = null;

            if (_reverseTargetSteps != null)
            {
                targets = new LinkedList<NotificationSink>();
                for (int i = 0; i < _reverseTargetSteps.Length; i++)
                {
                    var targetStep = _reverseTargetSteps[i];
                    if (!targetStep.IsRule)
                    {
                        targets.AddLast(targetStep.ToObserving(row));
                    }
                }
            }

            if (_reverseRelationSteps != null)
            {
                relations = new LinkedList<NotificationSink>();
                for (int i = 0; i < _reverseRelationSteps.Length; i++)
                {
                    // VisitExclusive walks the related rows from row and calls back with each
                    // target calculator and the row it applies to; no transaction is passed here.
                    _reverseRelationSteps[i].VisitExclusive(row, (targetStep, r, tr) =>
                    {
                        if (!targetStep.IsRule)
                        {
                            relations.AddLast(targetStep.ToObserving(r));
                        }
                    }, null);
                }
            }

            if (targets == null)
            {
                return relations;
            }
            if (relations == null)
            {
                return targets;
            }
            return targets.Concat(relations);
        }

        /// <summary>
        /// Runs the same two walks as GetDependentCells, but notifies every target, rules included,
        /// and passes the transaction along. It does nothing while the transaction's
        /// ObservationDisabled2 is set.
        /// </summary>
        internal void OnObservedChanged(BcfRow row, BcfTransaction transaction)
        {
            if (transaction.ObservationDisabled2)
            {
                return;
            }

            if (_reverseTargetSteps != null)
            {
                for (int i = 0; i < _reverseTargetSteps.Length; i++)
                {
                    _reverseTargetSteps[i].ObservedChanged(row, transaction);
                }
            }
            if (_reverseRelationSteps != null)
            {
                for (int i = 0; i < _reverseRelationSteps.Length; i++)
                {
                    _reverseRelationSteps[i].VisitExclusive(row, (targetStep, r, tr) =>
                    {
                        targetStep.ObservedChanged(r, tr);
                    }, transaction);
                }
            }
        }

        /// <summary>
        /// Calling it again keeps the first setter. It also sets the relation-key bit, which makes
        /// IsKeyColumn true.
        /// </summary>
        internal void CreateRelationKeySetter()
        {
            if (RelationKeySetter == null)
            {
                RelationKeySetter = new RelationKeySetter(this);
                IsRelationKeyColumn = true;
            }
        }

        /// <summary>
        /// The list is created on the first call, so columns without indexes keep KeyIndexes null.
        /// </summary>
        internal void AddIndex(KeyIndex keyIndex)
        {
            if (KeyIndexes == null)
            {
                KeyIndexes = new List<KeyIndex>();
            }
            KeyIndexes.Add(keyIndex);
        }

        /// <summary>
        /// Update3 runs on every index even after one fails, so no index is left out of date. The
        /// result is false if any index refused the row, and true when none failed or there are no
        /// indexes.
        /// </summary>
        internal bool UpdateIndexes3(BcfRow row)
        {
            bool allowed = true;
            if (KeyIndexes != null)
            {
                foreach (var keyIndex1 in KeyIndexes)
                {
                    if (!keyIndex1.Update3(row))
                    {
                        allowed = false;
                    }
                }
            }
            return allowed;
        }

        /// <summary>
        /// 文字列形式を返します。
        /// </summary>
        public override string ToString() => Name;

        #region BcfColumnBase interface

        /// <summary>
        /// 取得した値がnullであることを許容するならば <see langword="true"/> 。
        /// </summary>
        /// <remarks>通常の列はnullを許容する。<see cref="BcfField{T}.Create{TValue}"/>の <c>disallowNull</c> を <see langword="true"/> にしてnull禁止とすることも可能。</remarks>
        public bool AllowNull => (_flags & AllowNullMask)!=0;

        /// <summary>
        /// 列の値を変更したら <see cref="BcfTransaction"/> のアンドゥの対象となれば <see langword="true"/> 。
        /// </summary>
        public bool IncludeInUndo => (_flags & IncludeInUndoMask)!=0;

        /// <summary>
        /// この列の値がシリアライズ対象であれば <see langword="true"/> 。
        /// </summary>
        public bool ShouldPersist => (_flags & ShouldPersistMask)!=0;

        #endregion

        /// <summary>
        /// 値を取得するための関数を取得します。
        /// </summary>
        public BcfFunction Function => GetFunction();

        /// <summary>
        /// 値を取得するための関数が存在すれば <see langword="true"/> 。
        /// </summary>
        public bool HasFunction => Function != null;
        /// <summary>
        /// この列が型変換コードを持っていれば <see langword="true"/> 。
        /// </summary>
        public bool HasConverter => (_flags & HasConverterMask) !=0;

        /// <summary>
        /// この列が書式化コードを持っていれば <see langword="true"/> 。
        /// </summary>
        public bool HasFormatter => (_flags & HasFormatterMask)!=0;
                    
        /// <summary>
        /// この列が値制約を持っていれば <see langword="true"/> 。
        /// </summary>
        public bool HasValueConstraint => (_flags & HasValueConstraintsMask)!=0;

        /// <summary>
        /// この列が無効化ハンドラを持っていれば <see langword="true"/>。
        /// </summary>
        public bool HasDiscardAction => (_flags & HasDiscardActionMask)!=0;

        /// <summary>
        /// この列がトリガー処理を持っていれば <see langword="true"/> 。
        /// </summary>
        public bool HasTrigger => (_flags & HasTriggerMask)!=0;

        /// <summary>
        /// この列がサロゲートを使用した出力を行っていれば <see langword="true"/> 。
        /// </summary>
        public bool HasSurrogateConverter => (_flags & HasSurrogateMask) != 0;
        
        /// <summary>
        /// この列がシーケンスを持っていれば <see langword="true"/> 。
        /// </summary>
        public bool HasSequence => (_flags & HasSequenceMask) != 0;

        /// <summary>
        /// この列が列自身の利便性のために追加された列であれば <see langword="true"/> 。
        /// </summary>
        public bool IsOptimizerColumn => (_flags & IsOptimizerColumnMask) != 0;

        /// <summary>
        /// 列の設定が保存された、再利用可能なオブジェクトを返す。
        /// </summary>
        /// <returns>列の設定が保存された、再利用可能なオブジェクトを返す。</returns>
        [CanBeNull]
        public virtual object GetOptions() => null;

        /// <summary>
        /// 指定したオブジェクトに保存されていた列の設定を反映する。
        /// </summary>
        /// <param name="options"><see cref="GetOptions"/> が返した値。</param>
        /// <exception cref="NotSupportedException">処理できなかった。</exception>
        public virtual void SetOptions(object options) => throw new NotSupportedException();
        
        /// <summary>
        /// この列が属するテーブルで定義されたものであれば <see langword="true"/>。
        /// </summary>
        public bool IsDefined => Index < Table.Columns.Defined.Count;

        /// <summary>
        /// 指定した値を型変換と書式化し、結果の取得を試みる。存在すれば。
        /// </summary>
        /// <param name="value">入力値。</param>
        /// <param name="result">結果の値。</param>
        /// <returns>型変換と書式化に成功したら <see langword="true"/> 、失敗したら <see langword="false"/>。</returns>
        public bool TryConvertAndFormatObject(
            [CanBeNull] object value,
            [CanBeNull] out object result)
            => TryConvertAndFormatInternal(value, out result);

        /// <summary>
        /// Returns the column as a value column of the struct type TValue, or null if it is none.
        /// </summary>
        internal IBcfValueColumn<TValue> AsValueColumn<TValue>() where TValue : struct
        {
            // The as-cast gives null when the column does not implement the value-column interface
            // for TValue.
            return this as IBcfValueColumn<TValue>;
        }

        #region visitor

        /// <summary>
        /// Visitor hooks: each subclass chooses which visitor member handles it, the second
        /// overload passing an argument through and returning the visitor's result.
        /// </summary>
        internal abstract void Accept1(BcfDataSetVisitorBase visitor);

        internal abstract TResult Accept1<TResult, TArg>(BcfDataSetVisitorBase<TResult, TArg> visitor, TArg arg);

        #endregion
    }
}
