/*
 * Links a relation and a relation options property to a ValueCode string. All three members share
 * Order 1, so the serializer orders them by name, which here matches declaration order; renaming
 * one can reorder the elements.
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
	public class RelationOptionPoco : IRelationOptionPoco
	{
		[DataMember(Order = 1, EmitDefaultValue = false)]
		public Guid RelationId { get;set;}
		[DataMember(Order = 1, EmitDefaultValue = false)]
		public Guid RelationOptionsPropertyId { get;set;}
		[DataMember(Order = 1, EmitDefaultValue = false)]
		public string ValueCode { get;set;}
	}
}
