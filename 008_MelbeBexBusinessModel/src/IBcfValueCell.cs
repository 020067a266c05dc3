/*
 * Typed access to a cell holding the struct T, for both nullable and non-nullable storage, with
 * IsNullable telling them apart and Cell giving the underlying cell.
 */
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
  public interface IBcfValueCell<T> where T : struct
  {
    T? GetValue();
    T GetValueOrDefault(T defaultValue = default);

    void SetValue(T value);
    void SetValueOrFallback(T? value, T fallback = default);

    bool ValueEquals(
      T? value,
      BcfValueComparisonMode comparisonMode = BcfValueComparisonMode.Value,
      bool format = true);

    [NotNull]
    BcfCell Cell { get;  }

    bool IsNullable { get;  }

    [NotNull]
    IBcfValueColumn<T> ValueColumn { get; }
  }
}
