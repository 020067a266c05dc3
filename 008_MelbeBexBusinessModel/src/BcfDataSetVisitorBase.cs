/*
 * Defines two visitor bases over the data set's elements: one whose hooks take an argument and
 * return TResult, and one whose hooks return nothing. Public Visit overloads reject null and hand
 * control to the element's Accept, or to Accept1 for columns and cells. BcfTupleParameter<T>'s
 * Accept, for one, calls back VisitTupleParameter with its own T. For columns and cells,
 * VisitColumn and VisitCell by default call Accept2 on the element as a second dispatch step
 * toward the reference-type, nullable-struct or not-nullable-struct hooks. Every other hook
 * returns default(TResult) or does nothing, so a subclass overrides only the elements it handles.
 */
using System;
using JetBrains.Annotations;


namespace MelbeBex.BusinessModel
{
  public abstract class BcfDataSetVisitorBase<TResult, TArg>
  {
    public TResult Visit([NotNull] BcfColumn column, TArg arg)
    {
      if (column == null) throw new ArgumentNullException(nameof(column));
      return column.Accept1(this, arg);
    }

    public TResult Visit([NotNull] BcfCell cell, TArg arg)
    {
      if (cell == null) throw new ArgumentNullException(nameof(cell));
      return cell.Accept1(this, arg);
    }

    public TResult Visit([NotNull] BcfTable table, TArg arg)
    {
      if (table == null) throw new ArgumentNullException(nameof(table));
      return table.Accept(this, arg);
    }

    public TResult Visit([NotNull] BcfRow row, TArg arg)
    {
      if (row == null) throw new ArgumentNullException(nameof(row));
      return row.Accept(this, arg);
    }

    public TResult Visit([NotNull] BcfRelation relation, TArg arg)
    {
      if (relation == null) throw new ArgumentNullException(nameof(relation));
      return relation.Accept(this, arg);
    }

    public TResult Visit([NotNull] BcfRule rule, TArg arg)
    {
      if (rule == null) throw new ArgumentNullException(nameof(rule));
      return rule.Accept(this, arg);
    }

    public TResult Visit([NotNull] BcfParameter parameter, TArg arg)
    {
      if (parameter == null) throw new ArgumentNullException(nameof(parameter));
      return parameter.Accept(this, arg);
    }

    public TResult Visit([NotNull] BcfTupleParameter tupleParameter, TArg arg)
    {
      if (tupleParameter == null) throw new ArgumentNullException(nameof(tupleParameter));
      return tupleParameter.Accept(this, arg);
    }

    /// <summary>
    /// An override that doesn't call this base implementation skips Accept2 here, so the three
    /// column-kind hooks below are not reached through this path.
    /// </summary>
    protected internal virtual TResult VisitColumn<T, TOptions>(BcfColumn<T, TOptions> column, TArg arg)
    {
      return column.Accept2(this, arg);
    }


    /// <summary>
    /// For a column of a reference type T; with TResult bool, the default answer is false.
    /// </summary>
    protected internal virtual TResult VisitReferenceTypeColumn<T, TOptions>(BcfColumn<T, TOptions> column, TArg arg) where T : class
    {
      return default(TResult);
    }

    /// <summary>
    /// T is the underlying struct and the column holds T?, so a column of int? arrives with T =
    /// int.
    /// </summary>
    protected internal virtual TResult VisitNullableTypeColumn<T, TOptions>(BcfColumn<T?, TOptions> column, TArg arg) where T : struct
    {
      return default(TResult);
    }

    /// <summary>
    /// For a struct column without nullability: a column of int arrives as BcfColumn&lt;int,
    /// TOptions&gt; with T = int.
    /// </summary>
    protected internal virtual TResult VisitNotNullableTypeColumn<T, TOptions>(BcfColumn<T, TOptions> column, TArg arg) where T : struct
    {
      return default(TResult);
    }


    /// <summary>
    /// Same two-step pattern as VisitColumn; skipping the base call keeps the three cell hooks
    /// below from being reached this way.
    /// </summary>
    protected internal virtual TResult VisitCell<T>(BcfCell<T> cell, TArg arg)
    {
      return cell.Accept2(this, arg);
    }

    protected internal virtual TResult VisitReferenceTypeCell<T>(BcfCell<T> cell, TArg arg) where T : class
    {
      return default(TResult);
    }

    /// <summary>
    /// As with columns, T is the underlying struct of a BcfCell&lt;T?&gt;.
    /// </summary>
    protected internal virtual TResult VisitNullableTypeCell<T>(BcfCell<T?> cell, TArg arg) where T : struct
    {
      return default(TResult);
    }

    protected internal virtual TResult VisitNotNullableTypeCell<T>(BcfCell<T> cell, TArg arg) where T : struct
    {
      return default(TResult);
    }


    /// <summary>
    /// Tables, rows, relations, rules and parameters have a single dispatch step; their default
    /// result is default(TResult), which is null for a reference TResult.
    /// </summary>
    protected internal virtual TResult VisitTable<TRow, TOptions>(BcfTable<TRow, TOptions> table, TArg arg) where TRow : BcfRow
    {
      return default(TResult);
    }

    /// <summary>
    /// The row arrives as its own TRow type, constrained to BcfRow.
    /// </summary>
    protected internal virtual TResult VisitRow<TRow>(TRow row, TArg arg) where TRow : BcfRow
    {
      return default(TResult);
    }


    protected internal virtual TResult VisitRelation<TOptions>(BcfRelation<TOptions> relation, TArg arg)
    {
      return default(TResult);
    }


    protected internal virtual TResult VisitRule<TOptions>(BcfRule<TOptions> rule, TArg arg)
    {
      return default(TResult);
    }


    /// <summary>
    /// The parameter arrives through the IBcfParameter&lt;T&gt; interface rather than through a
    /// class.
    /// </summary>
    protected internal virtual TResult VisitParameter<T>(IBcfParameter<T> parameter, TArg arg)
    {
      return default(TResult);
    }


    /// <summary>
    /// BcfTupleParameter&lt;T&gt;.Accept lands here with the parameter's T.
    /// </summary>
    protected internal virtual TResult VisitTupleParameter<T>(BcfTupleParameter<T> tupleParameter, TArg arg)
    {
      return default(TResult);
    }
  }



  /// <summary>
  /// Argument-less twin of the generic base, with the same Visit overloads and hooks; nothing is
  /// returned, so any result must be kept in the subclass's own state.
  /// </summary>
  public abstract class BcfDataSetVisitorBase
  {
    public void Visit([NotNull] BcfColumn column)
    {
      if (column == null) throw new ArgumentNullException(nameof(column));
      column.Accept1(this);
    }

    public void Visit([NotNull] BcfCell cell)
    {
      if (cell == null) throw new ArgumentNullException(nameof(cell));
      cell.Accept1(this);
    }

    public void Visit([NotNull] BcfTable table)
    {
      if (table == null) throw new ArgumentNullException(nameof(table));
      table.Accept(this);
    }

    public void Visit([NotNull] BcfRow row)
    {
      if (row == null) throw new ArgumentNullException(nameof(row));
      row.Accept(this);
    }

    public void Visit([NotNull] BcfRelation relation)
    {
      if (relation == null) throw new ArgumentNullException(nameof(relation));
      relation.Accept(this);
    }

    public void Visit([NotNull] BcfRule rule)
    {
      if (rule == null) throw new ArgumentNullException(nameof(rule));
      rule.Accept(this);
    }

    public void Visit([NotNull] BcfParameter parameter)
    {
      if (parameter == null) throw new ArgumentNullException(nameof(parameter));
      parameter.Accept(this);
    }

    public void Visit([NotNull] BcfTupleParameter tupleParameter)
    {
      if (tupleParameter == null) throw new ArgumentNullException(nameof(tupleParameter));
      tupleParameter.Accept(this);
    }

    /// <summary>
    /// Calls Accept2 back on the column; an override that skips the base call keeps the three
    /// column-kind hooks below from being reached from here.
    /// </summary>
    protected internal virtual void VisitColumn<T, TOptions>(BcfColumn<T, TOptions> column)
    {
      column.Accept2(this);
    }


    /// <summary>
    /// The kind hooks are empty by default; a subclass fills in only the kinds it handles.
    /// </summary>
    protected internal virtual void VisitReferenceTypeColumn<T, TOptions>(BcfColumn<T, TOptions> column) where T : class
    {
    }

    protected internal virtual void VisitNullableTypeColumn<T, TOptions>(BcfColumn<T?, TOptions> column) where T : struct
    {
    }

    protected internal virtual void VisitNotNullableTypeColumn<T, TOptions>(BcfColumn<T, TOptions> column) where T : struct
    {
    }


    /// <summary>
    /// The same second dispatch step, for cells.
    /// </summary>
    protected internal virtual void VisitCell<T>(BcfCell<T> cell)
    {
      cell.Accept2(this);
    }

    protected internal virtual void VisitReferenceTypeCell<T>(BcfCell<T> cell) where T : class
    {
    }

    protected internal virtual void VisitNullableTypeCell<T>(BcfCell<T?> cell) where T : struct
    {
    }

    protected internal virtual void VisitNotNullableTypeCell<T>(BcfCell<T> cell) where T : struct
    {
    }


    protected internal virtual void VisitTable<TRow, TOptions>(BcfTable<TRow, TOptions> table) where TRow : BcfRow
    {
    }

    protected internal virtual void VisitRow<TRow>(TRow row) where TRow : BcfRow
    {
    }


    protected internal virtual void VisitRelation<TOptions>(BcfRelation<TOptions> relation)
    {
    }


    protected internal virtual void VisitRule<TOptions>(BcfRule<TOptions> rule)
    {
    }


    protected internal virtual void VisitParameter<T>(IBcfParameter<T> parameter)
    {
    }


    /// <summary>
    /// BcfTupleParameter&lt;T&gt;.Accept(visitor) arrives here with no argument and with the
    /// tuple's own T.
    /// </summary>
    protected internal virtual void VisitTupleParameter<T>(BcfTupleParameter<T> tupleParameter)
    {
    }
  }
}
