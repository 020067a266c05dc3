/*
 * Serializable snapshot of a grid's current and selected rows and cells plus its binding source
 * name, stored under short member names in undo data.
 */
using System.Runtime.Serialization;

namespace BcfEditor.Core;

[DataContract(Name = "NV", Namespace = "http://schema.melbebex.com/2016/03/Bcf/Undo")]
public class NavigationState {
    /// <summary>
    /// Null when no current row is recorded.
    /// </summary>
    [DataMember(Name = "RV")] public int? CurrentRowViewId { get; set; }
    [DataMember(Name = "RS")] public int[] SelectedRowViewIds { get; set; }
    [DataMember(Name = "CS")] public GridCellId[] SelectedCellIds { get; set; }
    [DataMember(Name = "CC")] public GridCellId CurrentCellId { get; set; }
    [DataMember(Name = "BS")] public string BindingSourceName { get; set; }
}
