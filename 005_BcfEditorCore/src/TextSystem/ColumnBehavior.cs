/*
 * Wraps a column's behavior items and resolves two lookups once, in the constructor, so later
 * property reads do no searching. UiBehavior is the first ColumnUiBehavior item, or null when
 * there is none. IgnoredByStateId is true as soon as any StateIdIgnoreBehavior item is present.
 */
#region

using System.Collections.ObjectModel;
using System.Linq;
using MelbeBex.BusinessModel.Behaviors;
using JetBrains.Annotations;

#endregion

namespace BcfEditor.Core.TextSystem {
    /// <summary>
    /// Behavior that will be applied to all columns of the datamodel
    /// </summary>
    public class ColumnBehavior : BcfColumnBehavior
    {
        [CanBeNull]
        private readonly ColumnUiBehavior uiBehaviorField;
        private readonly bool             ignoredByStateIdField;


        public ColumnBehavior( Collection<BcfColumnBehaviorItemBase> items ) : base( items )
        {
            this.uiBehaviorField = this.OfType<ColumnUiBehavior>().FirstOrDefault();
            this.ignoredByStateIdField = this.OfType<StateIdIgnoreBehavior>().Any();
        }


        [CanBeNull]
        public ColumnUiBehavior UiBehavior => this.uiBehaviorField;

        public bool IgnoredByStateId => this.ignoredByStateIdField;
    }
}
