using System;
using System.Collections.Generic;
using MelbeBex.BusinessModel.Internal;

namespace MelbeBex.BusinessModel.Behaviors
{
    /// <summary>Represents the behavior of a <see cref="BcfTable">table type</see>.</summary>
    public class BcfTableBehavior : BcfBehavior<BcfTableBehaviorItemBase>
    {
        private readonly BcfTablePrimaryKey primaryKeyField;

        /// <summary>Initializes a new instance of this class with the specified behavior items.</summary>
        /// <remarks>
        /// The specified collection of behavior items is usually created by evaluating
        /// <see cref="BcfTableSetup.BehaviorItems">behavior items</see>.
        /// </remarks>
        /// <exception cref="ArgumentNullException">
        /// Thrown when <paramref name="behaviorItems"/> is <b>null</b>.
        /// </exception>
        protected internal BcfTableBehavior(IEnumerable<BcfTableBehaviorItemBase> behaviorItems)
            : base(behaviorItems)
        {
            // Optional item: a table without a primary key item gets null here.
            primaryKeyField = this.GetUniqueBehaviorItem<BcfTablePrimaryKey>(false, "primary key");
        }

        /// <summary>Specifies the column or columns used as a primary key.</summary>
        public BcfTablePrimaryKey PrimaryKey
        {
            get { return primaryKeyField; }
        }
    }
}
