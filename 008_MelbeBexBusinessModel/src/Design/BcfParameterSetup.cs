using JetBrains.Annotations;
using System.Diagnostics;

namespace MelbeBex.BusinessModel.Design
{
    /// <summary>
    /// Describes one named input of a computed value or rule. The calculator turns it into a
    /// runtime parameter.
    /// </summary>
    [DebuggerDisplay("{" + nameof(Name) +"}")]
    public abstract class BcfParameterSetup
	{
        internal abstract BcfParameter CreateParameter([NotNull] BcfCalculator calculator);

        public string Name { get; set; }
    }

    public abstract class BcfParameterSetup<T> : BcfParameterSetup
	{
	}
}
