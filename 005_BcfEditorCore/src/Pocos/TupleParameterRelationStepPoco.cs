/*
 * Carries one relation step of a tuple parameter for data contract serialization. It links a
 * TupleParameterId to a RelationId and holds two flags, ToMany and DistinctRow.
 */
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel;
using System.Runtime.Serialization;

namespace BcfEditor.Core.Pocos {
  [DataContract(Namespace = "BcfEditor.Models.Pocos")]
  public class TupleParameterRelationStepPoco : ITupleParameterRelationStepPoco {

    [DataMember(Order = 1, EmitDefaultValue = false)]
    public System.Guid TupleParameterRelationStepId { get; set; }

    [DataMember(Order = 1, EmitDefaultValue = false)]
    public System.Guid TupleParameterId { get; set; }

    [DataMember(Order = 1, EmitDefaultValue = false)]
    public System.Guid RelationId { get; set; }

    /// <summary>
    /// Because EmitDefaultValue is false, a false flag is left out when serialized and reads back
    /// as false. An omitted flag and false therefore mean the same thing.
    /// </summary>
    [DataMember(Order = 1, EmitDefaultValue = false)]
    public bool ToMany { get; set; }

    [DataMember(Order = 1, EmitDefaultValue = false)]
    public bool DistinctRow { get; set; }
  }
}
