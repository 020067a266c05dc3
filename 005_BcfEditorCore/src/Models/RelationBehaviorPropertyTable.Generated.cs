/*
 * Provides typed accessors for one property row of a relation-level behavior and composes its
 * display name. Each getter or setter resolves its column through the typed GetTable, then works
 * on that cell of the row. The relation's and relation behavior's names and positions are stored
 * as read-only cells beside the row's own writable values. The owning RelationBehaviorRow is read
 * and changed through a relation on the project dataset. ToUiName prefixes that owner's UI name.
 */
using System;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel;
using MelbeBex.ViewModel.Windows;

namespace BcfEditor.Core.Models
{
    public class RelationBehaviorPropertyRow : EditorRowBase
    {
        public override string ToUiName()
        {
            // Gives the owner's UI name, then " @", then Name, so an owner named "R" with Name
            // "Cascade" gives "R @Cascade". A null Name becomes an empty suffix. The owner must
            // already be linked.
            return PropertiesInRelationBehaviorRow.ToUiName() + string.Format(" @{0}", Name);
        }

        /// <summary>
        /// The protected internal constructor keeps creation inside this assembly or subclasses,
        /// and hands the builder to the base class.
        /// </summary>
        protected internal RelationBehaviorPropertyRow(BcfRowBuilder builder)
            : base(builder)
        {
        }

        #region Following part is supported table 'RelationBehaviorProperty' automatic code generator

        public RelationBehaviorPropertyTable GetTable()
        {
            // Casts to RelationBehaviorPropertyTable so that its column handles are available. It
            // throws for a row of another table type.
            return (RelationBehaviorPropertyTable)base.GetTable();
        }

        public System.Guid PropertyId
        {
            get
            {
                // Exposed without a setter. Reading it needs a boxed Guid in the cell.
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
            set
            {
                // No range or uniqueness check is made. The int is stored as given.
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
                // This class exposes no way to set the type, and the cell must hold a CompiledType
                // or null.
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
                // Unboxing means a null cell throws instead of giving false.
                return (bool)this[GetTable().ColumnIsMandatory].Value;
            }
        }

        // The columns below come from 'Relation

        public int RelationPosition
        {
            get
            {
                // The relation's position and name come from this row's own read-only cells, not
                // from walking up to the parent.
                return (int)this[GetTable().ColumnRelationPosition].Value;
            }
        }

        public string RelationName
        {
            get
            {
                return (string)this[GetTable().ColumnRelationName].Value;
            }
        }

        // The columns below come from 'RelationBehavior

        public int RelationBehaviorPosition
        {
            get
            {
                // This is an int cell, so an empty value throws when read.
                return (int)this[GetTable().ColumnRelationBehaviorPosition].Value;
            }
        }

        public string RelationBehaviorName
        {
            get
            {
                return (string)this[GetTable().ColumnRelationBehaviorName].Value;
            }
        }

        /// <summary>
        /// "Contains" direction (parent row is the owner of current row).
        /// </summary>
        public RelationBehaviorRow PropertiesInRelationBehaviorRow
        {
            get
            {
                // Fetches the owner via PropertiesInRelationBehaviorRelation on the
                // ProjectDataSet. Setting it re-links the row and changes ToUiName's prefix.
                return (RelationBehaviorRow)GetParentRow(GetTable().ProjectDataSet.PropertiesInRelationBehaviorRelation);
            }
            set
            {
                SetParentRow(GetTable().ProjectDataSet.PropertiesInRelationBehaviorRelation, value);
            }
        }

        #endregion
    }
}
