/*
 * Binding source for column-behavior rows that tells callers whether the current row still lacks
 * properties and which ones. Each member checks HasRow first, so with no current row the answers
 * are false or the EmptyArray default. Otherwise it asks the row for its unused property names and
 * treats a non-empty array as room to add more.
 */
using BcfEditor.Core;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels.BindingSources
{
  public class ColumnBehaviorBindingSource : ProjectBindingSource<ColumnBehaviorTableViewModel, ColumnBehaviorRowViewModel, Core.Models.ColumnBehaviorRow>
  {
    public ColumnBehaviorBindingSource(BcfBindingSourceBuilder builder) : base(builder)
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
    /// Same guard as CanAddProperties, but it tests only the row's unused mandatory property names.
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
