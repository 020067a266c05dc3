/*
 * Binding source for parameter-behavior rows that reports whether the current row can take more
 * properties. With no current row both flags are false and GetUnusedPropertyNames returns the
 * EmptyArray default instead of touching CurrentRow. With a row, the answers come straight from
 * the row's unused-name arrays, where a length of zero means every property is already defined.
 */
using BcfEditor.Core;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels.BindingSources
{
  public class ParameterBehaviorBindingSource : ProjectBindingSource<ParameterBehaviorTableViewModel, ParameterBehaviorRowViewModel, Core.Models.ParameterBehaviorRow>
  {
    public ParameterBehaviorBindingSource(BcfBindingSourceBuilder builder) : base(builder)
    {
    }

    /// <summary>
    /// カレント行へのプロパティの追加が可能かどうかを取得します。
    /// </summary>
    /// <returns>プロパティの追加が可能な場合は true、それ以外の場合は false。</returns>
    public bool CanAddProperties
    {
      get
      {
        if (!HasRow)
          return false;

        return CurrentRow.GetUnusedPropertyNames().Length != 0;
      }
    }

    /// <summary>
    /// Mirrors CanAddProperties, checking the row's unused mandatory property names instead.
    /// </summary>
    public bool CanAddMandatoryProperties
    {
      get
      {
        if (!HasRow)
          return false;

        return CurrentRow.GetUnusedMandatoryPropertyNames().Length != 0;
      }
    }

    /// <summary>
    /// 未定義のプロパティ名の配列を取得します。
    /// </summary>
    /// <returns>プロパティ名の配列が返ります。</returns>
    public string[] GetUnusedPropertyNames()
    {
      if (HasRow)
        return CurrentRow.GetUnusedPropertyNames();

      return EmptyArray<string>.Default;
    }
  }
}
