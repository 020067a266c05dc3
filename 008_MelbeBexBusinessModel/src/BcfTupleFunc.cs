/*
 * Signature of the CreateTuples callback that BcfTupleParameterSetup<T> passes to each
 * BcfTupleParameter<T> it creates.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
  public delegate IEnumerable<T> BcfTupleFunc<out T>([NotNull]BcfReadOnlyArrayList<BcfParameter> itemParameters, [NotNull] BcfRow calculatingRow, bool allowUnchecked);
}
