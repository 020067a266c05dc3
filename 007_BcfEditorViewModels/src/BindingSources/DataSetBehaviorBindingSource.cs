/*
 * Answers, for the current data-set behavior row, whether any property names are still unused and
 * which ones they are. Every member guards on HasRow first, giving false or the EmptyArray default
 * when no row is current. It then defers to the row's own unused-name queries, and an empty array
 * means nothing is left to add.
 */
using BcfEditor.Core;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels.BindingSources
{
  public class DataSetBehaviorBindingSource : ProjectBindingSource<DataSetBehaviorTableViewModel, DataSetBehaviorRowViewModel, Core.Models.DataSetBehaviorRow>
  {
    public DataSetBehaviorBindingSource(BcfBindingSourceBuilder builder) : base(builder)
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
    /// Same HasRow guard, but only the row's unused mandatory names are counted.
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
