using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Internals
{
  internal abstract class NotNullableValueTypeCellBase<T> : BcfCell<T>, IBcfValueCell<T>
    where T : struct
  {
    public NotNullableValueTypeCellBase(int columnIndex, [NotNull] BcfRow row)
      : base(columnIndex, row)
    {
    }

    public override bool IsValueNull()
    {
      return false;
    }

    /// <summary>
    /// The target is the nullable counterpart, so any value fits and this copy always reports
    /// success.
    /// </summary>
    internal override bool CopyToCellOfSimilarTypeTransactional(BcfCell targetCell, bool pragmaticNull)
    {
      ((NullableValueTypeCellBase<T>)targetCell).Value = Value;
      return true;
    }

    internal override int GetValueHashCode()
    {
      return GetInnerValue().GetHashCode();
    }

    internal override bool ValueEqualsCellValueOfSimilarType(
      BcfCell sourceCell,
      BcfValueComparisonMode comparisonMode,
      bool format,
      bool pragmaticNull)
    {
      var srcVal = ((NullableValueTypeCellBase<T>)sourceCell).Value;
      if (srcVal == null)
      {
        if (!pragmaticNull)
          return false;
        srcVal = default(T);
      }

      return ValueEquals(srcVal.Value, comparisonMode, format);
    }

    // IBcfValueCell<T>
    T? IBcfValueCell<T>.GetValue() => GetInnerValue();

    T IBcfValueCell<T>.GetValueOrDefault(T fallback)
    {
      return GetInnerValue();
    }

    void IBcfValueCell<T>.SetValue(T value)
    {
      Value = value;
    }

    void IBcfValueCell<T>.SetValueOrFallback(T? value, T fallback)
    {
      Value = value ?? fallback;
    }

    bool IBcfValueCell<T>.ValueEquals(
      T? other,
      BcfValueComparisonMode comparisonMode,
      bool format)
    {
      return ValueEqualsGeneric<T?>(other, comparisonMode, format);
    }

    BcfCell IBcfValueCell<T>.Cell => this;
    bool IBcfValueCell<T>.IsNullable => false;
    IBcfValueColumn<T> IBcfValueCell<T>.ValueColumn => (IBcfValueColumn<T>)Column;

    public override IBcfValueCell<TValue> AsValueCell<TValue>()
    {
      return this as IBcfValueCell<TValue>;
    }

    /// <summary>
    /// Only a plain T argument is stored: SetValueGeneric&lt;int&gt;(5) stores 5, while
    /// SetValueGeneric&lt;int?&gt;(5) and any other type argument throw.
    /// </summary>
    internal override void SetValueGeneric<TValue>(TValue value)
    {
      T valueAsT;
      if (value is T t)
      {
        valueAsT = t;
        if (typeof(TValue) != typeof(T?))
        {
          Value = valueAsT;
          return;
        }
      }

      throw TypeMismatchException<TValue>();
    }

    internal override TValue GetValueGeneric<TValue>()
    {
      var rv = GetInnerValue();
      if (rv is TValue v)
        return v;

      throw TypeMismatchException<TValue>();
    }

    
    internal override bool ValueEqualsGeneric<TValue>(
      TValue value,
      BcfValueComparisonMode comparisonMode = BcfValueComparisonMode.Value,
      bool format = true)
    {
      // A null other, for example from IBcfValueCell.ValueEquals called with a null T?, fails the
      // value is T test and yields false.
      if (GetInnerValue() is TValue && value is T tt)
        return ValueEquals(tt, comparisonMode, format);

      return false;
    }


    internal override void Accept2(BcfDataSetVisitorBase visitor)
    {
      visitor.VisitNotNullableTypeCell(this);
    }

    internal override TResult Accept2<TResult, TArg>(BcfDataSetVisitorBase<TResult, TArg> visitor, TArg arg)
    {
      return visitor.VisitNotNullableTypeCell(this, arg);
    }
  }


  internal abstract class NullableValueTypeCellBase<T> : BcfCell<T?>, IBcfValueCell<T> where T : struct
  {
    public NullableValueTypeCellBase(int columnIndex, [NotNull] BcfRow row)
      : base(columnIndex, row)
    {
    }

    public override bool IsValueNull()
    {
      return GetIsNullFlag();
    }

    protected abstract T InnerValue { get; set; }


    internal override bool CopyToCellOfSimilarTypeTransactional(BcfCell targetCell, bool pragmaticNull)
    {
      var valueIsNull = IsValueNull();
      if (!valueIsNull || pragmaticNull)
      {
        var tc = ((NotNullableValueTypeCellBase<T>)targetCell);
        tc.Value = valueIsNull ? new T() : InnerValue;
        return true;
      }
      return false;
    }

    internal override T? GetInnerValue()
    {
      // The null flag is checked first, so whatever InnerValue still holds after a null was set
      // stays hidden.
      return IsValueNull() ? null : (T?)InnerValue;
    }

    internal override void SetInnerValue(T? value)
    {
      // Setting null only raises the flag and leaves InnerValue as it was; a real value is written
      // before the flag is cleared.
      if (value == null)
        SetIsNullFlag(true);
      else
      {
        InnerValue = value.Value;
        SetIsNullFlag(false);
      }
    }

    internal override void SetValueGeneric<TValue>(TValue value)
    {
      T valueAsT;
      if (value is T t)
      {
        valueAsT = t;
        Value = valueAsT;
        return;
      }


      // Reached when value is not a T; with TValue equal to T? this means a null T?, which clears
      // the cell, and any other type throws.
      if (typeof(TValue) == typeof(T?))
      {
        Value = null;
        return;
      }

      throw TypeMismatchException<TValue>();
    }

    internal override TValue GetValueGeneric<TValue>()
    {
      var rv = GetInnerValue();
      if (rv is TValue v)
        return v;

      // A null stored value is returned as default(TValue) only when Util.IsNotNullableStruct does
      // not report true for TValue; otherwise a type mismatch is thrown.
      if (rv == null && Util.IsNotNullableStruct<TValue>() == false)
        return default(TValue);

      throw TypeMismatchException<TValue>();
    }

    internal override bool ValueEqualsGeneric<TValue>(
      TValue value,
      BcfValueComparisonMode comparisonMode = BcfValueComparisonMode.Value,
      bool format = true)
    {
      if (value is T tt)
        return ValueEquals(tt, comparisonMode, format);

      // A value that Util.IsNull reports as null is compared against default(T?), that is null.
      if (Util.IsNull(value))
        return ValueEquals(default(T?), comparisonMode, format);

      return false;
    }
    public override IBcfValueCell<TValue> AsValueCell<TValue>()
    {
      return this as IBcfValueCell<TValue>;
    }

    IBcfValueColumn<T> IBcfValueCell<T>.ValueColumn => (IBcfValueColumn<T>)Column;

    internal override int GetValueHashCode()
    {
      // Every null cell hashes to the same fixed constant, whatever stale InnerValue remains.
      return IsValueNull() ? 999983 : InnerValue.GetHashCode();
    }

    internal override bool ValueEqualsCellValueOfSimilarType(
      BcfCell sourceCell,
      BcfValueComparisonMode comparisonMode,
      bool format,
      bool pragmaticNull)
    {
      var srcVal = ((NotNullableValueTypeCellBase<T>)sourceCell).Value;
      return ValueEquals(srcVal, comparisonMode, format);
    }

    // IBcfValueCell<T>
    T? IBcfValueCell<T>.GetValue() => GetInnerValue();

    T IBcfValueCell<T>.GetValueOrDefault(T fallback)
    {
      return IsValueNull() ? fallback : InnerValue;
    }

    void IBcfValueCell<T>.SetValue(T value)
    {
      Value = value;
    }

    void IBcfValueCell<T>.SetValueOrFallback(T? value, T fallback)
    {
      Value = value;
    }

    bool IBcfValueCell<T>.ValueEquals(
      T? other,
      BcfValueComparisonMode comparisonMode,
      bool format)
    {
      return ValueEqualsGeneric<T?>(other, comparisonMode, format);
    }

    BcfCell IBcfValueCell<T>.Cell => this;
    bool IBcfValueCell<T>.IsNullable => true;

    internal override void Accept2(BcfDataSetVisitorBase visitor)
    {
      visitor.VisitNullableTypeCell(this);
    }

    internal override TResult Accept2<TResult, TArg>(BcfDataSetVisitorBase<TResult, TArg> visitor, TArg arg)
    {
      return visitor.VisitNullableTypeCell(this, arg);
    }
  }

  internal static class TypeHelper<T>
  {
    /// <summary>
    /// Boxed once per T; it is null when T is a reference type or a Nullable type.
    /// </summary>
    internal static readonly object DefaultValueBoxed = default(T);
  }
}
