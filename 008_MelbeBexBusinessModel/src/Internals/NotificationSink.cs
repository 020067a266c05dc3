/*
 * Identifies one calculation target, a calculator paired with the row it computes for, as a value
 * usable in hash sets and dictionaries. Equality and hashing use both references, and the cell it
 * stands for is the row's cell at the calculator's ObservingIndex.
 */
namespace MelbeBex.BusinessModel.Internals {
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using JetBrains.Annotations;

    [DebuggerDisplay("{" + nameof(Calculator) + "}; RowId = {" + nameof(Row) + "." + nameof(Row.RowIdInternal) +
        "}")]
    internal struct NotificationSink : IEquatable<NotificationSink> {
        [NotNull] internal readonly BcfRow Row;
        [NotNull] internal readonly BcfCalculator Calculator;

        /// <summary>
        /// Rebuilds a sink from a fault id: the rule found through the data set serves as the
        /// calculator, and the rule's own table resolves the row id.
        /// </summary>
        public static NotificationSink FromFaultId([NotNull] BcfDataSet dataSet, BcfFaultId faultId) {
           var rule = faultId.RuleId.GetRule(dataSet);
            var row = rule.Table.GetRowFromId(faultId.RowId);
            return new NotificationSink(rule, row);
        }

        public NotificationSink([NotNull] BcfCalculator calculator, [NotNull] BcfRow row) {
            Calculator = calculator;
            Row = row;
        }

        public override Int32 GetHashCode() {
            return Util.GetHashCode(Row.GetHashCode(), Calculator.GetHashCode());
        }

        [ExcludeFromCodeCoverage]
        public override Boolean Equals(Object obj) {
            if (obj == null) {
                return false;
            }

            return obj is NotificationSink && Equals((NotificationSink) obj);
        }

        public Boolean Equals(NotificationSink other) {
            return other.Row == Row && other.Calculator == Calculator;
        }

        public BcfCell GetValueCell() {
            return Row.Cells[Calculator.ObservingIndex];
        }

        /// <summary>
        /// Delegates to the calculator, which picks the calculation plan bucket for this row.
        /// </summary>
        public Int32 PlanBucketIndex => Calculator.GetCalculationPlanBucketIndex(Row);

        internal void ResetIsDirty() {
            Row.Cells[Calculator.ObservingIndex].ResetIsDirty();
        }

        internal void ResetIsDirty(Boolean set) {
            Row.Cells[Calculator.ObservingIndex].ResetIsDirty(set);
        }
    }
}
