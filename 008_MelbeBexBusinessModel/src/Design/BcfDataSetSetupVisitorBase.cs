/*
 * Base for visitors over data set setup objects, built on double dispatch: a public Visit overload
 * rejects null, then hands itself to the setup's Accept, Accept1 or Accept2, and the setup calls
 * back the protected Visit* hook for its own generic type, as BcfTupleParameterSetup<T>.Accept
 * does with VisitTupleParameterSetup. Columns and parameters go through two stages, because the
 * default VisitColumnSetup and VisitParameterSetup call Accept2 for a narrower callback. Every
 * other hook is empty, so a subclass overrides only the kinds it cares about.
 */
using System;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Design
{
  public abstract class BcfDataSetSetupVisitorBase
  {
    /// <summary>
    /// Column and parameter setups go through Accept1, the first of two dispatch stages; table,
    /// relation, rule and tuple setups use a single Accept.
    /// </summary>
    public void Visit([NotNull]BcfColumnSetup columnSetup)
    {
      if (columnSetup == null)
        throw new ArgumentNullException(nameof(columnSetup));
      columnSetup.Accept1(this);
    }

    public void Visit([NotNull]BcfTableSetup tableSetup)
    {
      if (tableSetup == null)
        throw new ArgumentNullException(nameof(tableSetup));
      tableSetup.Accept(this);
    }

    public void Visit([NotNull]BcfRelationSetup relationSetup)
    {
      if (relationSetup == null)
        throw new ArgumentNullException(nameof(relationSetup));
      relationSetup.Accept(this);
    }

    public void Visit([NotNull]BcfRuleSetup ruleSetup)
    {
      if (ruleSetup == null)
        throw new ArgumentNullException(nameof(ruleSetup));
      ruleSetup.Accept(this);
    }

    public void Visit([NotNull]BcfParameterSetup parameterSetup)
    {
      if (parameterSetup == null)
        throw new ArgumentNullException(nameof(parameterSetup));
      parameterSetup.Accept1(this);
    }

    public void Visit([NotNull]BcfTupleParameterSetup tupleParameterSetup)
    {
      if (tupleParameterSetup == null)
        throw new ArgumentNullException(nameof(tupleParameterSetup));
      tupleParameterSetup.Accept(this);
    }

    // Columns

    protected internal virtual void VisitColumnSetup<T, TOptions>(BcfColumnSetup<T, TOptions> columnSetup)
    {
      // Overriding VisitColumnSetup without calling base skips this Accept2 call, so the second
      // dispatch stage for this column does not run.
      columnSetup.Accept2(this);
    }

    protected internal virtual void VisitReferenceTypeColumnSetup<T, TOptions>(BcfColumnSetup<T, TOptions> columnSetup) where T : class
    {
    }

    protected internal virtual void VisitNullableTypeColumnSetup<T, TOptions>(BcfColumnSetup<T?, TOptions> columnSetup) where T : struct
    {
    }

    protected internal virtual void VisitNotNullableTypeColumnSetup<T, TOptions>(BcfColumnSetup<T, TOptions> columnSetup) where T : struct
    {
    }

    // Table, Relation and Rule:

    protected internal virtual void VisitTableSetup<TOptions>(BcfTableSetup<TOptions> tableSetup)
    {
    }

    protected internal virtual void VisitRelationSetup<TOptions>(BcfRelationSetup<TOptions> relationSetup)
    {
    }

    protected internal virtual void VisitRuleSetup<TOptions>(BcfRuleSetup<TOptions> ruleSetup)
    {
    }

    // Parameters

    protected internal virtual void VisitParameterSetup<T>(BcfParameterSetup<T> parameterSetup)
    {
      // As with columns, an override of VisitParameterSetup that omits base drops this second
      // dispatch stage.
      parameterSetup.Accept2(this);
    }

    protected internal virtual void VisitComputedFunctionParameterSetup<T>(BcfComputedFunctionParameterSetup<T> parameterSetup)
    {
    }

    protected internal virtual void VisitComputedRuleParameterSetup<T>(BcfComputedRuleParameterSetup<T> parameterSetup)
    {
    }

    protected internal virtual void VisitNullableLinkedParameterSetup<T>(BcfNullableLinkedParameterSetup<T> parameterSetup) where T : struct
    {
    }

    protected internal virtual void VisitLinkedParameterSetup<T>(BcfLinkedParameterSetup<T> parameterSetup)
    {
    }

    protected internal virtual void VisitValueParameterSetup<T>(BcfValueParameterSetup<T> parameterSetup)
    {
    }

    protected internal virtual void VisitTupleParameterSetup<T>(BcfTupleParameterSetup<T> tupleParameterSetup)
    {
    }
  }
}
