/*
 * Describes one property by its RegisteredType plus two flags. The type is serialized only as its
 * Guid id, so after deserialization Type stays null until InitRefs runs with the register of all
 * types.
 */
using System;
using System.Runtime.Serialization;

namespace BcfEditor.Core.Reflector
{
    [DataContract]
    public class PropertyData
    {
        public PropertyData(RegisteredType type, bool isParam, bool isMandatory)
        {
            // Null is rejected here because the id on the next line is read from the type.
            if (type == null)
                throw new ArgumentNullException("type");

            typeField = type;
            typeIdField = type.Id;
            isParamField = isParam;
            isMandatoryField = isMandatory;
        }

        public bool IsParam
        {
            get
            {
                return isParamField;
            }
        }

        public bool IsMandatory
        {
            get
            {
                return isMandatoryField;
            }
        }

        public RegisteredType Type
        {
            get
            {
                return typeField;
            }
        }

        internal void InitRefs(System.Collections.Generic.Dictionary<Guid, RegisteredType> register)
        {
            // The register indexer throws KeyNotFoundException when it has no entry for the stored
            // id.
            typeField = register[typeIdField];
        }

        [DataMember]
        private Guid typeIdField;

        private RegisteredType typeField;

        [DataMember]
        private bool isParamField;

        [DataMember]
        private bool isMandatoryField;
    }
}
