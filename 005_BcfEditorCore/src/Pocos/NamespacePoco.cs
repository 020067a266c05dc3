/*
 * Wraps one Name for the data-contract serializer as a public field; without EmitDefaultValue
 * false, a null Name is still written rather than omitted.
 */
namespace BcfEditor.Core.Pocos
{
	using JetBrains.Annotations;
	using BcfEditor.Core;
	using BcfEditor.Core.Models;
	using System.Collections.Immutable;
	using System.Runtime.Serialization;
	using System.Xml.Linq;
	using System.Runtime.CompilerServices;
	#pragma warning disable 1591
	
	[DataContract(Namespace = "BcfEditor.Models.Pocos")]
	public class NamespacePoco
	{
		[DataMember(Order = 3)]
		public string Name;
	}
}
