/*
 * Binds a tuple parameter to a result type T through CreateTuples, which turns the item parameters
 * and a calculating row into a sequence of T. GetTuples checks the row against this parameter and
 * its first item parameter, then calls the delegate with false as its last argument.
 * GetTuplesUnchecked skips every check and passes true. Both Accept overrides route a visitor to
 * VisitTupleParameter with this T.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
  public sealed class BcfTupleParameter<T> : BcfTupleParameter
  {
    [NotNull]
    public BcfTupleFunc<T> CreateTuples { get; }


    internal BcfTupleParameter([NotNull] string name, int relationStepCount,
      [NotNull] BcfCalculator calculator, [NotNull] BcfTupleFunc<T> createTuples)
      : base(name, relationStepCount, calculator)
    {
      CreateTuples = createTuples;
    }

    [NotNull]
    public IEnumerable<T> GetTuples([NotNull] BcfRow calculatingRow)
    {
      EnforceValidCalculatingRow(calculatingRow);
      // Indexes ItemParameters, so InitializeItemParameters must already have filled it.
      ItemParameters[0].EnforceValidCalculatingRow(calculatingRow);
      return CreateTuples(ItemParameters, calculatingRow, false);
    }

    [NotNull]
    public IEnumerable<T> GetTuplesUnchecked([NotNull] BcfRow calculatingRow)
    {
      return CreateTuples(ItemParameters, calculatingRow, true);
    }


    internal override void Accept(BcfDataSetVisitorBase visitor)
    {
      visitor.VisitTupleParameter(this);
    }

    internal override TResult Accept<TResult, TArg>(BcfDataSetVisitorBase<TResult, TArg> visitor, TArg arg)
    {
      return visitor.VisitTupleParameter(this, arg);
    }
  }
}
