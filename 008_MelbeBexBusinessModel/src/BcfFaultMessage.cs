using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;
using System;
using System.Globalization;
using System.Linq;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// A rule fault message comprises a message string and 0 or more parameter values similar to string.Format.
    /// Fault messages are used to collate similar or equal faults together as they are considered equal for this purpose.
    /// Please note that a fault message is never localized on its own. This is the job of a fault message handler.
    /// </summary>
    public class BcfFaultMessage
    {
        /// <summary>
        /// Internal and mutable. It is left out of both the hash and Equals, so two messages that
        /// differ only in filter count as equal.
        /// </summary>
        internal Func<BcfCell, bool> TagFilter;
        private readonly int _hashCode;

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="message">
        /// The message is only used in its raw form and is not formatted. It is recommended to avoid placeholders in the form of "{0}".
        /// </param>
        /// <param name="formatParameters">
        /// An optional set of formatting parameters that form part of the message and are growing part of the message equality.
        /// </param>
        /// <example>
        /// <code>
        /// var badCells = GetPositiveIntBusinessPropertyTag(ref row, "BadCells", "I");
        /// if (row.Cells.PositiveInt.Value < 0)
        /// {
        ///     var parameters = new[] { "PositiveInt", row.Cells.PositiveInt.Value };
        ///     SetFault(ref row, new BcfFaultMessage("Must not be negative", parameters), badCells);
        /// }
        /// </code>
        /// </example>
        public BcfFaultMessage([CanBeNull] string message, [CanBeNull] params object[] formatParameters)
            : this(null, message, formatParameters)
        {
        }

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="tagFilter">
        /// An optional filter for the tagged cells. Can be null.
        /// </param>
        /// <param name="messageOrFormatString">
        /// The message or format string. Can be null.
        /// </param>
        /// <param name="formatParameters">
        /// An optional set of formatting parameters that form part of the message equality.
        /// </param>
        public BcfFaultMessage([CanBeNull] Func<BcfCell, bool> tagFilter, [CanBeNull] string messageOrFormatString, [CanBeNull] params object[] formatParameters)
        {
            // Null inputs are turned into an empty string and an empty array, so hashing, equality
            // and formatting never see null.
            FormatString = messageOrFormatString ?? string.Empty;
            FormatParameters = formatParameters ?? EmptyArray<object>.Value;
            TagFilter = tagFilter;

            // The hash is computed once here because the string and the parameters are fixed after
            // construction. Changing an element of the FormatParameters array later would leave
            // the cached hash stale.
            _hashCode = ComputeHashCode();
        }

        /// <summary>
        /// Gets the format string used to format the message.
        /// </summary>
        [NotNull]
        public string FormatString { get; }

        /// <summary>
        /// Gets the parameters to be supplied to string.Format to format the message.
        /// </summary>
        [NotNull]
        public object[] FormatParameters { get; }

        /// <inheritdoc />
        public override int GetHashCode() => _hashCode;

        private int ComputeHashCode()
        {
            if (FormatParameters.Length == 0)
            {
                return FormatString.GetHashCode();
            }

            // Short cases use the shared helper so their hash matches other uses of that helper.
            // The general case is a polynomial: for instance, 2 params give ((h*17)*23+p0)*23+p1.
            if (FormatParameters.Length == 1)
            {
                return Internals.Util.GetValueHashCode(FormatString, FormatParameters[0]);
            }

            if (FormatParameters.Length == 2)
            {
                return Internals.Util.GetValueHashCode(FormatString, FormatParameters[0], FormatParameters[1]);
            }

            var parameters = FormatParameters;
            var hashCode = FormatString.GetHashCode() * 17;
            for (var i = 0; i < parameters.Length; ++i)
            {
                // A null parameter adds 19 so that nulls still change the hash. Unchecked overflow
                // wraps around, which is fine for a hash value.
                hashCode = (hashCode * 23) + (parameters[i]?.GetHashCode() ?? 19);
            }

            return hashCode;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            var other = obj as BcfFaultMessage;
            if (other == null)
            {
                return false;
            }

            // Comparing the cached hash first rejects most unequal messages before the string and
            // parameter comparisons run.
            return _hashCode == other._hashCode && FormatString.Equals(other.FormatString) && FormatParameters.SequenceEqual(other.FormatParameters);
        }

        /// <inheritdoc />
        public override string ToString() => ToString(CultureInfo.CurrentCulture);

        /// <summary>
        /// Formats a string representation of this instance using the supplied format provider.
        /// </summary>
        /// <param name="formatProvider">
        /// The format provider used to create the string representation. Cannot be null.
        /// </param>
        public string ToString([NotNull] IFormatProvider formatProvider)
        {
            if (formatProvider == null)
            {
                throw new ArgumentNullException(nameof(formatProvider));
            }

            // With no parameters the string is returned as raw text, so braces in it are never
            // read as placeholders.
            if (FormatParameters.Length == 0)
            {
                return FormatString;
            }

            // A malformed format string falls back to the raw string instead of throwing while the
            // message is displayed.
            try
            {
                return string.Format(formatProvider, FormatString, FormatParameters);
            }
            catch (FormatException)
            {
            }

            return FormatString;
        }
    }
}
