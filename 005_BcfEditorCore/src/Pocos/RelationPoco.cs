/*
 * Holds one relation between a parent and a child table of a data set, with naming and modifier
 * settings, for data-contract serialization. Four flags are stored as bool? and are exposed
 * through IRelationPoco as bool by explicit implementations that read null as true.
 */
namespace BcfEditor.Core.Pocos
{
	using System.Collections.Generic;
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
	public sealed class RelationPoco : IRelationPoco
	{
		[DataMember(Order = 8, EmitDefaultValue = false)]
		public Guid RelationId { get;set;}
		[DataMember(Order = 2, EmitDefaultValue = false)]
		public Guid DataSetId { get;set;}
		[DataMember(Order = 5, EmitDefaultValue = false)]
		public string Name { get;set;}
		[DataMember(Order = 7, EmitDefaultValue = false)]
		public Guid? ParentTableId { get;set;}
		[DataMember(Order = 1, EmitDefaultValue = false)]
		public Guid? ChildTableId { get;set;}
		/// <summary>
		/// DeleteRule and UpdateRule (Orders 3 and 12) are dropped when they hold their type's
		/// default value, and they read back as that default.
		/// </summary>
		[DataMember(Order = 3, EmitDefaultValue = false)]
		public MelbeBex.BusinessModel.BcfRelationRule DeleteRule { get;set;}
		[DataMember(Order = 12, EmitDefaultValue = false)]
		public MelbeBex.BusinessModel.BcfRelationRule UpdateRule { get;set;}
		[DataMember(Order = 11, EmitDefaultValue = false)]
		public string Summary { get;set;}
		[DataMember(Order = 123, EmitDefaultValue = false)]
		public string GetChildRowsMethodNameMan { get;set;}
		[DataMember(Order = 134, EmitDefaultValue = false)]
		public Modifier ChildRowsPropertyModifier { get;set;}
		[DataMember(Order = 126, EmitDefaultValue = false)]
		public string AddChildRowsMethodNameMan { get;set;}
		[DataMember(Order = 135, EmitDefaultValue = false)]
		public Modifier AddChildRowsMethodModifier { get;set;}
		[DataMember(Order = 129, EmitDefaultValue = false)]
		public string ParentRowPropertyNameMan { get;set;}
		[DataMember(Order = 136, EmitDefaultValue = false)]
		public Modifier ParentRowPropertyModifier { get;set;}
		[DataMember(Order = 175, EmitDefaultValue = false)]
		public string RelationPropertyNameMan { get;set;}
		[DataMember(Order = 216, EmitDefaultValue = false)]
		public string ParentRowViewPropertyNameMan { get;set;}
		/// <summary>
		/// Code holding a RelationPoco sees this bool?, while code holding an IRelationPoco gets
		/// the bool wrapper on the next line; null is omitted, but any non-null value, false
		/// included, is written.
		/// </summary>
		[DataMember(Order = 344, EmitDefaultValue = false)]
		public bool? AddParentRowViewPropertyMan { get;set;}
		/// <summary>
		/// Null reads as true, so a relation stored without this element acts as if it were set;
		/// writes pass through ToNullable with the same true argument. The three wrappers below
		/// follow this pattern.
		/// </summary>
		bool IRelationPoco.AddParentRowViewPropertyMan { get { return AddParentRowViewPropertyMan.GetValueOrDefault(true); } set { AddParentRowViewPropertyMan = value.ToNullable(true); } }
		[DataMember(Order = 326, EmitDefaultValue = false)]
		public bool? ManageParentRowViewPropertyMan { get;set;}
		bool IRelationPoco.ManageParentRowViewPropertyMan { get { return ManageParentRowViewPropertyMan.GetValueOrDefault(true); } set { ManageParentRowViewPropertyMan = value.ToNullable(true); } }
		[DataMember(Order = 224, EmitDefaultValue = false)]
		public string ChildViewPropertyNameMan { get;set;}
		[DataMember(Order = 345, EmitDefaultValue = false)]
		public bool? AddChildViewPropertyMan { get;set;}
		bool IRelationPoco.AddChildViewPropertyMan { get { return AddChildViewPropertyMan.GetValueOrDefault(true); } set { AddChildViewPropertyMan = value.ToNullable(true); } }
		[DataMember(Order = 328, EmitDefaultValue = false)]
		public bool? ManageChildViewPropertyMan { get;set;}
		bool IRelationPoco.ManageChildViewPropertyMan { get { return ManageChildViewPropertyMan.GetValueOrDefault(true); } set { ManageChildViewPropertyMan = value.ToNullable(true); } }
		[DataMember(Order = 500, EmitDefaultValue = false)]
		public bool HasParentEndNotNullConstraint { get;set;}
		/// <summary>
		/// Null is omitted, but 0 is not the default of int? and is written, so
		/// ChildEndMinConstraint = 0 appears in the output and stays distinct from unset.
		/// </summary>
		[DataMember(Order = 501, EmitDefaultValue = false)]
		public int? ChildEndMaxConstraint { get;set;}
		[DataMember(Order = 502, EmitDefaultValue = false)]
		public int? ChildEndMinConstraint { get;set;}
	}
}
