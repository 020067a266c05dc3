using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;
using System;
using System.Collections.Immutable;
using System.Diagnostics;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// Represents a rule fault on a specific row.
    /// </summary>
    [DebuggerDisplay("{Message.ToString()}")]
    public sealed class BcfFault
    {
        /// <summary>
        /// Tags are stored as given; any narrowing by the message's TagFilter has to happen before
        /// this point.
        /// </summary>
        internal BcfFault(BcfRow owningRow, BcfRuleId ruleId, [NotNull] BcfFaultMessage message, ImmutableArray<BcfCell> tags)
        {
            OwningRow = owningRow;
            RuleId = ruleId;
            Message = message;
            TaggedCells = tags;
        }

        /// <summary>
        /// Gets the fault message.
        /// </summary>
        [NotNull]
        public BcfFaultMessage Message { get; }

        /// <summary>
        /// Gets the <see cref="Id"/> of the <see cref="BcfRule"/> causing the fault.
        /// </summary>
        public BcfRuleId RuleId { get; }

        /// <summary>
        /// Returns the <see cref="BcfFaultId"/> of this. The faults identifier is composed of the <see cref="RuleId"/> and the <see cref="OwningRow"/> <see cref="BcfRow.RowId"/>.
        /// </summary>
        public BcfFaultId FaultId => new BcfFaultId(RuleId, OwningRow.RowId);

        /// <inheritdoc />
        public override int GetHashCode() => Internals.Util.GetHashCode(FaultId.GetHashCode(), Message.GetHashCode());

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Equality takes in the message as well as the fault id, so a fault with the same rule
            // and row but a new message counts as different. GetHashCode combines the same two
            // values and must stay consistent with this.
            var other = obj as BcfFault;
            if (other == null)
            {
                return false;
            }

            return Message.Equals(other.Message) && FaultId.Equals(other.FaultId);
        }

        /// <inheritdoc />
        public override string ToString() => Message.ToString();

        /// <summary>
        /// Formats a string representation of the <see cref="Message" />
        /// using the supplied format provider.
        /// </summary>
        /// <param name="formatProvider">
        /// The format provider used to create the string representation. Cannot be null.
        /// </param>
        public string ToString([NotNull] IFormatProvider formatProvider) => Message.ToString(formatProvider);

        /// <summary>
        /// Gets an array of all cells in the <see cref="OwningRow"/> that were
        /// tagged by the rule.
        /// </summary>
        public ImmutableArray<BcfCell> TaggedCells { get; }

        /// <summary>
        /// Gets the <see cref="BcfRow"/> causing the fault.
        /// </summary>
        public BcfRow OwningRow { get; }
    }
}
