/*
 * Describes one rule options property of a data set for data-contract serialization. The five
 * Order 1 members are written by name: DataSetId, DefaultValueCode, IncompleteTypeCode, Name,
 * RuleOptionsPropertyId; Summary, at Order 2, follows them.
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
	public class RuleOptionsPropertyPoco : IRuleOptionsPropertyPoco
	{
		[DataMember(Order = 1, EmitDefaultValue = false)]
		public Guid RuleOptionsPropertyId { get;set;}
		[DataMember(Order = 1, EmitDefaultValue = false)]
		public Guid DataSetId { get;set;}
		[DataMember(Order = 1, EmitDefaultValue = false)]
		public string Name { get;set;}
		[DataMember(Order = 1, EmitDefaultValue = false)]
		public string IncompleteTypeCode { get;set;}
		[DataMember(Order = 1, EmitDefaultValue = false)]
		public string DefaultValueCode { get;set;}
		[DataMember(Order = 2, EmitDefaultValue = false)]
		public string Summary { get;set;}
	}
}
