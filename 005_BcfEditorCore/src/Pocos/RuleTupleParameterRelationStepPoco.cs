/*
 * Carries one relation step of a rule tuple parameter for data contract serialization. It links a
 * RuleTupleParameterId to a RelationId and holds two flags, ToMany and DistinctRow.
 */
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel;
using System.Runtime.Serialization;

namespace BcfEditor.Core.Pocos {
  [DataContract(Namespace = "BcfEditor.Models.Pocos")]
  public class RuleTupleParameterRelationStepPoco : IRuleTupleParameterRelationStepPoco {

    [DataMember(Order = 1, EmitDefaultValue = false)]
    public System.Guid RuleTupleParameterRelationStepId { get; set; }

    [DataMember(Order = 1, EmitDefaultValue = false)]
    public System.Guid RuleTupleParameterId { get; set; }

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
