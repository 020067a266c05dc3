/*
 * Data-contract enum with three members, serialized by their names.
 */
namespace BcfEditor.Core.Reflector
{
	using System.Runtime.Serialization;

	[DataContract]
	public enum AssemblyLoadType
	{
		[EnumMember]
		Partial,
		[EnumMember]
		Full,
		[EnumMember]
		FullInternals
	}
}
