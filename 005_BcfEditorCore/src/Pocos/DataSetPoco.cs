/*
 * Holds a data set's generator settings as flat properties for the data-contract serializer.
 * Elements go under the contract namespace BcfEditor.Models.Pocos, not the CLR namespace, so
 * moving the class to another C# namespace keeps stored documents readable, while editing that
 * attribute string does not. Each member has an explicit Order, and elements are written in
 * ascending Order rather than declaration order. With EmitDefaultValue false, a null string, a
 * false flag or Guid.Empty is left out and reads back as that same default.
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
	public class DataSetPoco : IDataSetPoco
	{
		/// <summary>
		/// Declared first but written second: DataSetCodeFilePath (Order 5) precedes it. A
		/// Guid.Empty id is omitted and reads back as Guid.Empty, so an unassigned id looks the
		/// same as a missing element.
		/// </summary>
		[DataMember(Order = 6, EmitDefaultValue = false)]
		public Guid DataSetId { get;set;}
		/// <summary>
		/// Order 24 writes Name between FormsViewManagerNamespace (23) and PocoCodeFilePath (27),
		/// far from its declared position.
		/// </summary>
		[DataMember(Order = 24, EmitDefaultValue = false)]
		public string Name { get;set;}
		[DataMember(Order = 5, EmitDefaultValue = false)]
		public string DataSetCodeFilePath { get;set;}
		[DataMember(Order = 7, EmitDefaultValue = false)]
		public string DataSetNamespace { get;set;}
		[DataMember(Order = 8, EmitDefaultValue = false)]
		public string DataSetSetupCodeFilePath { get;set;}
		[DataMember(Order = 9, EmitDefaultValue = false)]
		public string DataSetSetupNamespace { get;set;}
		[DataMember(Order = 22, EmitDefaultValue = false)]
		public string FormsViewManagerCodeFilePath { get;set;}
		[DataMember(Order = 23, EmitDefaultValue = false)]
		public string FormsViewManagerNamespace { get;set;}
		[DataMember(Order = 27, EmitDefaultValue = false)]
		public string PocoCodeFilePath { get;set;}
		[DataMember(Order = 28, EmitDefaultValue = false)]
		public string PocoNamespace { get;set;}
		[DataMember(Order = 46, EmitDefaultValue = false)]
		public string DataSetBaseClassName { get;set;}
		/// <summary>
		/// Orders 147 and 148 place the table and row base class names well after
		/// DataSetBaseClassName (46), beside the class-name block at 137 to 139.
		/// </summary>
		[DataMember(Order = 147, EmitDefaultValue = false)]
		public string TableBaseClassName { get;set;}
		[DataMember(Order = 148, EmitDefaultValue = false)]
		public string RowBaseClassName { get;set;}
		/// <summary>
		/// Because false is the default, only true is written; a document lacking this element
		/// reads back false, and the same holds for every bool flag in this class.
		/// </summary>
		[DataMember(Order = 57, EmitDefaultValue = false)]
		public bool ValidateCsClassNames { get;set;}
		[DataMember(Order = 58, EmitDefaultValue = false)]
		public bool ValidateVbClassNames { get;set;}
		[DataMember(Order = 37, EmitDefaultValue = false)]
		public string WpfViewManagerNamespace { get;set;}
		[DataMember(Order = 12, EmitDefaultValue = false)]
		public string FormsRowViewBaseClassName { get;set;}
		[DataMember(Order = 16, EmitDefaultValue = false)]
		public string FormsTableViewBaseClassName { get;set;}
		[DataMember(Order = 20, EmitDefaultValue = false)]
		public string FormsViewManagerBaseClassName { get;set;}
		[DataMember(Order = 36, EmitDefaultValue = false)]
		public string WpfViewManagerCodeFilePath { get;set;}
		[DataMember(Order = 66, EmitDefaultValue = false)]
		public string WpfViewManagerBaseClassName { get;set;}
		[DataMember(Order = 67, EmitDefaultValue = false)]
		public string WpfRowViewBaseClassName { get;set;}
		[DataMember(Order = 68, EmitDefaultValue = false)]
		public string WpfTableViewBaseClassName { get;set;}
		[DataMember(Order = 83, EmitDefaultValue = false)]
		public bool GeneratePoco { get;set;}
		[DataMember(Order = 178, EmitDefaultValue = false)]
		public bool GenerateDataSetSetupComments { get;set;}
		[DataMember(Order = 87, EmitDefaultValue = false)]
		public bool GenerateTypedDataSet { get;set;}
		/// <summary>
		/// Order 307 puts this flag after all the project settings (up to 214), not next to
		/// GenerateTypedDataSet (87).
		/// </summary>
		[DataMember(Order = 307, EmitDefaultValue = false)]
		public bool GenerateTypedDataSetCtor { get;set;}
		[DataMember(Order = 172, EmitDefaultValue = false)]
		public bool GenerateTypedDataSetComments { get;set;}
		[DataMember(Order = 85, EmitDefaultValue = false)]
		public bool GenerateFormsViewManager { get;set;}
		[DataMember(Order = 86, EmitDefaultValue = false)]
		public bool GenerateWpfViewManager { get;set;}
		[DataMember(Order = 179, EmitDefaultValue = false)]
		public bool GenerateFormsViewManagerComments { get;set;}
		[DataMember(Order = 180, EmitDefaultValue = false)]
		public bool GenerateWpfViewManagerComments { get;set;}
		[DataMember(Order = 104, EmitDefaultValue = false)]
		public string ObjectModelCollectionClassNameFormat { get;set;}
		[DataMember(Order = 105, EmitDefaultValue = false)]
		public string ObjectModelItemClassNameFormat { get;set;}
		[DataMember(Order = 112, EmitDefaultValue = false)]
		public string ObjectModelCollectionPropertyNameFormat { get;set;}
		[DataMember(Order = 106, EmitDefaultValue = false)]
		public string ViewModelCollectionClassNameFormat { get;set;}
		[DataMember(Order = 165, EmitDefaultValue = false)]
		public string ColumnPropertyNameFormat { get;set;}
		[DataMember(Order = 107, EmitDefaultValue = false)]
		public string ViewModelItemClassNameFormat { get;set;}
		[DataMember(Order = 119, EmitDefaultValue = false)]
		public string ViewModelCollectionPropertyNameFormat { get;set;}
		[DataMember(Order = 131, EmitDefaultValue = false)]
		public string GetChildRowsMethodNameFormat { get;set;}
		[DataMember(Order = 132, EmitDefaultValue = false)]
		public string AddChildRowsMethodNameFormat { get;set;}
		[DataMember(Order = 133, EmitDefaultValue = false)]
		public string ParentRowPropertyNameFormat { get;set;}
		/// <summary>
		/// ViewManagerClassName (138) is written between this (137) and DataSetSetupClassName
		/// (139), unlike the declaration order.
		/// </summary>
		[DataMember(Order = 137, EmitDefaultValue = false)]
		public string DataSetClassName { get;set;}
		[DataMember(Order = 139, EmitDefaultValue = false)]
		public string DataSetSetupClassName { get;set;}
		[DataMember(Order = 138, EmitDefaultValue = false)]
		public string ViewManagerClassName { get;set;}
		[DataMember(Order = 173, EmitDefaultValue = false)]
		public string RelationPropertyNameFormat { get;set;}
		[DataMember(Order = 177, EmitDefaultValue = false)]
		public string Summary { get;set;}
		[DataMember(Order = 188, EmitDefaultValue = false)]
		public string CoreProject { get;set;}
		/// <summary>
		/// A null array is skipped, but an empty array is not the default value and is still
		/// written, so null and empty stay distinct after a round trip.
		/// </summary>
		[DataMember(Order = 192, EmitDefaultValue = false)]
		public string[] Namespaces { get;set;}
		/// <summary>
		/// The three SameAs flags (212 to 214) are all written after WpfProject (206), not beside
		/// the project each is declared next to.
		/// </summary>
		[DataMember(Order = 212, EmitDefaultValue = false)]
		public bool DataSetTypesSameAsCore { get;set;}
		[DataMember(Order = 194, EmitDefaultValue = false)]
		public string DataSetProject { get;set;}
		[DataMember(Order = 213, EmitDefaultValue = false)]
		public bool FormsTypesSameAsDataSet { get;set;}
		[DataMember(Order = 200, EmitDefaultValue = false)]
		public string FormsProject { get;set;}
		[DataMember(Order = 214, EmitDefaultValue = false)]
		public bool WpfTypesSameAsDataSet { get;set;}
		[DataMember(Order = 206, EmitDefaultValue = false)]
		public string WpfProject { get;set;}
		[DataMember(Order = 221, EmitDefaultValue = false)]
		public string ParentRowViewPropertyNameFormat { get;set;}
		[DataMember(Order = 227, EmitDefaultValue = false)]
		public string ChildViewPropertyNameFormat { get;set;}
		[DataMember(Order = 380, EmitDefaultValue = false)]
		public bool SupportUndoPersistence { get;set;}
		[DataMember(Order = 447, EmitDefaultValue = false)]
		public string FaultMessageBaseTypeCode { get;set;}
		[DataMember(Order = 501, EmitDefaultValue = false)]
		public bool CheckPocoIsSerializable { get;set;}
		[DataMember(Order = 502, EmitDefaultValue = false)]
		public string DtoNameSuffix { get;set;}
		/// <summary>
		/// Order 503 is the highest here, so this is written last; a member given a higher Order
		/// lands after it.
		/// </summary>
		[DataMember(Order = 503, EmitDefaultValue = false)]
		public string RulePropertyNameFormat { get;set;}
	}
}
