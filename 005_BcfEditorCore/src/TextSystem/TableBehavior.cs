/*
 * Wraps a table's behavior items and fixes its text settings at construction. Exactly one
 * TableTextBehaviorItem is expected. With none or more than one, Single throws, and a fresh item
 * with DisplayName "Unknown" is used instead, so TextBehaviorItem is never null.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.Linq;
using MelbeBex.BusinessModel.Behaviors;

#endregion

namespace BcfEditor.Core.TextSystem {
    /// <summary>
    /// Behavior that will be applied to all tables of the loaded data model at runtime
    /// </summary>
    public class TableBehavior : BcfTableBehavior
    {
        private readonly TableTextBehaviorItem textBehaviorItemField;

        public TableBehavior( Collection<BcfTableBehaviorItemBase> items ) : base( items )
        {
            try
            {
                this.textBehaviorItemField = this.OfType<TableTextBehaviorItem>().Single();
            }
            catch( Exception )
            {
                this.textBehaviorItemField = new TableTextBehaviorItem { DisplayName = "Unknown" };
            }
        }


        public TableTextBehaviorItem TextBehaviorItem => this.textBehaviorItemField;
    }
}
