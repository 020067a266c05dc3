/*
 * Typed row proxy for one validator configured on a table, with helpers that compare the
 * parameters a validator type declares against the parameter rows actually attached. Declared
 * names come from the ValidatorType column through GetBcfPropertyNames, attached names come from
 * the child rows' Name values, and a set difference gives the unused lists. GetEmptyParameterRows,
 * ToString and ToUiName use the same child and parent links, with ToUiName extending the owning
 * table's display name. Column properties fetch the typed ValidatorTable through GetTable and read
 * or write cells through its cached columns.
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
    /// Proxy class that represents a row within table: Validator
    /// </summary>
    public class ValidatorRow : EditorRowBase
    {
        /// <summary>
        /// Without considering parameter.Access:
        /// </summary>
        public string[] GetAllParameterNames()
        {
            // When ValidatorType.IsType() is false, an empty array is returned without querying
            // the type. The only difference from GetMandatoryParameterNames is the second bool
            // argument, which that method passes as false.
            return this.ValidatorType.IsType() ? this.ValidatorType.GetBcfPropertyNames(true, true).ToArray() : EmptyArray<string>.Default;
        }

        /// <summary>
        /// Without considering parameter.Access:
        /// </summary>
        public string[] GetMandatoryParameterNames()
        {
            return this.ValidatorType.IsType() ? this.ValidatorType.GetBcfPropertyNames(true, false).ToArray() : EmptyArray<string>.Default;
        }

        /// <summary>
        /// Without considering parameter.Access:
        /// </summary>
        public string[] GetUnusedParameterNames()
        {
            // Names declared by the validator type, whether or not a parameter row exists for
            // them.
            var allParameters = this.GetAllParameterNames();
            var usedParameters = this.GetValidatorParametersInValidatorRows().Select(p => p.Name);
            // Except works as a set difference with the default string comparer: names match
            // case-sensitively, duplicates in the declared list collapse to one, and declared
            // order is kept. Example: declared Min, Max, Step and parameter rows named Max and
            // Other give Min, Step. Other is ignored because only declared names can be returned.
            return allParameters.Except(usedParameters).ToArray();
        }

        /// <summary>
        /// Without considering parameter.Access:
        /// </summary>
        public string[] GetUnusedMandatoryParameterNames()
        {
            var allMandatoryParameters = this.GetMandatoryParameterNames();
            var usedParameters = this.GetValidatorParametersInValidatorRows().Select(p => p.Name);
            // Same difference, taken against the mandatory list instead. An empty result means
            // every mandatory name has at least one parameter row, and two rows with the same name
            // still count once.
            return allMandatoryParameters.Except(usedParameters).ToArray();
        }

        /// <summary>
        /// Returns all parameter-rows that are considered empty (not effectively configured, no related behaviors).
        /// </summary>
        public ValidatorParameterRow[] GetEmptyParameterRows()
        {
            // Only three checks decide: both strings null or empty, and no behavior rows; other
            // columns such as SourceColumnId or AccessPathMan are not looked at. The &&
            // short-circuits left to right, so behaviors are looked up only for rows whose two
            // strings are both blank, and Any stops at the first behavior found.
            return this.GetValidatorParametersInValidatorRows()
                .Where(p => string.IsNullOrEmpty(p.AccessPathString) && string.IsNullOrEmpty(p.ValueString) && !p.GetBehaviorsInValidatorParameterRows().Any())
                .ToArray();
        }

        public override string ToString()
        {
            // Example: Position 1, type name Range and tags "A, B" give "[1]: Range (A, B)". A
            // null or empty TaggedColumnNames gives "[1]: Range {no tags}".
            return
                 $"[{this.Position}]: {this.ValidatorTypeName} {(string.IsNullOrEmpty(this.TaggedColumnNames) ? "{no tags}" : $"({this.TaggedColumnNames})")}";
        }

        public override string ToUiName()
        {
            // Example: a table shown as T with Position 2 and type name Range gives T.[2] (Range).
            // The parent table link is dereferenced without a check, so the validator must already
            // be linked to a table.
            return this.ValidatorsInTableRow.ToUiName() + string.Format(".[{0}] ({1})", this.Position, this.ValidatorTypeName);
        }

        #region CONSTRUCTION AND INITIALIZATION
        /// <summary>
        /// Internal constructor for a new instance of proxy class;
        /// call DataSetHelper.CreateRow to create <see cref="ValidatorRow"/> outside of generated assembly  
        /// </summary>
        protected internal ValidatorRow(BcfRowBuilder builder)
            : base(builder) 
        {
        }
        #endregion
    
        #region PROPERTIES and METHODS

        #region TABLE ACCESS
        /// <summary>
        /// Get a typed table this row belongs to.
        /// </summary>
        public ValidatorTable GetTable()
        {
            // Narrows the base table to ValidatorTable. Every accessor below depends on this cast,
            // which throws InvalidCastException if the row sits in a table of another type.
            return (ValidatorTable)base.GetTable();
        }
        #endregion

        #region COLUMN ACCESS METHODS 
        /// <summary>
        /// Getter for typed column value; throws InvalidCastException in case of type mismatch
        /// </summary>
        public System.Guid ValidatorId
        {
           get
           {
                return (System.Guid)this[this.GetTable().ColumnValidatorId].Value;
           }
        }
        
        /// <summary>
        /// Getter & setter for typed column value; throws InvalidCastException in case of type mismatch
        /// </summary>
        public System.Guid TableId
        {
           get
           {
                return (System.Guid)this[this.GetTable().ColumnTableId].Value;
           }
           set
           {
                this[this.GetTable().ColumnTableId].Value = value;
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
                // Second sort key in ValidatorTable.GetRowsSorted, and the bracketed number in
                // ToString and ToUiName.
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
        public string ValidatorTypeName
        {
           get
           {
                // The text shown by ToString and ToUiName.
                return (string)this[this.GetTable().ColumnValidatorTypeName].Value;
           }
           set
           {
                this[this.GetTable().ColumnValidatorTypeName].Value = value;
           }
        }
        
        /// <summary>
        /// Getter for typed column value; throws InvalidCastException in case of type mismatch
        /// </summary>
        public CompiledType ValidatorType
        {
           get
           {
                // GetAllParameterNames and GetMandatoryParameterNames each read this value twice,
                // once for IsType and once for GetBcfPropertyNames.
                return (CompiledType)this[this.GetTable().ColumnValidatorType].Value;
           }
        }
        
        /// <summary>
        /// Getter for typed column value; throws InvalidCastException in case of type mismatch
        /// </summary>
        public string ValidatorTypeCsCode
        {
           get
           {
                return (string)this[this.GetTable().ColumnValidatorTypeCsCode].Value;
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
        public string TaggedColumnNames
        {
           get
           {
                // ToString shows this in parentheses, or "{no tags}" when it is null or empty.
                return (string)this[this.GetTable().ColumnTaggedColumnNames].Value;
           }
        }
        
        /// <summary>
        /// Getter & setter for typed column value; throws InvalidCastException in case of type mismatch
        /// </summary>
        public bool AllowComputeParallel
        {
           get
           {
                return (bool)this[this.GetTable().ColumnAllowComputeParallel].Value;
           }
           set
           {
                this[this.GetTable().ColumnAllowComputeParallel].Value = value;
           }
        }
        
        /// <summary>
        /// Getter for typed column value; throws InvalidCastException in case of type mismatch
        /// </summary>
        public int TablePosition
        {
           get
           {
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
        #endregion

        #region RELATION ACCESS METHODS 
        /// <summary>
        /// TOne typed accessor for child relation <see cref="BcfEditor.Core.Models.ValidatorParametersInValidatorRelation"/>
        /// </summary>
        public IEnumerable<ValidatorParameterRow> GetValidatorParametersInValidatorRows()
        {
            // Source for the used-name and empty-row helpers above. Cast is deferred, so a child
            // of another row type fails only when the sequence is enumerated.
            return this.GetChildRows(this.GetTable().ProjectDataSet.ValidatorParametersInValidatorRelation).Cast<ValidatorParameterRow>();
        }
        public void AddValidatorParametersInValidatorRow(ValidatorParameterRow row)
        {
            this.AddChildRow(this.GetTable().ProjectDataSet.ValidatorParametersInValidatorRelation, row);
        }
/// <summary>
        /// TOne typed accessor for child relation <see cref="BcfEditor.Core.Models.BehaviorsInValidatorRelation"/>
        /// </summary>
        public IEnumerable<ValidatorBehaviorRow> GetBehaviorsInValidatorRows()
        {
            return this.GetChildRows(this.GetTable().ProjectDataSet.BehaviorsInValidatorRelation).Cast<ValidatorBehaviorRow>();
        }
        public void AddBehaviorsInValidatorRow(ValidatorBehaviorRow row)
        {
            this.AddChildRow(this.GetTable().ProjectDataSet.BehaviorsInValidatorRelation, row);
        }
        
        /// <summary>
        /// TOne typed accessor for parent relation <see cref="BcfEditor.Core.Models.ValidatorsInTableRelation"/>
        /// </summary>
        public TableRow ValidatorsInTableRow 
        {
            get
            {
                // A reference cast lets a null from GetParentRow pass through unchanged. ToUiName
                // and ValidatorTable.GetRowsSorted read this value without a null check.
                return (TableRow) this.GetParentRow(this.GetTable().ProjectDataSet.ValidatorsInTableRelation);
            }
            set
            {
                this.SetParentRow(this.GetTable().ProjectDataSet.ValidatorsInTableRelation, value);
            }
        }
        #endregion

        #endregion

    }
}
