/*
 * Holds per-type details: two flags, a dictionary of PropertyData keyed by name, and an optional
 * function return type. Like RegisteredType, it keeps the return type as a serialized Guid and a
 * non-serialized reference. InitRefs, called from RegisteredType.InitRefs, restores that reference
 * and cascades to every property.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BcfEditor.Core.Reflector
{
    [DataContract]
    public class TypeData
    {
        public TypeData(bool isFunction, bool isValidator, Dictionary<string, PropertyData> properties, RegisteredType functionReturnType)
        {
            this.isFunctionField = isFunction;
            this.isValidatorField = isValidator;
            this.propertiesField = properties;
            this.functionReturnTypeField = functionReturnType;

            if (functionReturnType != null)
            {
                // Left null when there is no return type, which InitRefs uses to skip the lookup.
                this.functionReturnTypeIdField = functionReturnType.Id;
            }
        }

        internal void InitRefs(System.Collections.Generic.Dictionary<Guid, RegisteredType> register)
        {
            if (functionReturnTypeIdField != null)
            {
                this.functionReturnTypeField = register[functionReturnTypeIdField.Value];
            }
            // Properties may be null; in that case only the return type is resolved.
            if (this.Properties != null)
            {
                foreach (var p in Properties.Values)
                {
                    // Each property resolves its own type id from the same register and throws
                    // KeyNotFoundException if the id is missing.
                    p.InitRefs(register);
                }
            }
        }

        public bool IsFunction
        {
            get
            {
                return isFunctionField;
            }
        }

        public bool IsValidator
        {
            get
            {
                return isValidatorField;
            }
        }

        public Dictionary<string, PropertyData> Properties
        {
            get
            {
                return propertiesField;
            }
        }

        public RegisteredType FunctionReturnType
        {
            get
            {
                return functionReturnTypeField;
            }
        }

        [DataMember]
        private readonly bool isFunctionField;
        [DataMember]
        private readonly bool isValidatorField;
        [DataMember]
        private readonly Dictionary<string, PropertyData> propertiesField;
        /// <summary>
        /// Not a data member, so it is null after deserialization until InitRefs runs.
        /// </summary>
        private RegisteredType functionReturnTypeField;

        [DataMember]
        private readonly Guid? functionReturnTypeIdField;
    }
}
