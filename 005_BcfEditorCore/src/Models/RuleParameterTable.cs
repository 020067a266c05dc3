/*
 * Typed table of rule parameter rows in the project data set. It exposes each schema column as a
 * typed property, finds rows by their ValidatorParameterId key and merges parameter POCOs into the
 * table. InitializeSchemaProperties has to run before any column property is read, because the
 * properties are only assigned there, by casting entries of Columns looked up by name. Load looks
 * up the POCO's key and either refreshes the existing row through UpdateRow or hands off to
 * AddNewRow. AddNewRow seeds defaults, copies the POCO values and only then attaches the row.
 * GetRowsOrdered supplies the display order across parent table, rule and parameter positions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MelbeBex.BusinessModel;

using BcfEditor.Core.Pocos;
using BcfEditor.Core.Types;

namespace BcfEditor.Core.Models
{
	public class RuleParameterTable : EditorTableBase<RuleParameterRow, ProjectTableOptions>
	{
		/// <summary>
		/// Sorts by the parent table's position, then the owning rule's position, then the
		/// parameter's own position. For example, a row at (table 1, rule 2, param 0) comes after
		/// one at (table 1, rule 1, param 5). Each row must reach a RuleRow and that rule a
		/// TableRow, since the keys are read through RuleRow.TableRow.
		/// </summary>
		public override IEnumerable<RuleParameterRow> GetRowsOrdered()
		{
			return this.AsEnumerable().OrderBy(r => r.RuleRow.TableRow.Position).ThenBy(r => r.RuleRow.Position).ThenBy(r => r.Position);
		}
		
		/// <summary>
		/// Hides the base DataSet with the project-specific type. The cast fails if the table sits
		/// in a data set of another type.
		/// </summary>
		new public ProjectDataSet DataSet { get { return (ProjectDataSet)base.DataSet; } }
		
		/// <summary>
		/// These column properties are set only by InitializeSchemaProperties and have no value
		/// before it runs.
		/// </summary>
		public BcfColumn<Guid, ProjectColumnOptions> ColumnValidatorParameterId { get; private set; }
		public BcfColumn<Guid, ProjectColumnOptions> ColumnValidatorId { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnName { get; private set; }
		public BcfColumn<int, ProjectColumnOptions> ColumnIntSequence { get; private set; }
		public BcfColumn<int, ProjectColumnOptions> ColumnPosition { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnAccessPathString { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnValueString { get; private set; }
		public BcfColumn<Guid?, ProjectColumnOptions> ColumnSourceColumnId { get; private set; }
		public BcfColumn<bool, ProjectColumnOptions> ColumnAccessToMany { get; private set; }
		public BcfColumn<bool, ProjectColumnOptions> ColumnTagCells { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnAccessPathMan { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnSummary { get; private set; }
		public BcfColumn<AccessPathParserResult, ProjectColumnOptions> ColumnAccessPathParserResult { get; private set; }
		public BcfColumn<int, ProjectColumnOptions> ColumnTablePosition { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnTableName { get; private set; }
		public BcfColumn<int, ProjectColumnOptions> ColumnValidatorPosition { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnValidatorName { get; private set; }
		public BcfColumn<BcfDefaultValueExpression, ProjectColumnOptions> ColumnValueExpression { get; private set; }
		public BcfColumn<BcfType, ProjectColumnOptions> ColumnSourceColumnTypeAlt { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnSourceColumnTypeAltCsCode { get; private set; }
		public BcfColumn<bool, ProjectColumnOptions> ColumnInitWithFallback { get; private set; }
		public BcfColumn<BcfType, ProjectColumnOptions> ColumnParameterType { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnParameterTypeCode { get; private set; }
		public BcfColumn<BcfType, ProjectColumnOptions> ColumnParameterTypeMan { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnParameterTypeManCode { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnFunctionCsCode { get; private set; }
		public BcfColumn<BcfExpression, ProjectColumnOptions> ColumnFunctionExpression { get; private set; }
		public BcfColumn<string, ProjectColumnOptions> ColumnParameterAccessPathCode { get; private set; }
		
		/// <summary>
		/// The string keys must match the schema's column names. Each cast requires the stored
		/// column to have exactly the declared value type, and fails otherwise.
		/// </summary>
		internal void InitializeSchemaProperties()
		{
			this.ColumnValidatorParameterId = (BcfColumn<Guid, ProjectColumnOptions>)this.Columns["ValidatorParameterId"];
			this.ColumnValidatorId = (BcfColumn<Guid, ProjectColumnOptions>)this.Columns["ValidatorId"];
			this.ColumnName = (BcfColumn<string, ProjectColumnOptions>)this.Columns["Name"];
			this.ColumnIntSequence = (BcfColumn<int, ProjectColumnOptions>)this.Columns["IntSequence"];
			this.ColumnPosition = (BcfColumn<int, ProjectColumnOptions>)this.Columns["Position"];
			this.ColumnAccessPathString = (BcfColumn<string, ProjectColumnOptions>)this.Columns["AccessPathString"];
			this.ColumnValueString = (BcfColumn<string, ProjectColumnOptions>)this.Columns["ValueString"];
			this.ColumnSourceColumnId = (BcfColumn<Guid?, ProjectColumnOptions>)this.Columns["SourceColumnId"];
			this.ColumnAccessToMany = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["AccessToMany"];
			this.ColumnTagCells = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["TagCells"];
			this.ColumnAccessPathMan = (BcfColumn<string, ProjectColumnOptions>)this.Columns["AccessPathMan"];
			this.ColumnSummary = (BcfColumn<string, ProjectColumnOptions>)this.Columns["Summary"];
			this.ColumnAccessPathParserResult = (BcfColumn<AccessPathParserResult, ProjectColumnOptions>)this.Columns["AccessPathParserResult"];
			this.ColumnTablePosition = (BcfColumn<int, ProjectColumnOptions>)this.Columns["TablePosition"];
			this.ColumnTableName = (BcfColumn<string, ProjectColumnOptions>)this.Columns["TableName"];
			this.ColumnValidatorPosition = (BcfColumn<int, ProjectColumnOptions>)this.Columns["ValidatorPosition"];
			this.ColumnValidatorName = (BcfColumn<string, ProjectColumnOptions>)this.Columns["ValidatorName"];
			this.ColumnValueExpression = (BcfColumn<BcfDefaultValueExpression, ProjectColumnOptions>)this.Columns["ValueExpression"];
			this.ColumnSourceColumnTypeAlt = (BcfColumn<BcfType, ProjectColumnOptions>)this.Columns["SourceColumnTypeAlt"];
			this.ColumnSourceColumnTypeAltCsCode = (BcfColumn<string, ProjectColumnOptions>)this.Columns["SourceColumnTypeAltCsCode"];
			this.ColumnInitWithFallback = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["InitWithFallback"];
			this.ColumnParameterType = (BcfColumn<BcfType, ProjectColumnOptions>)this.Columns["ParameterType"];
			this.ColumnParameterTypeCode = (BcfColumn<string, ProjectColumnOptions>)this.Columns["ParameterTypeCode"];
			this.ColumnParameterTypeMan = (BcfColumn<BcfType, ProjectColumnOptions>)this.Columns["ParameterTypeMan"];
			this.ColumnParameterTypeManCode = (BcfColumn<string, ProjectColumnOptions>)this.Columns["ParameterTypeManCode"];
			this.ColumnFunctionCsCode = (BcfColumn<string, ProjectColumnOptions>)this.Columns["FunctionCsCode"];
			this.ColumnFunctionExpression = (BcfColumn<BcfExpression, ProjectColumnOptions>)this.Columns["FunctionExpression"];
			this.ColumnParameterAccessPathCode = (BcfColumn<string, ProjectColumnOptions>)this.Columns["ParameterAccessPathCode"];

		}		
		
		/// <summary>
		/// Do not use it for instantiation. Use <see cref="ProjectDataSet.CreateRuleParameterTable"/> instead
		/// </summary>
		protected internal RuleParameterTable(BcfTableBuilder builder) : base(builder)
		{
		}

		/// <summary>
		/// Factory hook the base table calls, so every row it materializes is a RuleParameterRow.
		/// </summary>
		protected override RuleParameterRow CreateRow(BcfRowBuilder builder)
		{
			return new RuleParameterRow(builder);
		}

		/// <summary>
		/// Uses the primary key index. Load relies on a null result here to tell that no row with
		/// this id exists yet.
		/// </summary>
		public RuleParameterRow FindByPrimaryKey(Guid validatorParameterId)
		{
			return (RuleParameterRow)this.PrimaryKey.Find(validatorParameterId);
		}
		
		/// <summary>
		/// Upsert by ValidatorParameterId. An existing row only goes through UpdateRow, so the
		/// cells AddNewRow seeds from sequences or defaults are not reset on a reload.
		/// </summary>
		public RuleParameterRow Load(IValidatorParameterPoco source)
		{
			if (source == null) throw new ArgumentNullException("source");
			
			var loadedRow = this.FindByPrimaryKey(source.ValidatorParameterId);
			if(loadedRow == null)
			{
				return this.AddNewRow(source);
			}

			loadedRow.UpdateRow(source);
			return loadedRow;
		}
		
		public RuleParameterRow AddNewRow(IValidatorParameterPoco source)
		{
			if (source == null) throw new ArgumentNullException("source");
			// Creates the row without adding it to the table. The row is attached only at the end
			// of this method.
			var row = this.CreateNewRow(false);
				
			// Seeds these cells from their sequence or default value before the POCO is copied, so
			// anything UpdateRow writes afterwards takes precedence. Columns not listed here, such
			// as Name, ValueString, SourceColumnId, TagCells, AccessPathMan and Summary, are not
			// seeded.
			row.Cells[this.ColumnIntSequence].SetNextFromSequenceOrDefaultValue();
			row.Cells[this.ColumnPosition].SetNextFromSequenceOrDefaultValue();
			row.Cells[this.ColumnAccessPathString].SetNextFromSequenceOrDefaultValue();
			row.Cells[this.ColumnAccessToMany].SetNextFromSequenceOrDefaultValue();
			row.Cells[this.ColumnAccessPathParserResult].SetNextFromSequenceOrDefaultValue();
			row.Cells[this.ColumnTablePosition].SetNextFromSequenceOrDefaultValue();
			row.Cells[this.ColumnTableName].SetNextFromSequenceOrDefaultValue();
			row.Cells[this.ColumnValidatorPosition].SetNextFromSequenceOrDefaultValue();
			row.Cells[this.ColumnValidatorName].SetNextFromSequenceOrDefaultValue();
			row.Cells[this.ColumnValueExpression].SetNextFromSequenceOrDefaultValue();
			row.Cells[this.ColumnSourceColumnTypeAlt].SetNextFromSequenceOrDefaultValue();
			row.Cells[this.ColumnSourceColumnTypeAltCsCode].SetNextFromSequenceOrDefaultValue();
			row.Cells[this.ColumnInitWithFallback].SetNextFromSequenceOrDefaultValue();
			row.Cells[this.ColumnParameterType].SetNextFromSequenceOrDefaultValue();
			row.Cells[this.ColumnParameterTypeCode].SetNextFromSequenceOrDefaultValue();
			row.Cells[this.ColumnParameterTypeMan].SetNextFromSequenceOrDefaultValue();
			row.Cells[this.ColumnFunctionExpression].SetNextFromSequenceOrDefaultValue();
			row.Cells[this.ColumnParameterAccessPathCode].SetNextFromSequenceOrDefaultValue();
			// Copies the POCO's values while the row is still detached.
			row.UpdateRow(source);
			// Attaches the row only after its cells hold the POCO's values, so it joins the table
			// fully populated.
			row.AddToTable();
			return row;
		}
	}
}
