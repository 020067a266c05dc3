/*
 * Holds one parameter relation step, linked to its parameter by ParameterId, for data-contract
 * serialization; ParameterId (Order 2) is written ahead of the step's own id (Order 3).
 */
namespace BcfEditor.Core.Pocos
{
	using System;
	using JetBrains.Annotations;
	using BcfEditor.Core;
	using BcfEditor.Core.Models;
	using System.Collections.Immutable;
	using System.Runtime.Serialization;
	using System.Xml.Linq;
	using System.Runtime.CompilerServices;
	#pragma warning disable 1591
	
	[DataContract(Namespace = "BcfEditor.Models.Pocos")]
	public class ParameterRelationStepPoco : IParameterRelationStepPoco
	{
		[DataMember(Order = 3, EmitDefaultValue = false)]
		public Guid ParameterRelationStepId { get;set;}
		[DataMember(Order = 2, EmitDefaultValue = false)]
		public Guid ParameterId { get;set;}
		/// <summary>
		/// A null RelationId is omitted and reads back null; a false ToMany or DistinctRow is
		/// likewise dropped and reads back false.
		/// </summary>
		[DataMember(Order = 4, EmitDefaultValue = false)]
		public Guid? RelationId { get;set;}
		[DataMember(Order = 5, EmitDefaultValue = false)]
		public bool ToMany { get;set;}
		[DataMember(Order = 170, EmitDefaultValue = false)]
		public bool DistinctRow { get;set;}
	}
}
