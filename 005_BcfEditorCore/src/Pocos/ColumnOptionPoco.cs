/*
 * Serializable link from a column to a column option property with the chosen value code; all
 * members share Order 1 and are omitted when unset.
 */
using System;
using System.Runtime.Serialization;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Pocos{
    [DataContract(Namespace = "BcfEditor.Models.Pocos")]
    public class ColumnOptionPoco : IColumnOptionPoco{
        [DataMember(Order = 1, EmitDefaultValue = false)]
        public System.Guid ColumnId{get; set;}
        [DataMember(Order = 1, EmitDefaultValue = false)]
        public System.Guid ColumnOptionsPropertyId{get; set;}
        [DataMember(Order = 1, EmitDefaultValue = false)]
        public string ValueCode{get; set;}
    }
}
