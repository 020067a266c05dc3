/*
 * Binding source for validator-parameter behavior rows that tells callers whether the current row
 * can take more properties. All members test HasRow before touching CurrentRow; with no row they
 * give false or the EmptyArray default. With a row, the row's unused-name arrays decide, and an
 * empty array means every property is already present.
 */
using BcfEditor.Core;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels.BindingSources
{
  public class ValidatorParameterBehaviorBindingSource : ProjectBindingSource<ValidatorParameterBehaviorTableViewModel, ValidatorParameterBehaviorRowViewModel, Core.Models.ValidatorParameterBehaviorRow>
  {
    public ValidatorParameterBehaviorBindingSource(BcfBindingSourceBuilder builder) : base(builder)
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
    /// Same guard, but only the row's unused mandatory property names are considered.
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
