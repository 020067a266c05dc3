using System;
using MelbeBex.BusinessModel;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Windows
{
    using BcfFault = BusinessModel.BcfFault;

    /// <summary>
    /// Represents a data wrapper for <see cref="BcfFault"/>.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay ("{Fault}")]
    public class BcfFaultView
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="fault">Specifies a fault that this view represents.</param>
        protected internal BcfFaultView ([NotNull]BcfFault fault)
        {
            // Fault is marked NotNull and FaultId, ToString and MessageText read it without
            // checks, so a null must be rejected here rather than fail later.
            if (fault == null) {
                throw new ArgumentNullException (nameof (fault));
            }

            Fault = fault;
        }

        /// <summary>
        /// Gets the fault that this view represents.
        /// </summary>
        [NotNull]
        [System.ComponentModel.Browsable (false)]
        public BcfFault Fault { get; }

        /// <summary>
        /// Gets the fault ID of the fault.
        /// </summary>
        [System.ComponentModel.Browsable (false)]
        public BcfFaultId FaultId => Fault.FaultId;

        /// <summary>
        /// Only the owning collection calls this, once the view has left its list. OnDiscard is the
        /// hook that lets derived views release what they hold.
        /// </summary>
        internal void Discard() { OnDiscard(); }

        /// <summary>
        /// A method which is called when this view is discarded.
        /// </summary>
        protected virtual void OnDiscard() { }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString() => Fault.ToString();

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <param name="formatProvider">The provider of the culture.</param>
        /// <returns>A string that represents the current object.</returns>
        public string ToString ([NotNull]IFormatProvider formatProvider) => Fault.ToString(formatProvider);

        /// <summary>
        /// Gets a message text for UI indication.
        /// </summary>
        [NotNull]
        public virtual string MessageText => ToString();
    }
}
