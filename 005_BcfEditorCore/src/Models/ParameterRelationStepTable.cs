/*
 * Holds relation-step rows and gives typed handles to their six columns, which stay null until
 * InitializeSchemaProperties casts them from the Columns collection, so it must run first. Load
 * and AddNewRow turn a step POCO into a row: an existing row found by primary key is updated,
 * otherwise a new row gets an IntSequence value and is added. GetRowsOrdered sorts steps by the
 * positions of their owning table, column and parameter, then by IntSequence.
 */
using System;
using System.Linq;
using MelbeBex.BusinessModel;
using BcfEditor.Core.Pocos;
using JetBrains.Annotations;

namespace BcfEditor.Core.Models
{
    public class ParameterRelationStepTable : EditorTableBase<ParameterRelationStepRow, ProjectTableOptions>
    {
        /// <summary>
        /// Get the rows in the correct order for sequential retrieval by access path generator
        /// </summary>
        public override System.Collections.Generic.IEnumerable<ParameterRelationStepRow> GetRowsOrdered()
        {
            // Keys go from outermost to innermost, so all steps of one parameter stay together and
            // follow IntSequence order; for example, two steps of the same parameter with
            // IntSequence 2 and 1 come out as 1, then 2.
            return this.AsQueryable()
                .OrderBy(r => r.ParameterRow.ColumnRow.TableRow.Position)
                .ThenBy(r => r.ParameterRow.ColumnRow.Position)
                .ThenBy(r => r.ParameterRow.Position)
                .ThenBy(r => r.IntSequence);
        }
        
        [JetBrains.Annotations.CanBeNull]
        public new ProjectDataSet DataSet
        {
            get { return ((ProjectDataSet) base.DataSet); }
        }

        
        public BcfColumn<Guid, ProjectColumnOptions> ColumnParameterRelationStepId
        {
            get; private set;
        }

        
        public BcfColumn<Guid, ProjectColumnOptions> ColumnParameterId
        {
            get; private set;
        }

        
        [JetBrains.Annotations.CanBeNull]
        public BcfColumn<Guid?, ProjectColumnOptions> ColumnRelationId
        {
            get; private set;
        }

        
        public BcfColumn<bool, ProjectColumnOptions> ColumnToMany
        {
            get; private set;
        }

        
        public BcfColumn<int, ProjectColumnOptions> ColumnIntSequence
        {
            get; private set;
        }

        
        public BcfColumn<bool, ProjectColumnOptions> ColumnDistinctRow
        {
            get; private set;
        }
        

        internal void InitializeSchemaProperties()
        {
            // Each cast must match the column's declared value type; RelationId is the only column
            // typed as nullable Guid, so its handle is declared as BcfColumn of Guid?.
            ColumnParameterRelationStepId = (BcfColumn<Guid, ProjectColumnOptions>)Columns["ParameterRelationStepId"];
            ColumnParameterId = (BcfColumn<Guid, ProjectColumnOptions>)Columns["ParameterId"];
            ColumnRelationId = (BcfColumn<Guid?, ProjectColumnOptions>)Columns["RelationId"];
            ColumnToMany = (BcfColumn<bool, ProjectColumnOptions>)Columns["ToMany"];
            ColumnIntSequence = (BcfColumn<int, ProjectColumnOptions>)Columns["IntSequence"];
            ColumnDistinctRow = (BcfColumn<bool, ProjectColumnOptions>)Columns["DistinctRow"];
        }

        protected internal ParameterRelationStepTable(global::MelbeBex.BusinessModel.BcfTableBuilder builder) : base(builder)
        {
        }

        protected override global::BcfEditor.Core.Models.ParameterRelationStepRow CreateRow(global::MelbeBex.BusinessModel.BcfRowBuilder builder)
        {
            return new global::BcfEditor.Core.Models.ParameterRelationStepRow(builder);
        }

        /// <summary>
        /// find the row for the given primary key value
        /// </summary>
        /// <param name="parameterRelationStepId"></param>
        public ParameterRelationStepRow FindByPrimaryKey(System.Guid parameterRelationStepId)
        {
            // When no row matches, the null result of the cast passes through, and Load uses that
            // null to choose between adding and updating.
            return (global::BcfEditor.Core.Models.ParameterRelationStepRow)PrimaryKey.Find(parameterRelationStepId);
        }
        
        /// <summary>
        /// Load a row by its Id
        /// </summary>
        public ParameterRelationStepRow Load(IParameterRelationStepPoco source)
        {
            if (source == null)
                throw new ArgumentNullException(nameof(source));
        
            // Load is an insert-or-update keyed on ParameterRelationStepId, so loading the same
            // POCO twice updates one row instead of adding a duplicate.
            var row = FindByPrimaryKey(source.ParameterRelationStepId);
            if (row == null)
                return AddNewRow(source);
            
            row.UpdateRow(source);
            return row;
        }
        
        /// <summary>
        /// Create a new row
        /// </summary>
        public ParameterRelationStepRow AddNewRow(IParameterRelationStepPoco source)
        {
            if (source == null)
                throw new ArgumentNullException(nameof(source));
        
            var row = CreateNewRow();

            // IntSequence gets a value before the POCO values are copied in, and the row is added
            // to the table only after both steps.
            row.Cells[ColumnIntSequence].SetNextFromSequenceOrDefaultValue();
            
            row.UpdateRow(source);
                
            row.AddToTable();
            
            return row;
        }
    }
}
