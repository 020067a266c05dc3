/*
 * Empty internal class with an empty public constructor and no state.
 */
namespace MelbeBex.BusinessModel
{
	internal class NamespaceDoc
	{
		public NamespaceDoc()
		{
		}
	}
}
