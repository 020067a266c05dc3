/*
 * Describes a relation between a parent and a child table by name, with key column lists, update
 * and delete rules, child count limits and a parent not-null flag. The abstract base reports no
 * options and refuses to set them. The generic subclass holds typed options, builds a
 * BcfRelation<TOptions> from itself and dispatches itself to the visitor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Design
{
    [DebuggerDisplay("{" + nameof(Name) + "}")]
    public class BcfRelationSetup<TOptions> : BcfRelationSetup
	{
        /// <summary>
        /// Passes this setup to the relation along with its short index and the shared
        /// RelationRegister.
        /// </summary>
        internal override BcfRelation CreateRelation([NotNull] BcfDataSet dataSet, short index, [NotNull] RelationRegister relationRegister)
		{
			return new BcfRelation<TOptions>(dataSet, this, index, relationRegister);
		}

        public TOptions Options { get; set; }

        public override object GetOptions() => Options;

        /// <summary>
        /// Casting throws InvalidCastException for a wrong type; a null value is only accepted when
        /// TOptions is a reference or nullable type.
        /// </summary>
        public override void SetOptions(object options) => Options = (TOptions)options;

        internal override void Accept(BcfDataSetSetupVisitorBase visitor)
        {
            visitor.VisitRelationSetup(this);
        }
    }

    [DebuggerDisplay("{" + nameof(Name) + "}")]
    public abstract class BcfRelationSetup
    {
        internal abstract BcfRelation CreateRelation([NotNull] BcfDataSet dataSet, short index, [NotNull] RelationRegister relationRegister);

        public virtual object GetOptions() => null;

        /// <summary>
        /// Only the generic subclass accepts options; here GetOptions returns null and SetOptions
        /// throws NotSupportedException.
        /// </summary>
        public virtual void SetOptions(object options) => throw new NotSupportedException();

        [CanBeNull]
        public string ChildTable { get; set; }

        [CanBeNull]
        public string ParentTable { get; set; }

        [CanBeNull]
        public IList<string> ParentKeyColumns { get; set; }

        /// <summary>
        /// A null list and an empty list both count as having no key columns.
        /// </summary>
        internal bool HasParentKeyColumns => ParentKeyColumns is not null && ParentKeyColumns.Count != 0;
        
        [CanBeNull]
        public IList<string> ChildKeyColumns { get; set; }

        internal bool HasChildKeyColumns => ChildKeyColumns is not null && ChildKeyColumns.Count != 0;

        public BcfRelationRule UpdateRule { get; set; }

        public BcfRelationRule DeleteRule { get; set; }
        
        [CanBeNull]
        public string Name { get; set; }

        /// <summary>
        /// The defaults, 0 and int.MaxValue, span the widest range an int allows.
        /// </summary>
        public int ChildEndMinConstraint { get; set; }
        
        public int ChildEndMaxConstraint { get; set; } = int.MaxValue;

        public bool HasParentEndNotNullConstraint { get; set; }

        internal abstract void Accept(BcfDataSetSetupVisitorBase visitor);
    }
}
