/*
 * Base for parameters whose value does not come from linked source rows: it reports None for both
 * ParameterLinkKind and ItemLinkKind, has no access path, and leaves GetValue, GetValueUnchecked
 * and the Value property to subclasses. Every row, cell and item lookup of IBcfParameter and every
 * array or enumerable accessor of IBcfParameter<TValue> throws an InvalidOperationException that
 * points callers to GetValue(calculatingRow). Visitors always see it as a plain parameter through
 * the sealed Accept overloads.
 */
using System;
using System.Collections.Generic;
using MelbeBex.BusinessModel.Design;

namespace MelbeBex.BusinessModel.Internals
{
  internal abstract class NonLinkedParameter<TValue> : BcfParameter, IBcfParameter<TValue>
  {
    internal NonLinkedParameter(
      BcfCalculator calculator,
      BcfParameterSetup<TValue> setup)
      : base(calculator, setup)
    {
    }




    public abstract TValue Value { get; set; }


    public override BcfParameterLinkKind ParameterLinkKind => BcfParameterLinkKind.None;
    public override BcfParameterLinkKind ItemLinkKind => BcfParameterLinkKind.None;

    /// <summary>
    /// Returns the exception rather than throwing it, so each accessor throws it itself and the
    /// throw stays at the call site.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    private static InvalidOperationException ParameterNotLinked()
    {
      return new InvalidOperationException("This parameter is not a linked. Use GetValue(calculatingRow).");
    }



    // methods that can be callable on typed IBcfParameter<TValue> but are not expected to be called


    TValue[] IBcfParameter<TValue>.GetValueArray(BcfRow calculatingRow)
    {
      // The typed interface accessors are explicit implementations, reachable only through an
      // IBcfParameter<TValue> reference, and every one of them throws.
      throw ParameterNotLinked();
    }

    TValue[] IBcfParameter<TValue>.GetValueArrayUnchecked(BcfRow calculatingRow)
    {
      throw ParameterNotLinked();
    }

    TValue[] IBcfParameter<TValue>.GetValueArrayUnchecked(BcfReadOnlyArrayList<BcfRow> sourceRows)
    {
      throw ParameterNotLinked();
    }

    IEnumerable<TValue> IBcfParameter<TValue>.GetValueEnumerable(BcfRow calculatingRow)
    {
      throw ParameterNotLinked();
    }

    IEnumerable<TValue> IBcfParameter<TValue>.GetValueEnumerableUnchecked(BcfRow calculatingRow)
    {
      throw ParameterNotLinked();
    }

    IEnumerable<TValue> IBcfParameter<TValue>.GetValueEnumerableUnchecked(BcfReadOnlyArrayList<BcfRow> sourceRows)
    {
      throw ParameterNotLinked();
    }

    IEnumerable<TValue> IBcfParameter<TValue>.GetItemValueEnumerableUnchecked(BcfRow tupleSourceRow)
    {
      throw ParameterNotLinked();
    }

    IEnumerable<TValue> IBcfParameter<TValue>.GetItemValueEnumerable(BcfRow tupleSourceRow)
    {
      throw ParameterNotLinked();
    }

    TValue[] IBcfParameter<TValue>.GetItemValueArrayUnchecked(BcfRow tupleSourceRow)
    {
      throw ParameterNotLinked();
    }

    TValue[] IBcfParameter<TValue>.GetItemValueArray(BcfRow tupleSourceRow)
    {
      throw ParameterNotLinked();
    }

    /// <summary>
    /// Untyped access for callers that only hold a BcfParameter; the TValue from GetValue is boxed
    /// to object.
    /// </summary>
    internal override object GetValueObject(BcfRow calculatingRow)
    {
      return GetValue(calculatingRow);
    }

    TValue IBcfParameter<TValue>.GetItemValue(BcfRow tupleSourceRow)
    {
      throw ParameterNotLinked();
    }

    TValue IBcfParameter<TValue>.GetItemValueUnchecked(BcfRow tupleSourceRow)
    {
      throw ParameterNotLinked();
    }

    IEnumerable<TValue> IBcfParameter<TValue>.GetValueEnumerable(IEnumerable<BcfRow> sourceRows)
    {
      throw ParameterNotLinked();
    }

    TValue[] IBcfParameter<TValue>.GetValueArray(IEnumerable<BcfRow> sourceRows)
    {
      throw ParameterNotLinked();
    }


    /// <summary>
    /// Sealed, so subclasses cannot route visitors anywhere but VisitParameter.
    /// </summary>
    internal sealed override void Accept(BcfDataSetVisitorBase visitor)
    {
      visitor.VisitParameter(this);
    }

    internal sealed override TResult Accept<TResult, TArg>(BcfDataSetVisitorBase<TResult, TArg> visitor, TArg arg)
    {
      return visitor.VisitParameter(this, arg);
    }

    /// <summary>
    /// The public source-row and source-cell overrides throw as well, for calculatingRow and
    /// tupleSourceRow lookups, in checked and unchecked form alike, so a caller holding an
    /// IBcfParameter can test ParameterLinkKind for None first to avoid the exception.
    /// </summary>
    public override BcfRow GetSourceRow(BcfRow calculatingRow)
    {
      throw ParameterNotLinked();
    }

    public override BcfRow GetSourceRowUnchecked(BcfRow calculatingRow)
    {
      throw ParameterNotLinked();
    }

    public override IEnumerable<BcfRow> GetSourceRows(BcfRow calculatingRow)
    {
      throw ParameterNotLinked();
    }

    public override BcfReadOnlyArrayList<BcfRow> GetSourceRowsUnchecked(BcfRow calculatingRow)
    {
      throw ParameterNotLinked();
    }

    public override BcfCell GetSourceCell(BcfRow calculatingRow)
    {
      throw ParameterNotLinked();
    }

    public override BcfCell GetSourceCellUnchecked(BcfRow calculatingRow)
    {
      throw ParameterNotLinked();
    }

    public override IEnumerable<BcfCell> GetSourceCells(BcfRow calculatingRow)
    {
      throw ParameterNotLinked();
    }

    public override IEnumerable<BcfCell> GetSourceCellsUnchecked(BcfRow calculatingRow)
    {
      throw ParameterNotLinked();
    }

    public override BcfRow GetItemSourceRow(BcfRow tupleSourceRow)
    {
      throw ParameterNotLinked();
    }

    public override BcfRow GetItemSourceRowUnchecked(BcfRow tupleSourceRow)
    {
      throw ParameterNotLinked();
    }

    public override IEnumerable<BcfRow> GetItemSourceRows(BcfRow tupleSourceRow)
    {
      throw ParameterNotLinked();
    }

    public override BcfReadOnlyArrayList<BcfRow> GetItemSourceRowsUnchecked(BcfRow tupleSourceRow)
    {
      throw ParameterNotLinked();
    }

    public override BcfCell GetItemSourceCell(BcfRow tupleSourceRow)
    {
      throw ParameterNotLinked();
    }

    public override BcfCell GetItemSourceCellUnchecked(BcfRow tupleSourceRow)
    {
      throw ParameterNotLinked();
    }

    public override IEnumerable<BcfCell> GetItemSourceCells(BcfRow tupleSourceRow)
    {
      throw ParameterNotLinked();
    }

    public override IEnumerable<BcfCell> GetItemSourceCellsUnchecked(BcfRow tupleSourceRow)
    {
      throw ParameterNotLinked();
    }

    /// <summary>
    /// GetValue and GetValueUnchecked are the only ways to read a row's value here; subclasses
    /// decide what the unchecked form skips.
    /// </summary>
    public abstract TValue GetValue(BcfRow calculatingRow);
    public abstract TValue GetValueUnchecked(BcfRow calculatingRow);

    public override BcfParameterAccessPath ToAccessPath()
    {
      // Without a linked source there is no access path, so callers get null rather than an
      // exception.
      return null;
    }
  }
}
