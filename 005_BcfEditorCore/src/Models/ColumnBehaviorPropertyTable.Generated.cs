/*
 * Gives typed access to one property row of a column-level behavior and builds its display name.
 * Each accessor goes through the typed GetTable to find its column handle, then reads or writes
 * that cell. Besides its own values, the row carries the names and positions of its table, column
 * and column behavior as read-only cells. The owning ColumnBehaviorRow is read and set through a
 * relation on the project dataset. ToUiName needs that owner to be present.
 */
using System;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel;
using MelbeBex.ViewModel.Windows;

namespace BcfEditor.Core.Models
{
    public class ColumnBehaviorPropertyRow : EditorRowBase
    {
        public override string ToUiName()
        {
            // Joins the owner's UI name, " @" and Name, so an owner named "C" with Name "Max"
            // gives "C @Max". The owner must be linked before this is called.
            return PropertiesInColumnBehaviorRow.ToUiName() + string.Format(" @{0}", Name);
        }

        /// <summary>
        /// Construction is limited to this assembly and to derived classes; the builder goes
        /// straight to the base constructor.
        /// </summary>
        protected internal ColumnBehaviorPropertyRow(BcfRowBuilder builder)
            : base(builder)
        {
        }

        #region Following part is supported table 'ColumnBehaviorProperty' automatic code generator

        public ColumnBehaviorPropertyTable GetTable()
        {
            // Narrows the base table to ColumnBehaviorPropertyTable so that the column handles
            // below resolve. A row in any other table type makes the cast throw.
            return (ColumnBehaviorPropertyTable)base.GetTable();
        }

        public System.Guid PropertyId
        {
            get
            {
                // Read-only here. Unboxing requires the cell to hold a Guid; a null cell throws.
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
                // Stored without any check. The value is written as given.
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
                this[GetTable().ColumnName].Value = value;
            }
        }

        public BcfEditor.Core.Types.CompiledType PropertyType
        {
            get
            {
                // No setter is exposed, so the type cannot be changed through this class. The
                // value beside it is stored and set as plain text.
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
                // Unboxed to bool, so an empty cell throws instead of reading as false.
                return (bool)this[GetTable().ColumnIsMandatory].Value;
            }
        }

        // The columns below come from 'Table

        public int TablePosition
        {
            get
            {
                // The table, column and behavior names and positions below are cells of this row,
                // not values fetched through the parent. None of them can be set here.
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

        // The columns below come from 'Column

        public int ColumnPosition
        {
            get
            {
                return (int)this[GetTable().ColumnColumnPosition].Value;
            }
        }

        public string ColumnName
        {
            get
            {
                // A string cast returns null for an empty cell. The int positions throw in that
                // case.
                return (string)this[GetTable().ColumnColumnName].Value;
            }
        }

        // The columns below come from 'ColumnBehavior

        public int ColumnBehaviorPosition
        {
            get
            {
                return (int)this[GetTable().ColumnColumnBehaviorPosition].Value;
            }
        }

        public string ColumnBehaviorName
        {
            get
            {
                return (string)this[GetTable().ColumnColumnBehaviorName].Value;
            }
        }

        /// <summary>
        /// "Contains" direction (parent row is the owner of current row).
        /// </summary>
        public ColumnBehaviorRow PropertiesInColumnBehaviorRow
        {
            get
            {
                // Follows the project dataset's relation to the owning column behavior. Assigning
                // through the setter re-parents the row and changes ToUiName's prefix.
                return (ColumnBehaviorRow)GetParentRow(GetTable().ProjectDataSet.PropertiesInColumnBehaviorRelation);
            }
            set
            {
                SetParentRow(GetTable().ProjectDataSet.PropertiesInColumnBehaviorRelation, value);
            }
        }

        #endregion
    }
}
