/*
 * Base for parameter descriptions. Subclasses build the runtime BcfParameter for a calculator.
 * Visiting takes two steps: the generic layer seals Accept1 to call VisitParameterSetup with
 * itself, and leaves Accept2 to concrete types.
 */
using JetBrains.Annotations;
using System.Diagnostics;

namespace MelbeBex.BusinessModel.Design
{
    [DebuggerDisplay("{" + nameof(Name) +"}")]
    public abstract class BcfParameterSetup
	{
        internal abstract BcfParameter CreateParameter([NotNull] BcfCalculator calculator);

        public string Name { get; set; }

        internal abstract void Accept1(BcfDataSetSetupVisitorBase visitor);
    }

    public abstract class BcfParameterSetup<T> : BcfParameterSetup
	{
	    internal sealed override void Accept1(BcfDataSetSetupVisitorBase visitor)
	    {
	        visitor.VisitParameterSetup(this);
	    }

	    internal abstract void Accept2(BcfDataSetSetupVisitorBase visitor);
	}
}
