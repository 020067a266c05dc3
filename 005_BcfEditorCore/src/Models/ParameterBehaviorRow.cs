/*
 * Represents one behavior attached to a parameter and reports which of its properties are empty,
 * unused, or mandatory but missing. Allowed names come from the compiled BehaviorType, and present
 * names come from the child property rows reached through the ProjectDataSet relation; each check
 * compares the two. It also exposes read-only values about the behavior's table, column and
 * parameter. All values are read through the typed table's cached columns, so that table's schema
 * setup must have run first.
 */
namespace BcfEditor.Core.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BcfEditor.Core.Types;
    using MelbeBex.BusinessModel;

    public class ParameterBehaviorRow : EditorRowBase
    {
        /// <summary>
        /// Empty means a null or zero-length value string; values made only of spaces are not
        /// reported.
        /// </summary>
        public ParameterBehaviorPropertyRow[] GetEmptyPropertyRows()
        {
            return this.GetPropertiesInParameterBehaviorRows().Where(p => string.IsNullOrEmpty(p.PropertyValueString)).ToArray();
        }

        /// <summary>
        /// Names come from BehaviorType, not FinalBehaviorType. When BehaviorType is not a type,
        /// the result is an empty array. The mandatory variant passes false as the second argument
        /// instead of true.
        /// </summary>
        public string[] GetAllPropertyNames()
        {
            return
                this.BehaviorType.IsType()
                    ? this.BehaviorType.GetBcfPropertyNames(true, true).ToArray()
                    : EmptyArray<string>.Default;
        }

        public string[] GetMandatoryPropertyNames()
        {
            return
                this.BehaviorType.IsType()
                    ? this.BehaviorType.GetBcfPropertyNames(true, false).ToArray()
                    : EmptyArray<string>.Default;
        }

        /// <summary>
        /// Ordinal set difference with duplicates removed. For example, allowed names X and Y with
        /// a property row named Y gives X. Names of rows that are not allowed are ignored.
        /// </summary>
        public string[] GetUnusedPropertyNames()
        {
            var allNames    = this.GetAllPropertyNames();
            var unusedNames = 
                allNames.Except(this.GetPropertiesInParameterBehaviorRows().Select(p => p.Name)).
                         ToArray();

            return unusedNames;
        }

        /// <summary>
        /// Mandatory names minus present names, so an empty result means every mandatory property
        /// has a row, whatever its value. GetEmptyPropertyRows covers empty values.
        /// </summary>
        public string[] GetUnusedMandatoryPropertyNames()
        {
            var mandatoryNames  = this.GetMandatoryPropertyNames();
            var unusedNames =
                mandatoryNames.Except(this.GetPropertiesInParameterBehaviorRows().Select(p => p.Name)).
                               ToArray();

            return unusedNames;
        }

        #region ToUiName

        /// <summary>
        /// Prefixes the parent parameter row's UI name, so the parent must be set before calling.
        /// </summary>
        public override string ToUiName()
        {
            return this.BehaviorsInParameterRow.ToUiName() + String.Format(" Behavior Item '{0}'", this.BehaviorTypeName);
        }

        #endregion

        protected internal ParameterBehaviorRow(BcfRowBuilder builder)
            : base(builder)
        {
        }

        public new ParameterBehaviorTable GetTable()
        {
            return (ParameterBehaviorTable)base.GetTable();
        }

        public Guid BehaviorId
        {
            get { return (Guid)base[this.GetTable().ColumnBehaviorId].Value; }
        }

        public Guid DataObjectId
        {
            get { return (Guid)base[this.GetTable().ColumnDataObjectId].Value; }
            set { base[this.GetTable().ColumnDataObjectId].Value = value; }
        }

        public int IntSequence
        {
            get { return (int)base[this.GetTable().ColumnIntSequence].Value; }
            set { base[this.GetTable().ColumnIntSequence].Value = value; }
        }

        public int Position
        {
            get { return (int)base[this.GetTable().ColumnPosition].Value; }
            set { base[this.GetTable().ColumnPosition].Value = value; }
        }

        public string BehaviorTypeName
        {
            get { return (string)base[this.GetTable().ColumnBehaviorTypeName].Value; }
            set { base[this.GetTable().ColumnBehaviorTypeName].Value = value; }
        }

        public CompiledType BehaviorType
        {
            get { return (CompiledType)base[this.GetTable().ColumnBehaviorType].Value; }
        }

        public string BehaviorTypeCsCode
        {
            get { return (string)base[this.GetTable().ColumnBehaviorTypeCsCode].Value; }
        }

        public string Summary
        {
            get { return (string)base[this.GetTable().ColumnSummary].Value; }
            set { base[this.GetTable().ColumnSummary].Value = value; }
        }

        /// <summary>
        /// Read-only, like the table, column and parameter values below; this class offers no
        /// setter for any of them.
        /// </summary>
        public CompiledType FinalBehaviorType
        {
            get { return (CompiledType)base[this.GetTable().ColumnFinalBehaviorType].Value; }
        }

        public int TablePosition
        {
            get { return (int)base[this.GetTable().ColumnTablePosition].Value; }
        }

        public string TableName
        {
            get { return (string)base[this.GetTable().ColumnTableName].Value; }
        }

        public int ColumnPosition
        {
            get { return (int)base[this.GetTable().ColumnColumnPosition].Value; }
        }

        public string ColumnName
        {
            get { return (string)base[this.GetTable().ColumnColumnName].Value; }
        }

        public int ParameterPosition
        {
            get { return (int)base[this.GetTable().ColumnParameterPosition].Value; }
        }

        public string ParameterName
        {
            get { return (string)base[this.GetTable().ColumnParameterName].Value; }
        }

        public bool IsDefaultValueSource
        {
            get { return (bool)base[this.GetTable().ColumnIsDefaultValueSource].Value; }
        }

        public IEnumerable<ParameterBehaviorPropertyRow> GetPropertiesInParameterBehaviorRows()
        {
            // Children are cast to the typed row and arrive in the order the relation returns
            // them, not sorted by Position.
            return base.GetChildRows(this.GetTable().ProjectDataSet.PropertiesInParameterBehaviorRelation).Cast<ParameterBehaviorPropertyRow>();
        }

        public void AddPropertiesInParameterBehaviorRow(ParameterBehaviorPropertyRow row)
        {
            base.AddChildRow(this.GetTable().ProjectDataSet.PropertiesInParameterBehaviorRelation, row);
        }

        /// <summary>
        /// Parent parameter row; both ToUiName and the behavior table's sort reach through it.
        /// </summary>
        public ParameterRow BehaviorsInParameterRow
        {
            get { return (ParameterRow)base.GetParentRow(this.GetTable().ProjectDataSet.BehaviorsInParameterRelation); }
            set { base.SetParentRow(this.GetTable().ProjectDataSet.BehaviorsInParameterRelation, value); }
        }
    }
}
