/*
 * Holds TypeCsCode and CreateSurrogateConverterCsCode strings for one type of a data set. All five
 * members share Order 1, so they are written by name: CanSerializeMan,
 * CreateSurrogateConverterCsCode, DataSetId, TypeCsCode, TypeInfoId.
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
	public class TypeInfoPoco : ITypeInfoPoco
	{
		[DataMember(Order = 1, EmitDefaultValue = false)]
		public Guid TypeInfoId { get;set;}
		[DataMember(Order = 1, EmitDefaultValue = false)]
		public Guid DataSetId { get;set;}
		[DataMember(Order = 1, EmitDefaultValue = false)]
		public string TypeCsCode { get;set;}
		[DataMember(Order = 1, EmitDefaultValue = false)]
		public string CreateSurrogateConverterCsCode { get;set;}
		[DataMember(Order = 1, EmitDefaultValue = false)]
		public bool CanSerializeMan { get;set;}
	}
}
