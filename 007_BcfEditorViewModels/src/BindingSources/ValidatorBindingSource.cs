/*
 * Binding source for validator rows that reports whether unused parameters remain on the current
 * row and copies generated code to the clipboard. The parameter flags and GetUnusedParameterNames
 * check HasRow first and fall back to false or the EmptyArray default. Each Generate method builds
 * a script with BcfCodeGenerator and passes it to Util.SetClipboardText with the same caption and
 * message. Optional and mandatory parameter code differ only in the flag passed through
 * GetParameterCode to the generator.
 */
using System.Linq;
using BcfEditor.Core;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;
using BcfEditor.Core.CodeGenerators;

namespace BcfEditor.ViewModels.BindingSources
{
  public class ValidatorBindingSource : ProjectBindingSource<ValidatorTableViewModel, ValidatorRowViewModel, Core.Models.ValidatorRow>
  {
    public ValidatorBindingSource(BcfBindingSourceBuilder builder) : base(builder)
    {
    }

    /// <summary>
    /// カレント行へのパラメーターの追加が可能かどうかを取得します。
    /// </summary>
    /// <returns>パラメーターの追加が可能な場合は true、それ以外の場合は false。</returns>
    public bool CanAddValidatorParameters
    {
      get
      {
        if (!HasRow)
          return false;

        return CurrentRow.GetUnusedParameterNames().Length != 0;
      }
    }

    /// <summary>
    /// Same HasRow guard as above, but only the row's unused mandatory parameter names count.
    /// </summary>
    public bool CanAddMandatoryValidatorParameters
    {
      get
      {
        if (!HasRow)
          return false;

        return CurrentRow.GetUnusedMandatoryParameterNames().Length != 0;
      }
    }

    public void GenerateValidatorCode()
    {
      var script = BcfCodeGenerator.GenerateValidatorCode(CurrentRow);

      Util.SetClipboardText(script, "Code Generator", "Nothing to create or add.");
    }

    public void GenerateOptionalParameterCode(BcfRow[] selectedRows)
    {
      string script = GetParameterCode(selectedRows, false);

      Util.SetClipboardText(script, "Code Generator", "Nothing to create or add.");
    }

    private static string GetParameterCode(BcfRow[] selectedRows, bool mandatory)
    {
      // Every selected row must be a ValidatorParameterRow, or Cast throws InvalidCastException
      // once Aggregate enumerates. Rows with a null or empty Name are skipped, snippets are joined
      // in selection order, and an empty selection yields an empty string.
      var script = selectedRows.Cast<Core.Models.ValidatorParameterRow>()
                    .Where(p => !string.IsNullOrEmpty(p.Name))
                    .Aggregate(string.Empty, (current, r) => current + BcfCodeGenerator.GenerateParameterCode(r, mandatory));

      return script;
    }

    public void GenerateMandatoryParameterCode(BcfRow[] selectedRows)
    {
      string script = GetParameterCode(selectedRows, true);

      Util.SetClipboardText(script, "Code Generator", "Nothing to create or add.");
    }

    /// <summary>
    /// 未定義のパラメーター名の配列を取得します。
    /// </summary>
    /// <returns>パラメーター名の配列が返ります。</returns>
    public string[] GetUnusedParameterNames()
    {
      if (HasRow)
        return CurrentRow.GetUnusedParameterNames();

      return EmptyArray<string>.Default;
    }
  }
}
