/*
 * Evaluates a user function against a table row to decide whether that row has a fault, and
 * reports the outcome to the owning data set. The generic subclass only adds typed options and
 * visitor dispatch. InitializeInternal sets Parameters, AsyncOption and StaticPlanBucketIndex from
 * the setup, and ComputeInternal and GetCalculationPlanBucketIndex read them. ComputeInternal
 * either applies the fault update at once or, in parallel mode, hands it back as a deferred
 * action. Invalidate marks this rule's fault for one row as dirty in a transaction.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using JetBrains.Annotations;
using MelbeBex.BusinessModel.Design;
using MelbeBex.BusinessModel.Internals;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// The <see cref="BcfRule{TOptions}"/> type that holds user-defined TOptions.
    /// </summary>
    public class BcfRule<TOptions> : BcfRule
    {
        [CanBeNull]
        public TOptions Options { get; set; }

        internal BcfRule(BcfFunc<BcfFaultMessage> func, BcfTable table, short index, string key, TOptions options) :
            base(func, table, index, key)
        {
            Options = options;
        }

        public override object GetOptions() => Options;

        /// <summary>
        /// The cast throws when options is not a TOptions.
        /// </summary>
        public override void SetOptions(object options) => Options = (TOptions) options;

        internal override void Accept(BcfDataSetVisitorBase visitor)
        {
            // Double dispatch lets the visitor pick its overload for the concrete rule type.
            visitor.VisitRule(this);
        }

        internal override TResult Accept<TResult, TArg>(BcfDataSetVisitorBase<TResult, TArg> visitor, TArg arg)
        {
            return visitor.VisitRule(this, arg);
        }
    }

    /// <summary>
    /// Provides the functionality of the business logic to <see cref="BcfTable"/>.
    /// </summary>
    public abstract class BcfRule : BcfCalculator
    {
        public abstract object GetOptions();
        public abstract void SetOptions(object options);

        /// <summary>
        /// Returns the full path of the <see cref="BcfRule"/>.
        /// </summary>
        public override string ToString() =>
            $"{Table.Name}.Rule[{Key ?? Index.ToString()}]";

        /// <summary>
        /// Called by ComputeInternal with the rule's Parameters and the row, and returns a fault
        /// message or null.
        /// </summary>
        [NotNull]
        private BcfFunc<BcfFaultMessage> Func { get; }

        internal BcfRule(BcfFunc<BcfFaultMessage> func, BcfTable table, short index, string key)
        {
            Func = func;
            Index = index;
            Table = table;
            Key = key;
        }

        public override BcfTable Table { get; }

        internal void InitializeInternal(
            BcfRuleSetup ruleSetup,
            BcfTable table,
            LinkRegister linkRegister)
        {
            AsyncOption = ruleSetup.AsyncOption;
            Parameters = ParameterHelper.CreateParameters(this, ruleSetup.Parameters);
            ParameterHelper.InitializeParameters(Parameters, table, false, linkRegister);
            // Takes the lowest StaticPlanBucketIndex among linked parameters' column functions,
            // where a column without a function counts as -1, then subtracts one. For example,
            // buckets 5 and 3 give 3 - 1 = 2.
            var planBucketIndex =
                Parameters.OfType<LinkedParameter>().Select(p => p.ColumnInternal.HasFunction ? p.ColumnInternal.Function.StaticPlanBucketIndex : -1).Aggregate(int.MaxValue, Math.Min) - 1;
            // Removes one more and clamps at zero: 2 becomes 1, while 1 or any negative value
            // becomes 0. With no linked parameters the minimum stays int.MaxValue, giving
            // int.MaxValue - 2.
            StaticPlanBucketIndex = planBucketIndex < 1 ? 0 : planBucketIndex - 1;
        }

        /// <summary>
        /// Gets the identifier(index within a Table) of this rule.
        /// </summary>
        public short Index { get; }
        
        /// <summary>
        /// Gets the identifier(table associated index, rule index) of this rule.
        /// </summary>
        public BcfRuleId RuleId => new BcfRuleId(Table.Index, Index);

        public string Key { get; private set; }

        internal override Action ComputeInternal(BcfRow row, bool parallel, BcfTransaction transaction)
        {
            BcfFaultMessage bcfFaultMessage;
            // Built before the try so the no-fault path can still report to UpdateFault.
            var faultId = new BcfFaultId(RuleId, row.RowId);
            BcfFault bcfFault;
            try
            {
                bcfFaultMessage = Func.Invoke(Parameters, row);
                // A null message means the row has no fault, and a null fault is passed on.
                if (bcfFaultMessage == null)
                    return PostAction(parallel, faultId, null, transaction);
                // Collects the distinct cells of linked parameters marked TagCells, kept only
                // where the message's TagFilter is unset or accepts them.
                var immutableArray =
                    Parameters.OfType<LinkedParameter>().Where(p => p.TagCells).SelectMany(p => p.GetCells(row))
                        .Where(cell => bcfFaultMessage.TagFilter == null || bcfFaultMessage.TagFilter(cell)).Distinct()
                        .ToImmutableArray();
                bcfFault = new BcfFault(row, RuleId, bcfFaultMessage, immutableArray);
                // Cleared after it has been applied, so the stored message no longer holds the
                // filter delegate.
                bcfFaultMessage.TagFilter = null;
            }
            catch (Exception exception) when (Table.DataSet.AllowHandleCalculationException(exception))
            {
                // Only exceptions the data set agrees to handle are wrapped here, with table name,
                // rule index and row id; any other exception propagates unchanged.
                throw new BcfComputeRuleException(Sr.ExMsgComputeRule(row, Index, exception), exception,
                    row.Table.Name, Index, (int) row.RowIdInternal);
            }

            return PostAction(parallel, faultId, bcfFault, transaction);
        }

        Action PostAction(bool parallel, BcfFaultId faultId, BcfFault fault, BcfTransaction transaction)
        {
            // In parallel mode the update is deferred, and the caller must invoke the returned
            // action; otherwise it runs now and null is returned.
            if (parallel)
                return () => Table.DataSet.UpdateFault(faultId, fault, transaction);
            Table.DataSet.UpdateFault(faultId, fault, transaction);
            return null;
        }

        [ExcludeFromCodeCoverage]
        internal override int ObservingIndex => throw new BcfUnreachableCodeException();

        /// <summary>
        /// The row is ignored, so every row of this rule uses the same bucket.
        /// </summary>
        internal override int GetCalculationPlanBucketIndex(BcfRow row) => StaticPlanBucketIndex;

        /// <summary>
        /// Invalidates the calculated value of the specified row and its dependents. 
        /// </summary>
        /// <param name="row"></param>
        public void Invalidate([NotNull] BcfRow row)
        {
            // The row must be non-null, in the Valid state and belong to this rule's table.
            if (row == null)
                throw new ArgumentNullException(nameof(row));
            if (row.RowState != BcfRowState.Valid)
                throw new ArgumentException("Invalid Row State.", nameof(row));
            if (!ReferenceEquals(row.Table, Table))
                throw new ArgumentException("The row and this rule are in different tables.", nameof(row));
            // Observation is prohibited
            // Invalidation of rows due to row value changes in rules with SubstitutedValueChanged set to true
            // Returns without doing anything to prevent unintended invalidation
            if (Table.DataSet.CurrentTransaction?.ObservationDisabled ?? false)
                return;

            Util.Execute(Table.BeginTransactionForInvalidateIfRequired(),
                () => ObservedChanged(row, Table.DataSet.CurrentTransaction));
        }

        /// <summary>
        /// Queues this rule and row as a dirty fault on the transaction.
        /// </summary>
        internal override void ObservedChanged(BcfRow row, BcfTransaction transaction) =>
            transaction.AddDirtyFaultId(new NotificationSink(this, row));

        /// <summary>
        /// Yields the same id that ComputeInternal reports faults under.
        /// </summary>
        internal BcfFaultId GetFaultId([NotNull] BcfRow row) => new BcfFaultId(RuleId, row.RowId);

        public override bool IsRule => true;

        internal abstract void Accept(BcfDataSetVisitorBase visitor);

        internal abstract TResult Accept<TResult, TArg>(BcfDataSetVisitorBase<TResult, TArg> visitor, TArg arg);
    }
}
