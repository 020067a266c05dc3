/*
 * Represents one behavior attached to a dataset and reports which of its properties are empty,
 * unused, or mandatory but missing. The names a behavior may have come from its compiled
 * BehaviorType. The properties actually present are the child rows reached through the
 * ProjectDataSet relation, and each check compares these two sets. Column values are read through
 * the typed table's cached columns, so that table's schema setup has to be done before any
 * accessor is used.
 */
namespace BcfEditor.Core.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BcfEditor.Core.Types;
    using MelbeBex.BusinessModel;

    public class DataSetBehaviorRow : EditorRowBase
    {
        /// <summary>
        /// A property counts as empty when its value string is null or has no characters; values
        /// made only of whitespace are not reported.
        /// </summary>
        public DataSetBehaviorPropertyRow[] GetEmptyPropertyRows()
        {
            return this.GetPropertiesInDataSetBehaviorRows().Where(p => string.IsNullOrEmpty(p.PropertyValueString)).ToArray();
        }

        /// <summary>
        /// When BehaviorType is not a type, this returns an empty array instead of asking it for
        /// names. The mandatory variant differs only in passing false as the second argument.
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
        /// Set difference between the allowed names and the names of present property rows,
        /// compared ordinally with duplicates removed. For example, allowed A, B, C with rows A and
        /// C gives B. A row whose name is not allowed never appears in the result.
        /// </summary>
        public string[] GetUnusedPropertyNames()
        {
            var allNames    = this.GetAllPropertyNames();
            var unusedNames = 
                allNames.Except(this.GetPropertiesInDataSetBehaviorRows().Select(p => p.Name)).
                         ToArray();

            return unusedNames;
        }

        /// <summary>
        /// Same difference, but over the mandatory names only. For example, allowed A and B with
        /// mandatory B and no property rows gives just B.
        /// </summary>
        public string[] GetUnusedMandatoryPropertyNames()
        {
            var mandatoryNames  = this.GetMandatoryPropertyNames();
            var unusedNames =
                mandatoryNames.Except(this.GetPropertiesInDataSetBehaviorRows().Select(p => p.Name)).
                               ToArray();

            return unusedNames;
        }

        #region ToUiName

        /// <summary>
        /// The parent dataset row must be set, because its UI name is called first and this text is
        /// appended to it.
        /// </summary>
        public override string ToUiName()
        {
            return this.BehaviorsInDataSetRow.ToUiName() + String.Format(" Behavior Item '{0}'", this.BehaviorTypeName);
        }

        #endregion

        protected internal DataSetBehaviorRow(BcfRowBuilder builder)
            : base(builder)
        {
        }

        public new DataSetBehaviorTable GetTable()
        {
            return (DataSetBehaviorTable)base.GetTable();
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

        public IEnumerable<DataSetBehaviorPropertyRow> GetPropertiesInDataSetBehaviorRows()
        {
            // Children come from the ProjectDataSet relation and are cast to the typed row. They
            // arrive in the order the relation returns them, not sorted by Position.
            return base.GetChildRows(this.GetTable().ProjectDataSet.PropertiesInDataSetBehaviorRelation).Cast<DataSetBehaviorPropertyRow>();
        }

        public void AddPropertiesInDataSetBehaviorRow(DataSetBehaviorPropertyRow row)
        {
            base.AddChildRow(this.GetTable().ProjectDataSet.PropertiesInDataSetBehaviorRelation, row);
        }

        public DataSetRow BehaviorsInDataSetRow
        {
            get { return (DataSetRow)base.GetParentRow(this.GetTable().ProjectDataSet.BehaviorsInDataSetRelation); }
            set { base.SetParentRow(this.GetTable().ProjectDataSet.BehaviorsInDataSetRelation, value); }
        }
    }
}
