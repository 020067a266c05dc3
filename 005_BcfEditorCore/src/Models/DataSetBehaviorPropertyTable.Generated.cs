/*
 * Wraps one row of the dataset-level behavior property table in typed accessors and builds its
 * display name. Every accessor first casts the row's table through GetTable, then reads or writes
 * the cell for the matching column handle. The owning behavior's name and position are read from
 * this row's own cells, not looked up through the parent row. The parent DataSetBehaviorRow is
 * reached through the project dataset's relation, and ToUiName depends on that link being set.
 */
using System;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel;
using MelbeBex.ViewModel.Windows;

namespace BcfEditor.Core.Models
{
    public class DataSetBehaviorPropertyRow : EditorRowBase
    {
        public override string ToUiName()
        {
            return PropertiesInDataSetBehaviorRow.ToUiName() + string.Format(" @{0}", Name);
        }

        /// <summary>
        /// Only code in this assembly or a derived class can create the row, from a BcfRowBuilder
        /// that is passed on to the base class.
        /// </summary>
        protected internal DataSetBehaviorPropertyRow(BcfRowBuilder builder)
            : base(builder)
        {
        }

        #region Following part is supported table 'DataSetBehaviorProperty' automatic code generator

        /// <summary>
        /// Hides the base GetTable with a typed version so the accessors can reach this table's
        /// column handles. The cast throws if the row belongs to a table of another type.
        /// </summary>
        public DataSetBehaviorPropertyTable GetTable()
        {
            return (DataSetBehaviorPropertyTable)base.GetTable();
        }

        public System.Guid PropertyId
        {
            // No setter is exposed, so the identifier cannot be changed through this class. The
            // cast unboxes the cell, so the cell must hold a Guid.
            get
            {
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
                this[GetTable().ColumnIntSequence].Value = value;
            }
        }

        public int Position
        {
            get
            {
                return (int)this[GetTable().ColumnPosition].Value;
            }
            // Accepts any int. Nothing here keeps positions unique or in sequence.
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
            // Changing Name also changes what ToUiName returns for this row.
            set
            {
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
                return (bool)this[GetTable().ColumnIsMandatory].Value;
            }
        }

        // The columns below come from 'DataSetBehavior

        public int DataSetBehaviorPosition
        {
            // This cell belongs to the row itself and has no setter. As an unboxed int it must not
            // be null when read.
            get
            {
                return (int)this[GetTable().ColumnDataSetBehaviorPosition].Value;
            }
        }

        public string DataSetBehaviorName
        {
            get
            {
                return (string)this[GetTable().ColumnDataSetBehaviorName].Value;
            }
        }

        /// <summary>
        /// "Contains" direction (parent row is the owner of current row).
        /// </summary>
        public DataSetBehaviorRow PropertiesInDataSetBehaviorRow
        {
            get
            {
                // Looks up the owner through the relation held by the table's ProjectDataSet. The
                // setter links the row to another behavior, which also changes the prefix that
                // ToUiName prints.
                return (DataSetBehaviorRow)GetParentRow(GetTable().ProjectDataSet.PropertiesInDataSetBehaviorRelation);
            }
            set
            {
                SetParentRow(GetTable().ProjectDataSet.PropertiesInDataSetBehaviorRelation, value);
            }
        }

        #endregion
    }
}
