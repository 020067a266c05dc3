/*
 * Data contract record for one table behavior.
 */
#region

using System;
using System.Runtime.Serialization;

#endregion

namespace BcfEditor.Core.Pocos {
    /// <summary>
    /// Order makes the members serialize as BehaviorId, BehaviorTypeName, DataObjectId,
    /// IntSequence, then Summary.
    /// </summary>
    [DataContract( Namespace = "BcfEditor.Models.Pocos" )]
    public class TableBehaviorPoco {
        [DataMember( Order = 1 )]
        public Guid BehaviorId;
        [DataMember( Order = 6 )]
        public Guid DataObjectId;
        [DataMember( Order = 7 )]
        public int IntSequence;
        [DataMember( Order = 4 )]
        public string BehaviorTypeName;
        [DataMember( Order = 11 )]
        public string Summary;
    }
}
