/*
 * Gives typed access to one property row of a validator parameter behavior and builds a display
 * name that quotes the property name. Each accessor uses the typed GetTable to find its column
 * handle and then touches only that cell of the row. The row keeps read-only cells with the names
 * and positions of its table, validator, validator parameter and validator parameter behavior. It
 * also keeps writable cells for its own name, position, sequence, behavior id and value text. The
 * owning ValidatorParameterBehaviorRow is reached through the project dataset's relation. ToUiName
 * builds on that owner.
 */
using System;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel;
using MelbeBex.ViewModel.Windows;

namespace BcfEditor.Core.Models
{
    public class ValidatorParameterBehaviorPropertyRow : EditorRowBase
    {
        public override string ToUiName()
        {
            // Unlike the other property rows, which use " @", this one wraps Name in single quotes
            // after a space. An owner named "W" with Name "Limit" gives "W 'Limit'", and a null
            // Name gives "W ''". The owner must be linked for the prefix to be read.
            return PropertiesInValidatorParameterBehaviorRow.ToUiName() + string.Format(" '{0}'", Name);
        }

        /// <summary>
        /// Only this assembly or a subclass can create the row. The builder goes straight to the
        /// base constructor.
        /// </summary>
        protected internal ValidatorParameterBehaviorPropertyRow(BcfRowBuilder builder)
            : base(builder)
        {
        }

        #region Following part is supported table 'ValidatorParameterBehaviorProperty' automatic code generator

        public ValidatorParameterBehaviorPropertyTable GetTable()
        {
            // Narrows the base table so that the validator parameter columns can be reached. A row
            // from another table type makes the cast throw.
            return (ValidatorParameterBehaviorPropertyTable)base.GetTable();
        }

        public System.Guid PropertyId
        {
            get
            {
                // No setter is exposed. Unboxing requires a Guid in the cell.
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
                // Writes the Guid as given. This class does not check it against existing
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
                // Any int is stored. Sibling positions are neither checked nor adjusted here.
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
                // A new Name shows up inside the quotes of ToUiName.
                this[GetTable().ColumnName].Value = value;
            }
        }

        public BcfEditor.Core.Types.CompiledType PropertyType
        {
            get
            {
                // Read-only here, and the cell must hold a CompiledType or null.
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
                // The value is stored as text without being checked against PropertyType.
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
                // A null cell throws instead of reading as false.
                return (bool)this[GetTable().ColumnIsMandatory].Value;
            }
        }

        // The columns below come from 'Table

        public int TablePosition
        {
            get
            {
                // The owner names and positions below are read from this row's cells, not through
                // the parent chain, and have no setters.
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

        // The columns below come from 'Validator

        public int ValidatorPosition
        {
            get
            {
                return (int)this[GetTable().ColumnValidatorPosition].Value;
            }
        }

        public string ValidatorName
        {
            get
            {
                return (string)this[GetTable().ColumnValidatorName].Value;
            }
        }

        // The columns below come from 'ValidatorParameter

        public int ValidatorParameterPosition
        {
            get
            {
                // As an int cell it throws if empty. The name beside it reads as null in that
                // case.
                return (int)this[GetTable().ColumnValidatorParameterPosition].Value;
            }
        }

        public string ValidatorParameterName
        {
            get
            {
                return (string)this[GetTable().ColumnValidatorParameterName].Value;
            }
        }

        // The columns below come from 'ValidatorParameterBehavior

        public int ValidatorParameterBehaviorPosition
        {
            get
            {
                return (int)this[GetTable().ColumnValidatorParameterBehaviorPosition].Value;
            }
        }

        public string ValidatorParameterBehaviorName
        {
            get
            {
                return (string)this[GetTable().ColumnValidatorParameterBehaviorName].Value;
            }
        }

        /// <summary>
        /// "Contains" direction (parent row is the owner of current row).
        /// </summary>
        public ValidatorParameterBehaviorRow PropertiesInValidatorParameterBehaviorRow
        {
            get
            {
                // Looks up the owner via PropertiesInValidatorParameterBehaviorRelation on the
                // ProjectDataSet. Assigning through the setter re-parents the row and changes
                // ToUiName's prefix.
                return (ValidatorParameterBehaviorRow)GetParentRow(GetTable().ProjectDataSet.PropertiesInValidatorParameterBehaviorRelation);
            }
            set
            {
                SetParentRow(GetTable().ProjectDataSet.PropertiesInValidatorParameterBehaviorRelation, value);
            }
        }

        #endregion
    }
}
