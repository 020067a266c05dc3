/*
 * Fixes the behavior item type of BcfBehavior to validator behavior items. Construction is limited
 * to derived types and this assembly.
 */
using System.Collections;
using System.Collections.Generic;

namespace MelbeBex.BusinessModel.Behaviors
{
	public class BcfValidatorBehavior : BcfBehavior<BcfValidatorBehaviorItemBase>
	{
		#region constructor
		protected internal BcfValidatorBehavior(IEnumerable<BcfValidatorBehaviorItemBase> behaviorItems)
			: base(behaviorItems)
		{
		}
		#endregion
	}
}
