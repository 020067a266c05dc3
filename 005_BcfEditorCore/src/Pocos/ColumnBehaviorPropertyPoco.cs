using System;
using System.Runtime.Serialization;

namespace BcfEditor.Core.Pocos
{
    /// <summary>
    ///     List of Properties for any Column Behavior
    /// </summary>
    [DataContract(Namespace = "BcfEditor.Models.Pocos")]
    public class ColumnBehaviorPropertyPoco
    {
        /// <summary />
        [DataMember(Order = 4)]
        public Guid PropertyId;

        /// <summary />
        [DataMember(Order = 1)]
        public Guid BehaviorId;

        /// <summary />
        [DataMember(Order = 2)]
        public int IntSequence;

        /// <summary />
        [DataMember(Order = 5)]
        public string Name;

        /// <summary />
        [DataMember(Order = 8)]
        public string PropertyValueString;
    }
}
