/*
 * Default value source that gives each new row a new random Guid from Guid.NewGuid, without
 * looking at other rows.
 */
using System;
using MelbeBex.BusinessModel.Behaviors;

namespace BcfEditor.Core.Sequencer
{
    /// <summary>
    ///     Supports Guid Sequence generation
    /// </summary>
    internal sealed class GuidSequencer : BcfColumnDefaultValueSourceBase<Guid>
    {
        /// <summary />
        protected override Guid GetDefaultValue()
        {
            return Guid.NewGuid();
        }
    }
}
