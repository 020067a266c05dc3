/*
 * Holds one validator row tied to a table through TableId, with its summary, function name, async
 * option, key and rule property name.
 */
using System;
using System.Runtime.Serialization;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Pocos
{
    [DataContract(Namespace = "BcfEditor.Models.Pocos")]
    public class ValidatorPoco : IValidatorPoco
    {
        [DataMember(Order = 8, EmitDefaultValue = false)]
        public Guid ValidatorId { get; set; }

        [DataMember(Order = 7, EmitDefaultValue = false)]
        public Guid TableId { get; set; }


        /// <summary>
        /// Internal, yet still read and written by the data contract; ProjectPoco.UpdateV4 copies
        /// it into AltFunction when that is null.
        /// </summary>
        [DataMember(Order = 11, EmitDefaultValue = false)]
        internal string ValidatorTypeName;

        /// <summary>
        /// When true, ProjectPoco.UpdateV4 sets AsyncOption to AsyncCpuBound; false or null change
        /// nothing.
        /// </summary>
        [DataMember(Order = 157, EmitDefaultValue = false)]
        internal bool? AllowComputeParallel;

        [DataMember(Order = 6, EmitDefaultValue = false)]
        public string Summary { get; set; }


        [DataMember(Order = 418, EmitDefaultValue = false)]
        public string AltFunction { get; set; }

        [DataMember(Order = 430, EmitDefaultValue = false)]
        public BcfAsyncOption AsyncOption { get; set; }

        [DataMember(Order = 500, EmitDefaultValue = false)]
        public string Key { get; set; }

        [DataMember(Order = 501, EmitDefaultValue = false)]
        public string RulePropertyNameMan { get; set; }
    }
}
