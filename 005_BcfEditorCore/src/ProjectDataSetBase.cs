/*
 * Passes the setup and table factory to BcfDataSet and adds no behavior.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core;

public class ProjectDataSetBase : BcfDataSet {
	public ProjectDataSetBase(MelbeBex.BusinessModel.Design.BcfDataSetSetup setup, BcfTableFactory tableFactory)
		: base(setup, tableFactory) {
	}
}
