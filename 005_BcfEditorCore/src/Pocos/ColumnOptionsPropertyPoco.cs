/*
 * Serializable definition of one column option property: its id, the DataSet it reads, its name,
 * an incomplete-type code, a default value code and a summary.
 */
using System;
using System.Runtime.Serialization;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Pocos{
    [DataContract(Namespace = "BcfEditor.Models.Pocos")]
    public class ColumnOptionsPropertyPoco : IColumnOptionsPropertyPoco{
        [DataMember(Order = 1, EmitDefaultValue = false)]
        public System.Guid ColumnOptionsPropertyId{get; set;}
        /// <summary>アクセスするDataSet</summary>
        [DataMember(Order = 1, EmitDefaultValue = false)]
        public System.Guid DataSetId{get; set;}
        [DataMember(Order = 1, EmitDefaultValue = false)]
        public string Name{get; set;}
        [DataMember(Order = 1, EmitDefaultValue = false)]
        public string IncompleteTypeCode{get; set;}
        [DataMember(Order = 1, EmitDefaultValue = false)]
        public string DefaultValueCode{get; set;}
        /// <summary>
        /// Order 2 places Summary after all Order 1 members, which the serializer sorts by name
        /// among themselves; a null Summary is not written.
        /// </summary>
        [DataMember(Order = 2, EmitDefaultValue = false)]
        public string Summary{get; set;}
    }
}
