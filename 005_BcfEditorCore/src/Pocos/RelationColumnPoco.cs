/*
 * Pairs a parent and a child column under one relation for data-contract serialization.
 * ChildColumnId (Order 1) is written first and RelationId (6) last; either column id may be null,
 * and a null one is omitted.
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
	public class RelationColumnPoco : IRelationColumnPoco
	{
		[DataMember(Order = 5, EmitDefaultValue = false)]
		public Guid RelationColumnId { get;set;}
		[DataMember(Order = 6, EmitDefaultValue = false)]
		public Guid RelationId { get;set;}
		[DataMember(Order = 4, EmitDefaultValue = false)]
		public Guid? ParentColumnId { get;set;}
		[DataMember(Order = 1, EmitDefaultValue = false)]
		public Guid? ChildColumnId { get;set;}
	}
}
