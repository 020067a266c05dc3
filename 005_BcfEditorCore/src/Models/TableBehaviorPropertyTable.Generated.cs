/*
 * Offers typed access to one property row owned by a table-level behavior and builds a display
 * name for it. Each accessor calls the typed GetTable and then reads or writes the cell of the
 * column it names. The owning table's and table behavior's names and positions sit in this row as
 * read-only cells. The parent TableBehaviorRow is obtained and assigned through the project
 * dataset's relation. ToUiName relies on that parent.
 */
using System;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel;
using MelbeBex.ViewModel.Windows;

namespace BcfEditor.Core.Models
{
    public class TableBehaviorPropertyRow : EditorRowBase
    {
        public override string ToUiName()
        {
            // Concatenates the parent's UI name with " @" and Name. A parent named "T" with Name
            // "Key" yields "T @Key", and a null Name yields "T @". A parent row must be linked.
            return PropertiesInTableBehaviorRow.ToUiName() + string.Format(" @{0}", Name);
        }

        /// <summary>
        /// Only this assembly or a subclass may build the row, by passing the builder to the base
        /// class.
        /// </summary>
        protected internal TableBehaviorPropertyRow(BcfRowBuilder builder)
            : base(builder)
        {
        }

        #region Following part is supported table 'TableBehaviorProperty' automatic code generator

        public TableBehaviorPropertyTable GetTable()
        {
            // Gives the accessors the typed table so they can reach its column handles. A row from
            // another table makes the cast throw.
            return (TableBehaviorPropertyTable)base.GetTable();
        }

        public System.Guid PropertyId
        {
            get
            {
                // No setter is exposed. The cell is unboxed as a Guid, so it must hold one.
                return (System.Guid)this[GetTable().ColumnPropertyId].Value;
            }
        }

        public System.Guid BehaviorId
        {
            get
            {
                return (System.Guid)this[GetTable().ColumnBehaviorId].Value;
            }
            set
            {
                this[GetTable().ColumnBehaviorId].Value = value;
            }
        }

        public int IntSequence
        {
            get
            {
                return (int)this[GetTable().ColumnIntSequence].Value;
            }
            set
            {
                // Stored as given. Nothing here validates or renumbers it.
                this[GetTable().ColumnIntSequence].Value = value;
            }
        }

        public int Position
        {
            get
            {
                return (int)this[GetTable().ColumnPosition].Value;
            }
            set
            {
                this[GetTable().ColumnPosition].Value = value;
            }
        }

        public string Name
        {
            get
            {
                return (string)this[GetTable().ColumnName].Value;
            }
            set
            {
                // Setting Name changes this row's ToUiName suffix.
                this[GetTable().ColumnName].Value = value;
            }
        }

        public BcfEditor.Core.Types.CompiledType PropertyType
        {
            get
            {
                return (BcfEditor.Core.Types.CompiledType)this[GetTable().ColumnPropertyType].Value;
            }
        }

        public string PropertyValueString
        {
            get
            {
                return (string)this[GetTable().ColumnPropertyValueString].Value;
            }
            set
            {
                // The value is written as raw text. It is not parsed against PropertyType here.
                this[GetTable().ColumnPropertyValueString].Value = value;
            }
        }

        public string PropertyTypeCsCode
        {
            get
            {
                return (string)this[GetTable().ColumnPropertyTypeCsCode].Value;
            }
        }

        public bool IsMandatory
        {
            get
            {
                // An empty cell throws on the bool unboxing.
                return (bool)this[GetTable().ColumnIsMandatory].Value;
            }
        }

        // The columns below come from 'Table

        public int TablePosition
        {
            get
            {
                // The table and table behavior values below are read-only cells of this row, not
                // reads through the parent row.
                return (int)this[GetTable().ColumnTablePosition].Value;
            }
        }

        public string TableName
        {
            get
            {
                return (string)this[GetTable().ColumnTableName].Value;
            }
        }

        // The columns below come from 'TableBehavior

        public int TableBehaviorPosition
        {
            get
            {
                return (int)this[GetTable().ColumnTableBehaviorPosition].Value;
            }
        }

        public string TableBehaviorName
        {
            get
            {
                return (string)this[GetTable().ColumnTableBehaviorName].Value;
            }
        }

        /// <summary>
        /// "Contains" direction (parent row is the owner of current row).
        /// </summary>
        public TableBehaviorRow PropertiesInTableBehaviorRow
        {
            get
            {
                // Navigates PropertiesInTableBehaviorRelation from the table's ProjectDataSet. The
                // setter attaches the row to a different table behavior, changing ToUiName's
                // prefix.
                return (TableBehaviorRow)GetParentRow(GetTable().ProjectDataSet.PropertiesInTableBehaviorRelation);
            }
            set
            {
                SetParentRow(GetTable().ProjectDataSet.PropertiesInTableBehaviorRelation, value);
            }
        }

        #endregion
    }
}
