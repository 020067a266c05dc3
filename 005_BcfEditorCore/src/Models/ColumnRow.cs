/*
 * Wraps one row of a column table as a typed object, where each property reads or writes one cell
 * through GetValue/SetValue with a column descriptor taken from the owning ColumnTable. Relation
 * properties cast the generic results of GetChildRows and GetParentRow to typed row collections
 * and the parent TableRow. UpdateRow copies a fixed set of 25 cells from an IColumnPoco into the
 * row, and UpdatePoco copies the same 25 cells back in the same order, so the two form a round
 * trip; ToPoco builds a fresh poco and fills it through UpdatePoco. GetFunctionReturnType and
 * GetFunctionReturnBcfType widen a non-nullable value type to nullable when a compiled alternative
 * function does not promise a not-null result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BcfEditor.Core.Pocos;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;
using JetBrains.Annotations;
using BcfEditor.Core;

namespace BcfEditor.Core.Models
{
    /// <summary>
    /// Many properties expose only a getter, yet UpdateRow can still write some of those cells
    /// directly through SetValue, ColumnId for one.
    /// </summary>
    public class ColumnRow : EditorRowBase
    {
        // basic object methods

        public override string ToString()
        {
            // A row whose TableRow is null prints "detached" in place of the table name, so a
            // column named "Id" with no parent prints as [detached].[Id].
            return string.Format("[{0}].[{1}]", TableRow != null ? TableRow.Name : "detached", Name);
        }

        public override string ToUiName()
        {
            // Builds the label from the parent table's own UI name, so a column "Id" gives Column
            // "Id" of followed by whatever TableRow.ToUiName returns; unlike ToString, this has no
            // fallback for a null TableRow.
            return string.Format("Column \"{0}\" of {1}", Name, TableRow.ToUiName());
        }


        // column methods

        public string GetFunctionReturnType()
        {
            // Widening happens only when all three conditions hold, for example a compiled
            // alternative function on an int property that does not declare an explicit not-null
            // return. That case yields the C# code of the nullable form. With no compiled
            // function, a reference type, or an explicit not-null return, the stored
            // PropertyTypeName text comes back unchanged rather than PropertyTypeCsCode.
            if (AltFunctionCompiled != null && PropertyType != null && PropertyType.IsNotNullableValueType && !AltFunctionCompiled.ReturnsExplicitNotNull)
                return PropertyType.MakeNullable().ToCsCode();
            return PropertyTypeName;
        }

        /// <summary>
        /// Applies the same condition as GetFunctionReturnType but returns the BcfType itself, so
        /// both methods must be changed together to keep the text and the type in step.
        /// </summary>
        public BcfType GetFunctionReturnBcfType()
        {
            // When PropertyType is null this falls through and returns null.
            if (AltFunctionCompiled != null && PropertyType != null && PropertyType.IsNotNullableValueType && !AltFunctionCompiled.ReturnsExplicitNotNull)
                return PropertyType.MakeNullable();
            else
                return PropertyType;
        }

        /// <summary>
        /// The sequence is lazy: nothing is read from the relations until it is enumerated, and
        /// each enumeration reads them again.
        /// </summary>
        [NotNull, ItemNotNull]
        public IEnumerable<BcfRow> WithClonableChildRows()
        {
            // Yields this row first, then its column option rows, then for each parameter row that
            // row's own WithClonableChildRows set, so nested children follow their parameter in
            // depth-first order.
            return new BcfRow[] { this }.Concat(ColumnOptionRows).Concat(ParameterRows.SelectMany(p => p.WithClonableChildRows()));
        }


        // row constructor

        protected internal ColumnRow(BcfRowBuilder builder) : base(builder) { }


        // typed row properties

        public new ColumnTable Table => (ColumnTable)base.Table;


        // data row properties

    public System.Guid ColumnId
    {
        // ColumnId has no setter here, but UpdateRow overwrites it from the poco.
        get { return GetValue(Table.ColumnColumnId); }
    }

    public System.Guid TableId
    {
        get { return GetValue(Table.ColumnTableId); }
        set { SetValue(Table.ColumnTableId, value); }
    }

    public int Position
    {
        get { return GetValue(Table.ColumnPosition); }
        set { SetValue(Table.ColumnPosition, value); }
    }

    public string Name
    {
        get { return GetValue(Table.ColumnName); }
        set { SetValue(Table.ColumnName, value); }
    }

    public string PropertyTypeName
    {
        get { return GetValue(Table.ColumnPropertyTypeName); }
        set { SetValue(Table.ColumnPropertyTypeName, value); }
    }

    public bool AllowNull
    {
        get { return GetValue(Table.ColumnAllowNull); }
        set { SetValue(Table.ColumnAllowNull, value); }
    }

    public int IntSequence
    {
        get { return GetValue(Table.ColumnIntSequence); }
        set { SetValue(Table.ColumnIntSequence, value); }
    }

    public string DefaultValueCode
    {
        get { return GetValue(Table.ColumnDefaultValueCode); }
        set { SetValue(Table.ColumnDefaultValueCode, value); }
    }

    /// <summary>
    /// Read-only here and not copied by UpdateRow or UpdatePoco.
    /// </summary>
    public bool HasFunction
    {
        get { return GetValue(Table.ColumnHasFunction); }
    }

    public bool IsPrimaryKey
    {
        get { return GetValue(Table.ColumnIsPrimaryKey); }
        set { SetValue(Table.ColumnIsPrimaryKey, value); }
    }

    public bool IsReadOnly
    {
        get { return GetValue(Table.ColumnIsReadOnly); }
        set { SetValue(Table.ColumnIsReadOnly, value); }
    }

    /// <summary>
    /// IsReadOnly and IsReadOnlyMan are separate cells; only the Man cell travels through the poco
    /// methods, and IsReadOnly is reachable only through its own property.
    /// </summary>
    public bool IsReadOnlyMan
    {
        get { return GetValue(Table.ColumnIsReadOnlyMan); }
        set { SetValue(Table.ColumnIsReadOnlyMan, value); }
    }

    public bool AddRowProperty
    {
        get { return GetValue(Table.ColumnAddRowProperty); }
        set { SetValue(Table.ColumnAddRowProperty, value); }
    }

    public bool AddRowViewProperty
    {
        get { return GetValue(Table.ColumnAddRowViewProperty); }
        set { SetValue(Table.ColumnAddRowViewProperty, value); }
    }

    public bool ManageViewProperty
    {
        get { return GetValue(Table.ColumnManageViewProperty); }
        set { SetValue(Table.ColumnManageViewProperty, value); }
    }

    public bool AddPoco
    {
        get { return GetValue(Table.ColumnAddPoco); }
        set { SetValue(Table.ColumnAddPoco, value); }
    }

    /// <summary>
    /// GetFunctionReturnType and GetFunctionReturnBcfType both depend on this type and its
    /// IsNotNullableValueType flag.
    /// </summary>
    public BcfType PropertyType
    {
        get { return GetValue(Table.ColumnPropertyType); }
    }

    public string PropertyTypeCsCode
    {
        get { return GetValue(Table.ColumnPropertyTypeCsCode); }
    }

    public BcfType DataType
    {
        get { return GetValue(Table.ColumnDataType); }
    }

    public string DataTypeCsCode
    {
        get { return GetValue(Table.ColumnDataTypeCsCode); }
    }

    public int ParentRelationCount
    {
        get { return GetValue(Table.ColumnParentRelationCount); }
    }

    public int ChildRelationCount
    {
        get { return GetValue(Table.ColumnChildRelationCount); }
    }

    public int ParameterReferenceCount
    {
        get { return GetValue(Table.ColumnParameterReferenceCount); }
    }

    public string Summary
    {
        get { return GetValue(Table.ColumnSummary); }
        set { SetValue(Table.ColumnSummary, value); }
    }

    public bool IsParentKeyColumn
    {
        get { return GetValue(Table.ColumnIsParentKeyColumn); }
    }

    public bool IsChildKeyColumn
    {
        get { return GetValue(Table.ColumnIsChildKeyColumn); }
    }

    public bool IsKeyColumn
    {
        get { return GetValue(Table.ColumnIsKeyColumn); }
    }

    /// <summary>
    /// Only ColumnPropertyNameMan is copied by the poco methods; ColumnPropertyName and
    /// ColumnPropertyNameAuto are not part of the round trip.
    /// </summary>
    public string ColumnPropertyName
    {
        get { return GetValue(Table.ColumnColumnPropertyName); }
        set { SetValue(Table.ColumnColumnPropertyName, value); }
    }

    public string ColumnPropertyNameMan
    {
        get { return GetValue(Table.ColumnColumnPropertyNameMan); }
        set { SetValue(Table.ColumnColumnPropertyNameMan, value); }
    }

    public bool ColumnPropertyNameAuto
    {
        get { return GetValue(Table.ColumnColumnPropertyNameAuto); }
        set { SetValue(Table.ColumnColumnPropertyNameAuto, value); }
    }

    public int TablePosition
    {
        get { return GetValue(Table.ColumnTablePosition); }
    }

    public string TableName
    {
        get { return GetValue(Table.ColumnTableName); }
    }

    public bool ViewManagerPanelEnabled
    {
        get { return GetValue(Table.ColumnViewManagerPanelEnabled); }
    }

    /// <summary>
    /// As with IsReadOnly, only IncludeInUndoMan is carried by the poco methods.
    /// </summary>
    public bool IncludeInUndo
    {
        get { return GetValue(Table.ColumnIncludeInUndo); }
        set { SetValue(Table.ColumnIncludeInUndo, value); }
    }

    public bool IncludeInUndoMan
    {
        get { return GetValue(Table.ColumnIncludeInUndoMan); }
        set { SetValue(Table.ColumnIncludeInUndoMan, value); }
    }

    public bool IncludeInUndoEnabled
    {
        get { return GetValue(Table.ColumnIncludeInUndoEnabled); }
    }

    public string AltFunction
    {
        get { return GetValue(Table.ColumnAltFunction); }
        set { SetValue(Table.ColumnAltFunction, value); }
    }

    /// <summary>
    /// The compiled counterpart of AltFunction is read-only; its ReturnsExplicitNotNull flag drives
    /// the nullable widening in the return-type methods.
    /// </summary>
    public BcfExpression AltFunctionCompiled
    {
        get { return GetValue(Table.ColumnAltFunctionCompiled); }
    }

    public BcfAsyncOption AsyncOption
    {
        get { return GetValue(Table.ColumnAsyncOption); }
        set { SetValue(Table.ColumnAsyncOption, value); }
    }

    public bool TableTyping
    {
        get { return GetValue(Table.ColumnTableTyping); }
    }

    /// <summary>
    /// Each CsCode text property below is settable and is paired with a read-only Expression cell;
    /// only the text side is copied by UpdateRow and UpdatePoco.
    /// </summary>
    public string ConverterCsCode
    {
        get { return GetValue(Table.ColumnConverterCsCode); }
        set { SetValue(Table.ColumnConverterCsCode, value); }
    }

    public BcfExpression ConverterExpression
    {
        get { return GetValue(Table.ColumnConverterExpression); }
    }

    public string FormatterCsCode
    {
        get { return GetValue(Table.ColumnFormatterCsCode); }
        set { SetValue(Table.ColumnFormatterCsCode, value); }
    }

    public BcfExpression FormatterExpression
    {
        get { return GetValue(Table.ColumnFormatterExpression); }
    }

    public string SetterCsCode
    {
        get { return GetValue(Table.ColumnSetterCsCode); }
        set { SetValue(Table.ColumnSetterCsCode, value); }
    }

    public BcfExpression SetterExpression
    {
        get { return GetValue(Table.ColumnSetterExpression); }
    }

    public string DiscardCsCode
    {
        get { return GetValue(Table.ColumnDiscardCsCode); }
        set { SetValue(Table.ColumnDiscardCsCode, value); }
    }

    public BcfExpression DiscardExpression
    {
        get { return GetValue(Table.ColumnDiscardExpression); }
    }

    public string TypeConstraintCsCode
    {
        get { return GetValue(Table.ColumnTypeConstraintCsCode); }
        set { SetValue(Table.ColumnTypeConstraintCsCode, value); }
    }

    public BcfExpression TypeConstraintExpression
    {
        get { return GetValue(Table.ColumnTypeConstraintExpression); }
    }

    public string EqualityComparerCsCode
    {
        get { return GetValue(Table.ColumnEqualityComparerCsCode); }
        set { SetValue(Table.ColumnEqualityComparerCsCode, value); }
    }

    public BcfExpression EqualityComparerExpression
    {
        get { return GetValue(Table.ColumnEqualityComparerExpression); }
    }

    public string SequenceCsCode
    {
        get { return GetValue(Table.ColumnSequenceCsCode); }
        set { SetValue(Table.ColumnSequenceCsCode, value); }
    }

    public BcfExpression SequenceExpression
    {
        get { return GetValue(Table.ColumnSequenceExpression); }
    }

    public BcfType PersistenceType
    {
        get { return GetValue(Table.ColumnPersistenceType); }
    }

    public bool HasSurrogate
    {
        get { return GetValue(Table.ColumnHasSurrogate); }
    }

    /// <summary>
    /// For the content comparer, the poco methods copy ContentComparerCsCodeMan rather than this
    /// cell.
    /// </summary>
    public string ContentComparerCsCode
    {
        get { return GetValue(Table.ColumnContentComparerCsCode); }
        set { SetValue(Table.ColumnContentComparerCsCode, value); }
    }

    public BcfExpression ContentComparerExpression
    {
        get { return GetValue(Table.ColumnContentComparerExpression); }
    }

        // child relation properties

        public BcfChildRelationCell<ParameterRow> ParameterRows => (BcfChildRelationCell<ParameterRow>)GetChildRows(Table.DataSet.ParametersInColumnRelation);

        /// <summary>
        /// Each relation property looks up a named relation on the DataSet and casts the returned
        /// cell, so the cast throws InvalidCastException if the relation yields a cell of another
        /// row type.
        /// </summary>
        public BcfChildRelationCell<ParameterRow> ParameterSourceRows => (BcfChildRelationCell<ParameterRow>)GetChildRows(Table.DataSet.ParameterSourcesInColumnRelation);

        public BcfChildRelationCell<RuleParameterRow> RuleParameterSourceRows => (BcfChildRelationCell<RuleParameterRow>)GetChildRows(Table.DataSet.ValidatorParameterSourceInColumnRelation);

        public BcfChildRelationCell<RelationColumnRow> ParentRelationColumnRows => (BcfChildRelationCell<RelationColumnRow>)GetChildRows(Table.DataSet.ParentRelationColumnsInColumnRelation);

        public BcfChildRelationCell<RelationColumnRow> ChildRelationColumnRows => (BcfChildRelationCell<RelationColumnRow>)GetChildRows(Table.DataSet.ChildRelationColumnsInColumnRelation);

        public BcfChildRelationCell<ColumnOptionRow> ColumnOptionRows => (BcfChildRelationCell<ColumnOptionRow>)GetChildRows(Table.DataSet.ColumnOptionInColumnRelation);


        // parent relation properties

        public new TableRow TableRow { get { return (TableRow)GetParentRow(Table.DataSet.ColumnsInTableRelation); } set { SetParentRow(Table.DataSet.ColumnsInTableRelation, value); } }


        // pocos

        public ColumnRow UpdateRow([NotNull] IColumnPoco source)
        {
            // The null check runs before any SetValue, so a null source leaves the row untouched.
            if (source == null)
                throw new ArgumentNullException("source");
            // Caches Table so that each descriptor lookup below does not repeat the cast in the
            // Table property.
            var t = Table;

            // Writes cells in a fixed order that matches UpdatePoco; a cell added here needs the
            // matching line there, or the round trip loses it.
            SetValue(t.ColumnColumnId, source.ColumnId);
            SetValue(t.ColumnTableId, source.TableId);
            SetValue(t.ColumnName, source.Name);
            SetValue(t.ColumnPropertyTypeName, source.PropertyTypeName);
            SetValue(t.ColumnAllowNull, source.AllowNull);
            SetValue(t.ColumnIsPrimaryKey, source.IsPrimaryKey);
            SetValue(t.ColumnIsReadOnlyMan, source.IsReadOnlyMan);
            SetValue(t.ColumnAddRowProperty, source.AddRowProperty);
            SetValue(t.ColumnAddRowViewProperty, source.AddRowViewProperty);
            // Writes ManageViewPropertyMan, a different cell from the one the ManageViewProperty
            // property reads.
            SetValue(t.ColumnManageViewPropertyMan, source.ManageViewPropertyMan);
            SetValue(t.ColumnAddPoco, source.AddPoco);
            SetValue(t.ColumnSummary, source.Summary);
            SetValue(t.ColumnColumnPropertyNameMan, source.ColumnPropertyNameMan);
            SetValue(t.ColumnIncludeInUndoMan, source.IncludeInUndoMan);
            SetValue(t.ColumnAltFunction, source.AltFunction);
            SetValue(t.ColumnAsyncOption, source.AsyncOption);
            // Writes DefaultValueCodeMan, not the DefaultValueCode cell exposed as a property;
            // IntSequence and IsReadOnly are not written here either.
            SetValue(t.ColumnDefaultValueCodeMan, source.DefaultValueCodeMan);
            SetValue(t.ColumnConverterCsCode, source.ConverterCsCode);
            SetValue(t.ColumnFormatterCsCode, source.FormatterCsCode);
            SetValue(t.ColumnSetterCsCode, source.SetterCsCode);
            SetValue(t.ColumnDiscardCsCode, source.DiscardCsCode);
            SetValue(t.ColumnTypeConstraintCsCode, source.TypeConstraintCsCode);
            SetValue(t.ColumnEqualityComparerCsCode, source.EqualityComparerCsCode);
            SetValue(t.ColumnSequenceCsCode, source.SequenceCsCode);
            SetValue(t.ColumnContentComparerCsCodeMan, source.ContentComparerCsCodeMan);
            // Returns the row itself so calls can be chained.
            return this;
        }

        /// <summary>
        /// The new() constraint lets this create the target itself; all filling is delegated to
        /// UpdatePoco, so both stay in step.
        /// </summary>
        public TPoco ToPoco<TPoco>() where TPoco : IColumnPoco, new()
        {
            var target = new TPoco();
            UpdatePoco(target);
            return target;
        }

        /// <summary>
        /// Overwrites all 25 mapped members of an existing poco and leaves any other members of it
        /// as they were.
        /// </summary>
        public ColumnRow UpdatePoco([NotNull] IColumnPoco target)
        {
            // Throws before any read, so a null target causes no partial work.
            if (target == null)
                throw new ArgumentNullException("target");
            var t = Table;

            // Reads the same cells in the same order that UpdateRow writes, including the Man
            // variants.
            target.ColumnId = GetValue(t.ColumnColumnId);
            target.TableId = GetValue(t.ColumnTableId);
            target.Name = GetValue(t.ColumnName);
            target.PropertyTypeName = GetValue(t.ColumnPropertyTypeName);
            target.AllowNull = GetValue(t.ColumnAllowNull);
            target.IsPrimaryKey = GetValue(t.ColumnIsPrimaryKey);
            target.IsReadOnlyMan = GetValue(t.ColumnIsReadOnlyMan);
            target.AddRowProperty = GetValue(t.ColumnAddRowProperty);
            target.AddRowViewProperty = GetValue(t.ColumnAddRowViewProperty);
            target.ManageViewPropertyMan = GetValue(t.ColumnManageViewPropertyMan);
            target.AddPoco = GetValue(t.ColumnAddPoco);
            target.Summary = GetValue(t.ColumnSummary);
            target.ColumnPropertyNameMan = GetValue(t.ColumnColumnPropertyNameMan);
            target.IncludeInUndoMan = GetValue(t.ColumnIncludeInUndoMan);
            target.AltFunction = GetValue(t.ColumnAltFunction);
            target.AsyncOption = GetValue(t.ColumnAsyncOption);
            target.DefaultValueCodeMan = GetValue(t.ColumnDefaultValueCodeMan);
            target.ConverterCsCode = GetValue(t.ColumnConverterCsCode);
            target.FormatterCsCode = GetValue(t.ColumnFormatterCsCode);
            target.SetterCsCode = GetValue(t.ColumnSetterCsCode);
            target.DiscardCsCode = GetValue(t.ColumnDiscardCsCode);
            target.TypeConstraintCsCode = GetValue(t.ColumnTypeConstraintCsCode);
            target.EqualityComparerCsCode = GetValue(t.ColumnEqualityComparerCsCode);
            target.SequenceCsCode = GetValue(t.ColumnSequenceCsCode);
            target.ContentComparerCsCodeMan = GetValue(t.ColumnContentComparerCsCodeMan);
            // Returns the row, not the target, matching UpdateRow so either direction can be
            // chained on the row.
            return this;
        }
    }
}
