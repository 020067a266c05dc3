/*
 * Describes one property or function parameter of a type: its type, whether it is a parameter, and
 * whether it is mandatory. Only the type's Guid is serialized, so an instance read back from
 * loader output has a null Type until InitRefs resolves the id. LoadTypeLoaderOutput builds that
 * register and reaches this class through TypeData.InitRefs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Reflector
{
	/// <summary>
	/// This class contains data for a property or a function parameter in a type.
	///
	/// If it is a property in a property, then IsParam is false.
	/// If it is a parameter in a function, then IsParam is true.
	/// </summary>
	///
	/// <remarks>
	/// This class is serialized between processes!
	/// Do not change without making changes in BcfEditor.TypeLoader also.
	/// </remarks>
	[DataContract]
	public class PropertyData
	{
		/// <summary>
		/// Serialized id of typeField. The constructor sets it from type.Id, and InitRefs uses it
		/// to restore typeField.
		/// </summary>
		[DataMember]
		Guid typeIdField;

		/// <summary>
		/// Type of this property or parameter
		/// </summary>
		RegisteredType typeField;

		/// <summary>
		/// If a type parameter to a type (true), or a property on a type(false)
		/// </summary>
		[DataMember]
		bool isParamField;

		/// <summary>
		/// If a property or a parameter is mandatory or not, which is the inverse of having a default value.
		/// Having a default value is not the same as an optional, because a true type in C# is optional with
		/// a default value of null, but default is false, so the opposite of false is optional...
		/// </summary>
		[DataMember]
		bool isMandatoryField;

		public bool IsParam { get { return this.isParamField; } }

		public bool IsMandatory { get { return this.isMandatoryField; } }

		/// <summary>
		/// Constructor
		/// </summary>
		public PropertyData(RegisteredType type, bool isParam, bool isMandatory)
		{
			// The constructor rejects a null type, so both typeField and typeIdField are set on
			// instances built here.
			if (type == null)
				throw new ArgumentNullException("type");

			this.typeField = type;
			this.typeIdField = type.Id;
			this.isParamField = isParam;
			this.isMandatoryField = isMandatory;
		}

		/// <summary>
		/// Returns the type of the property or parameter
		/// </summary>
		public RegisteredType Type { get { return this.typeField; } }

		/// <summary>
		/// Use the register to update the reference based on an id
		/// </summary>
		internal void InitRefs(Dictionary<Guid, RegisteredType> register)
		{
			// Throws KeyNotFoundException when the id is absent from the register, for example
			// when the register comes from a different load.
			this.typeField = register[typeIdField];
		}

	}
}
