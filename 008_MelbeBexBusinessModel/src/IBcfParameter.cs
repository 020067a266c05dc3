/*
 * Contract for a calculator parameter: identity and flags, how it links to source data, and
 * lookups from a row being calculated, or from a tuple source row for the Item variants, to source
 * rows, cells or a combined source object. The link shape is given by ParameterLinkKind and
 * ItemLinkKind; non-linked parameters report None and throw on every source lookup.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using MelbeBex.BusinessModel.Design;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
  public interface IBcfParameter
  {
    [CanBeNull] BcfRule Rule { get; }
    [CanBeNull] BcfFunction Function { get; }

    [NotNull] string Name { get; }
    [NotNull] BcfCalculator Calculator { get; }
    bool TagCells { get; }
    [Obsolete("Use ParameterLinkKind")]
    bool IsLinked { get; }
    /// <summary>
    /// Replaces the obsolete IsLinked flag; ItemLinkKind describes the link as seen from a tuple
    /// source row, which is what the Item* lookups take.
    /// </summary>
    BcfParameterLinkKind ParameterLinkKind { get; }
    BcfParameterLinkKind ItemLinkKind { get; }
    bool CanSetValue { get; }
    bool IsComputed { get; }

    [CanBeNull] BcfColumn SourceColumn { get; }
    [CanBeNull, Obsolete("Use ToAccessPath()")] BcfParameterAccessPath AccessPath { get; }
    [CanBeNull] BcfParameterAccessPath ToAccessPath();

    // for Linked:

    // GetSourceCell takes one cell (Exception if no cell or more than one)
    [NotNull] IEnumerable<BcfCell> GetSourceCells([NotNull] BcfRow calculatingRow);
    /// <summary>
    /// Each lookup comes in a checked form and an Unchecked form; among the plural forms only the
    /// Unchecked ones are annotated as possibly returning null instead of a sequence.
    /// </summary>
    [CanBeNull] IEnumerable<BcfCell> GetSourceCellsUnchecked([NotNull] BcfRow calculatingRow);

    [CanBeNull] BcfCell GetSourceCell([NotNull] BcfRow calculatingRow);
    [CanBeNull]  BcfCell GetSourceCellUnchecked([NotNull] BcfRow calculatingRow);
    
    [NotNull]  IEnumerable<BcfCell> GetItemSourceCells([NotNull] BcfRow tupleSourceRow);
    [CanBeNull]  IEnumerable<BcfCell> GetItemSourceCellsUnchecked([NotNull] BcfRow tupleSourceRow);

    
    [CanBeNull] BcfCell GetItemSourceCell([NotNull] BcfRow tupleSourceRow);
    [CanBeNull]  BcfCell GetItemSourceCellUnchecked([NotNull] BcfRow tupleSourceRow);

    // GetSourceRow takes one row (Exception if no row or more than one)
    [CanBeNull]  BcfReadOnlyArrayList<BcfRow> GetSourceRowsUnchecked(BcfRow calculatingRow);
    [NotNull] IEnumerable<BcfRow> GetSourceRows(BcfRow calculatingRow);
    [CanBeNull] BcfRow GetSourceRowUnchecked(BcfRow calculatingRow);
    [CanBeNull] BcfRow GetSourceRow(BcfRow calculatingRow);
    
    [CanBeNull]  BcfReadOnlyArrayList<BcfRow> GetItemSourceRowsUnchecked(BcfRow tupleSourceRow);
    [NotNull] IEnumerable<BcfRow> GetItemSourceRows(BcfRow tupleSourceRow);
    [CanBeNull]  BcfRow GetItemSourceRowUnchecked(BcfRow tupleSourceRow);
    [CanBeNull] BcfRow GetItemSourceRow(BcfRow tupleSourceRow);

    [CanBeNull] BcfTupleParameter OwningTupleParameter { get; }

    /// <summary>
    /// sourceOption picks rows, cells or values, and resultOption picks Auto, FirstOrNull or
    /// Enumerable shaping; the result is returned as object, so callers cast it themselves.
    /// </summary>
    object GetSource(
      BcfRow calculatingRow,
      BcfGetParameterSourceOption sourceOption,
      BcfGetParameterResultOption resultOption,
      bool allowUnchecked);

    object GetItemSource(
        BcfRow calculatingRow,
        BcfGetParameterSourceOption sourceOption,
        BcfGetParameterResultOption resultOption,
        bool allowUnchecked);
  }
}
