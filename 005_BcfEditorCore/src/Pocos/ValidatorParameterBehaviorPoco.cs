using System;
using System.Runtime.Serialization;

namespace BcfEditor.Core.Pocos
{
    /// <summary>
    ///     Main Table for ValidatorParameterBehavior
    /// </summary>
    [DataContract(Namespace = "BcfEditor.Models.Pocos")]
    public class ValidatorParameterBehaviorPoco
    {
        /// <summary />
        [DataMember(Order = 1)]
        public Guid BehaviorId;

        /// <summary />
        [DataMember(Order = 6)]
        public Guid DataObjectId;

        /// <summary />
        [DataMember(Order = 7)]
        public int IntSequence;

        /// <summary />
        [DataMember(Order = 4)]
        public string BehaviorTypeName;

        /// <summary />
        [DataMember(Order = 11)]
        public string Summary;
    }
}
