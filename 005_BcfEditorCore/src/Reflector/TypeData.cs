/*
 * Serializable description of a loaded type: whether it is a function or a validator, its
 * properties by name, and a function's return type. The return type crosses the process boundary
 * only as a Guid id, so after deserialization FunctionReturnType stays null until InitRefs looks
 * the id up in the register.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Reflector
{
	[DataContract]
	public class TypeData
	{
		[DataMember]
		 readonly bool isFunctionField;

		[DataMember]
		readonly bool isValidatorField;

		[DataMember]
		readonly Dictionary<string, PropertyData> propertiesField;

		RegisteredType functionReturnTypeField;
		/// <summary>
		/// A null id means there is no return type, and InitRefs then leaves FunctionReturnType
		/// untouched.
		/// </summary>
		[DataMember]
		readonly Guid? functionReturnTypeIdField;

		public TypeData(bool isFunction, bool isValidator, Dictionary<string, PropertyData> properties, RegisteredType functionReturnType)
		{
			this.isFunctionField = isFunction;
			this.isValidatorField = isValidator;
			this.propertiesField = properties;
			this.functionReturnTypeField = functionReturnType;
			if (functionReturnType != null)
				this.functionReturnTypeIdField = functionReturnType.Id;
		}

		internal void InitRefs(Dictionary<Guid, RegisteredType> register)
		{
			// An id missing from the register makes the dictionary indexer throw
			// KeyNotFoundException.
			if (functionReturnTypeIdField != null)
				this.functionReturnTypeField = register[functionReturnTypeIdField.Value];

			// Properties may be null, so it is checked before each entry relinks its own type.
			if (Properties != null)
				foreach (var item in Properties.Values)
					item.InitRefs(register);
		}

		public bool IsFunction { get { return this.isFunctionField; } }

		public bool IsValidator { get { return this.isValidatorField; } }

		public Dictionary<string, PropertyData> Properties { get { return this.propertiesField; } }

		public RegisteredType FunctionReturnType { get { return this.functionReturnTypeField; } }
	}
}
