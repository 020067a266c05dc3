/*
 * Immutable pair of a surrogate BcfType and a serializability flag, both set only by the
 * constructor.
 */
using BcfEditor.Core.Types;

namespace BcfEditor.Core
{
	public class BcfTypeInfo
	{
		public BcfTypeInfo(BcfType surrogateType, bool isSerializable)
		{
			SurrogateType = surrogateType;
			IsSerializable = isSerializable;
		}

		public BcfType SurrogateType { get;  }
		public bool IsSerializable { get; }
	}
}
