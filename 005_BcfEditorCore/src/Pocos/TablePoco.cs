/*
 * Holds one table of a data set, with generation flags and name overrides, for data-contract
 * serialization. Wire order runs DataSetId (2), Name (4), Summary (10), TableId (11), then the
 * three internal flags (12 to 14), so the table's own id is not written first.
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
	public class TablePoco : ITablePoco
	{
		/// <summary>
		/// These internal fields still take part in serialization, since DataMember does not need
		/// public members, yet code outside this assembly can't reach them; as bool?, null is
		/// dropped and false is written.
		/// </summary>
		[DataMember(Order = 12, EmitDefaultValue = false)]
		internal bool? OmitTableTyping;
		[DataMember(Order = 13, EmitDefaultValue = false)]
		internal bool? OmitView;
		[DataMember(Order = 14, EmitDefaultValue = false)]
		internal bool? OmitPoco;
		[DataMember(Order = 11, EmitDefaultValue = false)]
		public Guid TableId { get;set;}
		[DataMember(Order = 2, EmitDefaultValue = false)]
		public Guid DataSetId { get;set;}
		[DataMember(Order = 4, EmitDefaultValue = false)]
		public string Name { get;set;}
		[DataMember(Order = 10, EmitDefaultValue = false)]
		public string Summary { get;set;}
		/// <summary>
		/// AddTableMan and AddViewMan (334, 335) are written after all the name overrides (96 to
		/// 115), even though they are declared before them.
		/// </summary>
		[DataMember(Order = 334, EmitDefaultValue = false)]
		public bool AddTableMan { get;set;}
		[DataMember(Order = 335, EmitDefaultValue = false)]
		public bool AddViewMan { get;set;}
		[DataMember(Order = 96, EmitDefaultValue = false)]
		public string ObjectModelCollectionClassNameMan { get;set;}
		[DataMember(Order = 97, EmitDefaultValue = false)]
		public string ObjectModelItemClassNameMan { get;set;}
		[DataMember(Order = 98, EmitDefaultValue = false)]
		public string ViewModelCollectionClassNameMan { get;set;}
		[DataMember(Order = 99, EmitDefaultValue = false)]
		public string ViewModelItemClassNameMan { get;set;}
		[DataMember(Order = 109, EmitDefaultValue = false)]
		public string ObjectModelCollectionPropertyNameMan { get;set;}
		[DataMember(Order = 115, EmitDefaultValue = false)]
		public string ViewModelCollectionPropertyNameMan { get;set;}
		[DataMember(Order = 443, EmitDefaultValue = false)]
		public bool AddPocoMan { get;set;}
	}
}
