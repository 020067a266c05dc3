/*
 * Binding source for table-behavior rows that says whether the current row is missing any
 * properties. Every member checks HasRow before reading CurrentRow and answers false or the
 * EmptyArray default when there is none. Otherwise the row's unused-name arrays decide: for
 * example two unused names give true, zero give false.
 */
using BcfEditor.Core;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels.BindingSources
{
  public class TableBehaviorBindingSource : ProjectBindingSource<TableBehaviorTableViewModel, TableBehaviorRowViewModel, Core.Models.TableBehaviorRow>
  {
    public TableBehaviorBindingSource(BcfBindingSourceBuilder builder) : base(builder)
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
    /// As CanAddProperties, but based on the row's unused mandatory property names.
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
