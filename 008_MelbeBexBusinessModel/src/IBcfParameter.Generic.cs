/*
 * Typed access to a parameter's values. There is a single settable Value, and reads relative to a
 * calculating row return a single value, an array or an enumerable, each in a checked and an
 * Unchecked form. Further overloads read from explicit source rows, or from a tuple source row for
 * item parameters. Flags report whether the parameter is linked, computed, settable or tags cells.
 * SourceColumn and AccessPath may be null.
 */
using System.Collections.Generic;
using MelbeBex.BusinessModel.Design;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
    public interface IBcfParameter<T>
    {
        [CanBeNull]
        T Value { get; set; }

        T GetValue([NotNull] BcfRow calculatingRow);

        T GetValueUnchecked([NotNull] BcfRow calculatingRow);

        [NotNull]
        T[] GetValueArray([NotNull] BcfRow calculatingRow);

        [NotNull]
        T[] GetValueArrayUnchecked([NotNull] BcfRow calculatingRow);

        [NotNull]
        IEnumerable<T> GetValueEnumerable([NotNull] BcfRow calculatingRow);

        [NotNull]
        IEnumerable<T> GetValueEnumerableUnchecked([NotNull] BcfRow calculatingRow);

        bool TagCells { get; }

        bool IsLinked { get; }

        bool CanSetValue { get; }

        bool IsComputed { get; }

        [CanBeNull]
        BcfColumn SourceColumn { get; }

        [CanBeNull]
        BcfParameterAccessPath AccessPath { get; }

        // Values of given source rows.

        [NotNull]
        T[] GetValueArray([NotNull] IEnumerable<BcfRow> sourceRows);

        [NotNull]
        IEnumerable<T> GetValueEnumerable([NotNull] IEnumerable<BcfRow> sourceRows);

        /// <summary>
        /// The Unchecked source-row overloads need a BcfReadOnlyArrayList, while the checked ones
        /// accept any IEnumerable&lt;BcfRow&gt;.
        /// </summary>
        [NotNull]
        T[] GetValueArrayUnchecked([NotNull] BcfReadOnlyArrayList<BcfRow> sourceRows);

        [NotNull]
        IEnumerable<T> GetValueEnumerableUnchecked([NotNull] BcfReadOnlyArrayList<BcfRow> sourceRows);

        // Values for a row of the tuple source, for parameters that are items of a tuple parameter.

        T GetItemValue([NotNull] BcfRow tupleSourceRow);

        T GetItemValueUnchecked([NotNull] BcfRow tupleSourceRow);

        [NotNull]
        T[] GetItemValueArray([NotNull] BcfRow tupleSourceRow);

        [NotNull]
        T[] GetItemValueArrayUnchecked([NotNull] BcfRow tupleSourceRow);

        [NotNull]
        IEnumerable<T> GetItemValueEnumerable([NotNull] BcfRow tupleSourceRow);

        [NotNull]
        IEnumerable<T> GetItemValueEnumerableUnchecked([NotNull] BcfRow tupleSourceRow);
    }
}
