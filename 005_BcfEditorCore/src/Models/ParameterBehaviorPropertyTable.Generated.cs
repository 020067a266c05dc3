/*
 * Exposes a typed view of one property row that belongs to a parameter behavior, and builds its
 * display name. All accessors call the typed GetTable and then use its column handle to reach a
 * single cell of this row. The row's own values include a writable name, position, sequence,
 * behavior id and value text. The names and positions of the owning table, column, parameter and
 * parameter behavior are read-only cells of the same row. The parent ParameterBehaviorRow comes
 * through a relation on the project dataset. ToUiName builds on that parent's UI name.
 */
using System;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel;
using MelbeBex.ViewModel.Windows;

namespace BcfEditor.Core.Models
{
    public class ParameterBehaviorPropertyRow : EditorRowBase
    {
        public override string ToUiName()
        {
            // Produces the parent's UI name followed by " @" and Name. For a parent named "Q" and
            // Name "Step" the result is "Q @Step", and a null Name leaves "Q @". Without a linked
            // parent there is no prefix to read.
            return PropertiesInParameterBehaviorRow.ToUiName() + string.Format(" @{0}", Name);
        }

        /// <summary>
        /// Only this assembly or subclasses can construct the row, by passing a BcfRowBuilder to
        /// the base class.
        /// </summary>
        protected internal ParameterBehaviorPropertyRow(BcfRowBuilder builder)
            : base(builder)
        {
        }

        #region Following part is supported table 'ParameterBehaviorProperty' automatic code generator

        public ParameterBehaviorPropertyTable GetTable()
        {
            // The typed cast lets each accessor reach columns that exist only on
            // ParameterBehaviorPropertyTable. It throws for rows from other tables.
            return (ParameterBehaviorPropertyTable)base.GetTable();
        }

        public System.Guid PropertyId
        {
            get
            {
                // There is no setter, so the identifier is fixed as far as this class goes. The
                // cell must hold a boxed Guid.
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
                // Writes any Guid directly into the cell. Nothing here checks it against existing
                // behaviors.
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
            set
            {
                // Any int is accepted. Ordering among sibling rows is not maintained here.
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
                // Renaming the row changes the suffix that ToUiName appends.
                this[GetTable().ColumnName].Value = value;
            }
        }

        public BcfEditor.Core.Types.CompiledType PropertyType
        {
            get
            {
                // Read-only here. The cast needs the cell to hold a CompiledType or null.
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
                // The value is kept as a string, whatever PropertyType says. No conversion or
                // check happens on write.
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
                // An empty cell throws on unboxing rather than reading as false.
                return (bool)this[GetTable().ColumnIsMandatory].Value;
            }
        }

        // The columns below come from 'Table

        public int TablePosition
        {
            get
            {
                // These owner cells are stored on this row and have no setters. The int ones throw
                // if their cell is empty.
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
                return (string)this[GetTable().ColumnColumnName].Value;
            }
        }

        // The columns below come from 'Parameter

        public int ParameterPosition
        {
            get
            {
                // Reads the parameter's position from this row's own column, not through the
                // parent row.
                return (int)this[GetTable().ColumnParameterPosition].Value;
            }
        }

        public string ParameterName
        {
            get
            {
                return (string)this[GetTable().ColumnParameterName].Value;
            }
        }

        // The columns below come from 'ParameterBehavior

        public int ParameterBehaviorPosition
        {
            get
            {
                return (int)this[GetTable().ColumnParameterBehaviorPosition].Value;
            }
        }

        public string ParameterBehaviorName
        {
            get
            {
                return (string)this[GetTable().ColumnParameterBehaviorName].Value;
            }
        }

        /// <summary>
        /// "Contains" direction (parent row is the owner of current row).
        /// </summary>
        public ParameterBehaviorRow PropertiesInParameterBehaviorRow
        {
            get
            {
                // Reads the owner through PropertiesInParameterBehaviorRelation on the table's
                // ProjectDataSet. The setter moves the row under another parameter behavior, and
                // its UI name follows.
                return (ParameterBehaviorRow)GetParentRow(GetTable().ProjectDataSet.PropertiesInParameterBehaviorRelation);
            }
            set
            {
                SetParentRow(GetTable().ProjectDataSet.PropertiesInParameterBehaviorRelation, value);
            }
        }

        #endregion
    }
}
