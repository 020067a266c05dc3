/*
 * Carries one parameter's fields for data-contract serialization, tied to a column by ColumnId.
 * Wire order differs from declaration: AccessPathMan (1) is written first and ParameterId (9) only
 * fourth.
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
	public class ParameterPoco : IParameterPoco
	{
		[DataMember(Order = 9, EmitDefaultValue = false)]
		public Guid ParameterId { get;set;}
		[DataMember(Order = 5, EmitDefaultValue = false)]
		public Guid ColumnId { get;set;}
		[DataMember(Order = 7, EmitDefaultValue = false)]
		public string Name { get;set;}
		[DataMember(Order = 17, EmitDefaultValue = false)]
		public string ValueString { get;set;}
		/// <summary>
		/// As a Guid?, only null is skipped; Guid.Empty is written here, unlike ParameterId and
		/// ColumnId, where Guid.Empty is the omitted default.
		/// </summary>
		[DataMember(Order = 13, EmitDefaultValue = false)]
		public Guid? SourceColumnId { get;set;}
		[DataMember(Order = 1, EmitDefaultValue = false)]
		public string AccessPathMan { get;set;}
		[DataMember(Order = 16, EmitDefaultValue = false)]
		public string Summary { get;set;}
		[DataMember(Order = 145, EmitDefaultValue = false)]
		public bool SuppressAvoidableCircularReferenceValidation { get;set;}
		[DataMember(Order = 434, EmitDefaultValue = false)]
		public string ParameterTypeManCode { get;set;}
		[DataMember(Order = 500, EmitDefaultValue = false)]
		public string FunctionCsCode { get;set;}
	}
}
