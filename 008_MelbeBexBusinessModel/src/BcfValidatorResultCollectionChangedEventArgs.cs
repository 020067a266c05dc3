/*
 * Describes one change to a collection of validator results: which result changed and what kind of
 * action, both read-only after construction.
 */
using System;
using System.Diagnostics;

#nullable enable

namespace MelbeBex.BusinessModel
{
    public sealed class BcfValidatorResultCollectionChangedEventArgs : EventArgs
    {
        private readonly BcfValidatorResultCollectionChangeAction actionField;
        private readonly BcfValidatorResult validatorResultField;

        /// <summary>
        /// DebuggerStepThrough makes the debugger step over this constructor and the getter below.
        /// </summary>
        [DebuggerStepThrough]
        internal BcfValidatorResultCollectionChangedEventArgs(BcfValidatorResult validatorResult, BcfValidatorResultCollectionChangeAction action)
        {
            this.actionField = action;
            this.validatorResultField = validatorResult;
        }

        public BcfValidatorResultCollectionChangeAction Action => this.actionField;

        public BcfValidatorResult ValidatorResult
        {
            [DebuggerStepThrough]
            get => this.validatorResultField;
        }
    }
}
