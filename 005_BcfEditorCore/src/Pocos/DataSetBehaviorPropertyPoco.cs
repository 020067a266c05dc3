/*
 * Data contract record for one named property value of a data set behavior.
 */
#region

using System;
using System.Runtime.Serialization;

#endregion

namespace BcfEditor.Core.Pocos {
    /// <summary>
    /// Order makes the members serialize as BehaviorId, IntSequence, PropertyId, Name, then
    /// PropertyValueString.
    /// </summary>
    [DataContract( Namespace = "BcfEditor.Models.Pocos" )]
    public class DataSetBehaviorPropertyPoco {
        [DataMember( Order = 4 )]
        public Guid PropertyId;
        [DataMember( Order = 1 )]
        public Guid BehaviorId;
        [DataMember( Order = 2 )]
        public int IntSequence;
        [DataMember( Order = 5 )]
        public string Name;
        [DataMember( Order = 8 )]
        public string PropertyValueString;
    }
}
