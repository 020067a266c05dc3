/*
 * Carries one tuple parameter for data contract serialization: its own id, the owning ColumnId, a
 * name and AccessPathStringMan.
 */
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel;
using System.Runtime.Serialization;

namespace BcfEditor.Core.Pocos {
  [DataContract(Namespace = "BcfEditor.Models.Pocos")]
  public class TupleParameterPoco : ITupleParameterPoco {

    /// <summary>
    /// With EmitDefaultValue false, a default Guid or a null string is omitted from the output.
    /// Members sharing Order 1 are written in alphabetical order.
    /// </summary>
    [DataMember(Order = 1, EmitDefaultValue = false)]
    public System.Guid TupleParameterId { get; set; }

    [DataMember(Order = 1, EmitDefaultValue = false)]
    public System.Guid ColumnId { get; set; }

    [DataMember(Order = 1, EmitDefaultValue = false)]
    public string Name { get; set; }

    [DataMember(Order = 1, EmitDefaultValue = false)]
    public string AccessPathStringMan { get; set; }
  }
}
