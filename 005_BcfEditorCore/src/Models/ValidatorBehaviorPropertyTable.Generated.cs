/*
 * Supplies typed accessors for one property row of a validator behavior and builds its display
 * name. Every accessor resolves its column handle from the typed GetTable, then reads or writes
 * that cell of this row. Alongside its own values, the row stores read-only copies of the names
 * and positions of its table, validator and validator behavior. The parent ValidatorBehaviorRow is
 * read and reassigned through a relation on the project dataset. ToUiName builds on that parent.
 */
using System;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel;
using MelbeBex.ViewModel.Windows;

namespace BcfEditor.Core.Models
{
    public class ValidatorBehaviorPropertyRow : EditorRowBase
    {
        public override string ToUiName()
        {
            // Prefixes Name with the parent's UI name and " @", so a parent named "V" with Name
            // "Min" gives "V @Min". A null Name leaves "V @". The parent must be linked.
            return PropertiesInValidatorBehaviorRow.ToUiName() + string.Format(" @{0}", Name);
        }

        /// <summary>
        /// Construction is open only to this assembly and to derived classes. The builder is passed
        /// through to the base class.
        /// </summary>
        protected internal ValidatorBehaviorPropertyRow(BcfRowBuilder builder)
            : base(builder)
        {
        }

        #region Following part is supported table 'ValidatorBehaviorProperty' automatic code generator

        public ValidatorBehaviorPropertyTable GetTable()
        {
            // Casting to ValidatorBehaviorPropertyTable exposes the column handles used below. A
            // row of another table type makes the cast throw.
            return (ValidatorBehaviorPropertyTable)base.GetTable();
        }

        public System.Guid PropertyId
        {
            get
            {
                // Read-only through this class. The cell must contain a boxed Guid.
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
                // Any Guid is written straight into the cell, with no lookup of a matching
                // behavior.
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
                // No bounds or ordering are enforced when the position is stored.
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
                // No setter is exposed. A cell holding anything other than a CompiledType or null
                // throws on the cast.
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
                // Saved as plain text with no check against PropertyType.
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
                // Reading an empty cell throws, because null cannot unbox to bool.
                return (bool)this[GetTable().ColumnIsMandatory].Value;
            }
        }

        // The columns below come from 'Table

        public int TablePosition
        {
            get
            {
                // The table, validator and validator behavior values that follow live in this
                // row's own cells and cannot be set here.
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
                // This is an int cell, so it must be filled before it is read.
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

        // The columns below come from 'ValidatorBehavior

        public int ValidatorBehaviorPosition
        {
            get
            {
                return (int)this[GetTable().ColumnValidatorBehaviorPosition].Value;
            }
        }

        public string ValidatorBehaviorName
        {
            get
            {
                return (string)this[GetTable().ColumnValidatorBehaviorName].Value;
            }
        }

        /// <summary>
        /// "Contains" direction (parent row is the owner of current row).
        /// </summary>
        public ValidatorBehaviorRow PropertiesInValidatorBehaviorRow
        {
            get
            {
                // Resolves the owner through PropertiesInValidatorBehaviorRelation on the
                // ProjectDataSet. The setter moves the row to another validator behavior, and
                // ToUiName's prefix changes with it.
                return (ValidatorBehaviorRow)GetParentRow(GetTable().ProjectDataSet.PropertiesInValidatorBehaviorRelation);
            }
            set
            {
                SetParentRow(GetTable().ProjectDataSet.PropertiesInValidatorBehaviorRelation, value);
            }
        }

        #endregion
    }
}
