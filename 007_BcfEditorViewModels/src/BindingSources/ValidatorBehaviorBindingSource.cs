/*
 * Binding source for validator-behavior rows reporting whether properties can still be added to
 * the current row. HasRow is checked first in every member, so with nothing current the flags are
 * false and the name list is the EmptyArray default. With a row, each answer is taken from the
 * row's unused-name arrays, and only a non-empty array counts as true.
 */
using BcfEditor.Core;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels.BindingSources
{
  public class ValidatorBehaviorBindingSource : ProjectBindingSource<ValidatorBehaviorTableViewModel, ValidatorBehaviorRowViewModel, Core.Models.ValidatorBehaviorRow>
  {
    public ValidatorBehaviorBindingSource(BcfBindingSourceBuilder builder) : base(builder)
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
    /// Same check, limited to the row's unused mandatory property names.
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
