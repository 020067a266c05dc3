/*
 * Typed row proxy for one validator parameter. Each column property fetches the row's typed table
 * through GetTable, takes the matching cached BcfColumn from it, and casts or assigns the cell
 * value. Every accessor therefore depends on the table having already run
 * InitializeSchemaProperties. Relation members read and write links held by the hosting
 * ProjectDataSet: relation steps and behaviors below this parameter, and the owning validator and
 * a source column above it. ToUiName builds on the owning validator's display name, which builds
 * on its table's name in turn, so a parameter must be attached before it can be named.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using JetBrains.Annotations;
using MelbeBex.BusinessModel;
using BcfEditor.Core.Types;
using uv=BcfEditor.Core.AccessPathUtility;


namespace BcfEditor.Core.Models
{
    /// <summary>
    /// Proxy class that represents a row within table: ValidatorParameter
    /// </summary>
    public class ValidatorParameterRow : EditorRowBase
    {
        
        #region FUNCTIONAL METHODS
        public override string ToUiName()
        {
            return this.ValidatorParametersInValidatorRow.ToUiName() + string.Format(" @{0}", this.Name);
        }
        #endregion

        
        #region CONSTRUCTION AND INITIALIZATION
        /// <summary>
        /// Internal constructor for a new instance of proxy class;
        /// call DataSetHelper.CreateRow to create <see cref="ValidatorParameterRow"/> outside of generated assembly  
        /// </summary>
        protected internal ValidatorParameterRow(BcfRowBuilder builder)
            : base(builder) 
        {
        }
        #endregion
    
        #region PROPERTIES and METHODS

        #region TABLE ACCESS
        /// <summary>
        /// Get a typed table this row belongs to.
        /// </summary>
        public ValidatorParameterTable GetTable()
        {
            // Narrows the base table to ValidatorParameterTable. Every column and relation
            // accessor below goes through this cast, which throws InvalidCastException if the row
            // is hosted by a table of another type.
            return (ValidatorParameterTable)base.GetTable();
        }
        #endregion

        #region COLUMN ACCESS METHODS 
        /// <summary>
        /// Getter for typed column value; throws InvalidCastException in case of type mismatch
        /// </summary>
        public System.Guid ValidatorParameterId
        {
           get
           {
                // The key has only a getter in this proxy, so editor code reads it but cannot
                // assign it through this property.
                return (System.Guid)this[this.GetTable().ColumnValidatorParameterId].Value;
           }
        }
        
        /// <summary>
        /// Getter & setter for typed column value; throws InvalidCastException in case of type mismatch
        /// </summary>
        public System.Guid ValidatorId
        {
           get
           {
                // Writes the Guid straight into the cell; the getter unboxes it again, so a null
                // cell throws instead of yielding an empty Guid.
                return (System.Guid)this[this.GetTable().ColumnValidatorId].Value;
           }
           set
           {
                this[this.GetTable().ColumnValidatorId].Value = value;
           }
        }
        
        /// <summary>
        /// Getter & setter for typed column value; throws InvalidCastException in case of type mismatch
        /// </summary>
        public string Name
        {
           get
           {
                // ValidatorRow compares this value against the validator type's declared parameter
                // names to find unused ones, and ToUiName shows it after the @.
                return (string)this[this.GetTable().ColumnName].Value;
           }
           set
           {
                this[this.GetTable().ColumnName].Value = value;
           }
        }
        
        /// <summary>
        /// Getter & setter for typed column value; throws InvalidCastException in case of type mismatch
        /// </summary>
        public int IntSequence
        {
           get
           {
                return (int)this[this.GetTable().ColumnIntSequence].Value;
           }
           set
           {
                this[this.GetTable().ColumnIntSequence].Value = value;
           }
        }
        
        /// <summary>
        /// Getter & setter for typed column value; throws InvalidCastException in case of type mismatch
        /// </summary>
        public int Position
        {
           get
           {
                // Third sort key in ValidatorParameterTable.GetRowsSorted, applied after the table
                // and validator positions.
                return (int)this[this.GetTable().ColumnPosition].Value;
           }
           set
           {
                this[this.GetTable().ColumnPosition].Value = value;
           }
        }
        
        /// <summary>
        /// Getter & setter for typed column value; throws InvalidCastException in case of type mismatch
        /// </summary>
        public string AccessPathString
        {
           get
           {
                // ValidatorRow.GetEmptyParameterRows counts a parameter as empty only when this
                // and ValueString are both null or empty and it has no behavior rows.
                return (string)this[this.GetTable().ColumnAccessPathString].Value;
           }
           set
           {
                this[this.GetTable().ColumnAccessPathString].Value = value;
           }
        }
        
        /// <summary>
        /// Getter & setter for typed column value; throws InvalidCastException in case of type mismatch
        /// </summary>
        public string ValueString
        {
           get
           {
                // Second of the two strings checked by GetEmptyParameterRows; an empty string and
                // null are treated alike there.
                return (string)this[this.GetTable().ColumnValueString].Value;
           }
           set
           {
                this[this.GetTable().ColumnValueString].Value = value;
           }
        }
        
        /// <summary>
        /// Getter & setter for typed column value; throws InvalidCastException in case of type mismatch
        /// </summary>
        public System.Guid? SourceColumnId
        {
           get
           {
                // Nullable key: the unboxing cast accepts a null cell and returns a Guid? without
                // a value, while a boxed value of any other type throws InvalidCastException.
                return (System.Guid?)this[this.GetTable().ColumnSourceColumnId].Value;
           }
           set
           {
                this[this.GetTable().ColumnSourceColumnId].Value = value;
           }
        }
        
        /// <summary>
        /// Getter & setter for typed column value; throws InvalidCastException in case of type mismatch
        /// </summary>
        public bool AccessToMany
        {
           get
           {
                return (bool)this[this.GetTable().ColumnAccessToMany].Value;
           }
           set
           {
                this[this.GetTable().ColumnAccessToMany].Value = value;
           }
        }
        
        /// <summary>
        /// Getter for typed column value; throws InvalidCastException in case of type mismatch
        /// </summary>
        public CompiledType SourceColumnType
        {
           get
           {
                // SourceColumnType and the other getter-only columns that follow have no setter
                // here, so editor code reads them through these properties but cannot assign them.
                return (CompiledType)this[this.GetTable().ColumnSourceColumnType].Value;
           }
        }
        
        /// <summary>
        /// Getter for typed column value; throws InvalidCastException in case of type mismatch
        /// </summary>
        public string SourceColumnTypeCsCode
        {
           get
           {
                return (string)this[this.GetTable().ColumnSourceColumnTypeCsCode].Value;
           }
        }
        
        /// <summary>
        /// Getter & setter for typed column value; throws InvalidCastException in case of type mismatch
        /// </summary>
        public bool TagCells
        {
           get
           {
                return (bool)this[this.GetTable().ColumnTagCells].Value;
           }
           set
           {
                this[this.GetTable().ColumnTagCells].Value = value;
           }
        }
        
        /// <summary>
        /// Getter for typed column value; throws InvalidCastException in case of type mismatch
        /// </summary>
        public CompiledType ParameterType
        {
           get
           {
                return (CompiledType)this[this.GetTable().ColumnParameterType].Value;
           }
        }
        
        /// <summary>
        /// Getter for typed column value; throws InvalidCastException in case of type mismatch
        /// </summary>
        public string ParameterTypeCsCode
        {
           get
           {
                return (string)this[this.GetTable().ColumnParameterTypeCsCode].Value;
           }
        }
        
        /// <summary>
        /// Getter & setter for typed column value; throws InvalidCastException in case of type mismatch
        /// </summary>
        public string AccessPathMan
        {
           get
           {
                return (string)this[this.GetTable().ColumnAccessPathMan].Value;
           }
           set
           {
                this[this.GetTable().ColumnAccessPathMan].Value = value;
           }
        }
        
        /// <summary>
        /// Getter & setter for typed column value; throws InvalidCastException in case of type mismatch
        /// </summary>
        public string Summary
        {
           get
           {
                return (string)this[this.GetTable().ColumnSummary].Value;
           }
           set
           {
                this[this.GetTable().ColumnSummary].Value = value;
           }
        }
        
        /// <summary>
        /// Getter for typed column value; throws InvalidCastException in case of type mismatch
        /// </summary>
        public AccessPathParserResult AccessPathParserResult
        {
           get
           {
                // Returns whatever object the cell holds, cast to AccessPathParserResult; a null
                // cell comes back as null.
                return (AccessPathParserResult)this[this.GetTable().ColumnAccessPathParserResult].Value;
           }
        }
        
        /// <summary>
        /// Getter for typed column value; throws InvalidCastException in case of type mismatch
        /// </summary>
        public bool IsMandatory
        {
           get
           {
                // Unboxes to bool, so a null cell throws NullReferenceException instead of reading
                // as false. The int getters below behave the same way.
                return (bool)this[this.GetTable().ColumnIsMandatory].Value;
           }
        }
        
        /// <summary>
        /// Getter for typed column value; throws InvalidCastException in case of type mismatch
        /// </summary>
        public int DefaultValueDefinitionCount
        {
           get
           {
                return (int)this[this.GetTable().ColumnDefaultValueDefinitionCount].Value;
           }
        }
        
        /// <summary>
        /// Getter for typed column value; throws InvalidCastException in case of type mismatch
        /// </summary>
        public int TablePosition
        {
           get
           {
                // GetRowsSorted does not read this column; it reaches the table position by
                // walking the parent links.
                return (int)this[this.GetTable().ColumnTablePosition].Value;
           }
        }
        
        /// <summary>
        /// Getter for typed column value; throws InvalidCastException in case of type mismatch
        /// </summary>
        public string TableName
        {
           get
           {
                return (string)this[this.GetTable().ColumnTableName].Value;
           }
        }
        
        /// <summary>
        /// Getter for typed column value; throws InvalidCastException in case of type mismatch
        /// </summary>
        public int ValidatorPosition
        {
           get
           {
                return (int)this[this.GetTable().ColumnValidatorPosition].Value;
           }
        }
        
        /// <summary>
        /// Getter for typed column value; throws InvalidCastException in case of type mismatch
        /// </summary>
        public string ValidatorName
        {
           get
           {
                return (string)this[this.GetTable().ColumnValidatorName].Value;
           }
        }
        #endregion

        #region RELATION ACCESS METHODS 
        /// <summary>
        /// TOne typed accessor for child relation <see cref="BcfEditor.Core.Models.ValidatorParameterRelationStepsInParameterRelation"/>
        /// </summary>
        public IEnumerable<ValidatorParameterRelationStepRow> GetValidatorParameterRelationStepsInParameterRows()
        {
            // Child rows are found through the relation held by the hosting ProjectDataSet. Cast
            // is deferred, so a child of another row type throws InvalidCastException only when
            // the sequence is enumerated.
            return this.GetChildRows(this.GetTable().ProjectDataSet.ValidatorParameterRelationStepsInParameterRelation).Cast<ValidatorParameterRelationStepRow>();
        }
        public void AddValidatorParameterRelationStepsInParameterRow(ValidatorParameterRelationStepRow row)
        {
            // Attaches the given step row as a child of this parameter through the same relation
            // the getter reads.
            this.AddChildRow(this.GetTable().ProjectDataSet.ValidatorParameterRelationStepsInParameterRelation, row);
        }
/// <summary>
        /// TOne typed accessor for child relation <see cref="BcfEditor.Core.Models.BehaviorsInValidatorParameterRelation"/>
        /// </summary>
        public IEnumerable<ValidatorParameterBehaviorRow> GetBehaviorsInValidatorParameterRows()
        {
            // GetEmptyParameterRows calls Any on this sequence, so a single behavior row is enough
            // for the parameter to count as configured.
            return this.GetChildRows(this.GetTable().ProjectDataSet.BehaviorsInValidatorParameterRelation).Cast<ValidatorParameterBehaviorRow>();
        }
        public void AddBehaviorsInValidatorParameterRow(ValidatorParameterBehaviorRow row)
        {
            this.AddChildRow(this.GetTable().ProjectDataSet.BehaviorsInValidatorParameterRelation, row);
        }
        
        /// <summary>
        /// TOne typed accessor for parent relation <see cref="BcfEditor.Core.Models.ValidatorParametersInValidatorRelation"/>
        /// </summary>
        public ValidatorRow ValidatorParametersInValidatorRow 
        {
            get
            {
                // A reference cast lets a null result from GetParentRow pass through as null.
                // ToUiName and the sorted table listing dereference this value without a check.
                return (ValidatorRow) this.GetParentRow(this.GetTable().ProjectDataSet.ValidatorParametersInValidatorRelation);
            }
            set
            {
                // Relinks the row through the relation object rather than writing a key column
                // here.
                this.SetParentRow(this.GetTable().ProjectDataSet.ValidatorParametersInValidatorRelation, value);
            }
        }
/// <summary>
        /// TOne typed accessor for parent relation <see cref="BcfEditor.Core.Models.ValidatorParameterSourceInColumnRelation"/>
        /// </summary>
        public ColumnRow ValidatorParameterSourceInColumnRow 
        {
            get
            {
                // Parent link to the column row this parameter reads from; a null from
                // GetParentRow passes through the cast unchanged.
                return (ColumnRow) this.GetParentRow(this.GetTable().ProjectDataSet.ValidatorParameterSourceInColumnRelation);
            }
            set
            {
                this.SetParentRow(this.GetTable().ProjectDataSet.ValidatorParameterSourceInColumnRelation, value);
            }
        }
        #endregion

        #endregion

    }
}
