/*
 * Exposes a parameter setup's access path and whether it tags cells.
 */
namespace MelbeBex.BusinessModel.Design
{
	public interface IBcfLinkedParameterSetup
	{
		bool TagCells { get; }

		BcfParameterAccessPath ParameterAccessPath { get; }
	}
}
