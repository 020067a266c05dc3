/*
 * Describes a table rule: a delegate returning a BcfFaultMessage from parameters and a row, the
 * parameter setups, an async option, a key and options. The typed subclass builds a
 * BcfRule<TOptions> and dispatches itself to the visitor.
 */
using JetBrains.Annotations;
using System.Collections.Generic;

namespace MelbeBex.BusinessModel.Design
{
    public sealed class BcfRuleSetup<TOptions> : BcfRuleSetup
	{
		internal override BcfRule CreateRule(BcfTable table, short index)
		{
			// Only Func, Key and Options go to the constructor, together with the table and index;
			// Parameters and AsyncOption are not passed here.
			return new BcfRule<TOptions>(Func, table, index, Key, Options);
		}

        public TOptions Options { get; set; }

        public override object GetOptions() => Options;

        public override void SetOptions(object options) => Options = (TOptions)options;

        internal override void Accept(BcfDataSetSetupVisitorBase visitor)
        {
            visitor.VisitRuleSetup(this);
        }
    }

    public abstract class BcfRuleSetup
	{
		internal abstract BcfRule CreateRule(BcfTable table, short index);

		public virtual object GetOptions() => null;

		/// <summary>
		/// The base throws NotSupportedException, so options can only be set on
		/// BcfRuleSetup&lt;TOptions&gt;.
		/// </summary>
		public virtual void SetOptions(object options) => 
			throw new System.NotSupportedException();

		public BcfFunc<BcfFaultMessage> Func { get; set; }

		[CanBeNull]
		public IList<BcfParameterSetup> Parameters { get; set; }

		public BcfAsyncOption AsyncOption { get; set; }

        [CanBeNull]
        public string Key { get; set; }

        internal abstract void Accept(BcfDataSetSetupVisitorBase visitor);
    }
}
