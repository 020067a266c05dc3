/*
 * Lists access modifiers, plus a choice to omit the member, as enum values that serialize under a
 * data contract.
 */
using System.Runtime.Serialization;

namespace BcfEditor.Core.Models
{
    [DataContract(Namespace = "BcfEditor.Models.Pocos")]
    public enum Modifier
    {
        [EnumMember]
        Public = 0,

        [EnumMember]
        Internal = 1,

        [EnumMember]
        Protected = 2,

        [EnumMember]
        ProtectedInternal = 3,

        [EnumMember]
        Private = 4,

        /// <summary>
        /// Not an access level like the values above.
        /// </summary>
        [EnumMember]
        OmitMember = 5
    }
}
