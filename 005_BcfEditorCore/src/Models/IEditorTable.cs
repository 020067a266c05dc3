using MelbeBex.BusinessModel;
using System.Collections.Generic;

namespace BcfEditor.Core.Models
{
  /// <summary>
  /// Provide a unified interface for BCF business model table
  /// </summary>
  public interface IEditorTable
  {
    /// <summary>
    /// Return all rows in this table sorted
    /// </summary>
    IEnumerable<BcfRow> GetRowsSorted();
  }
}
