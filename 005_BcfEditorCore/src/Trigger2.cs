/*
 * Builds BcfTrigger callbacks that run when a cell is given a value; each one receives the cell,
 * the new value and an updateCurrent callback. Most of them write the value, or something derived
 * from it, into other columns or rows. Redirect triggers copy it into a named column, the
 * access-path triggers parse it into a source column id and relation-step child rows, and the name
 * triggers resolve table and column names to ids. Every trigger except the position trigger ends
 * by calling updateCurrent(false).
 */
namespace BcfEditor.Core
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BcfEditor.Core.Models;
    using MelbeBex.BusinessModel;
    using BcfEditor.Core.Types;

    public static class Trigger2
    {
        /// <summary>
        /// The target column is looked up by name on each call from the owning row's table; the
        /// cast throws if that column's value type is not T.
        /// </summary>
        public static BcfTrigger<T> CreateRedirectTrigger<T>(string thisColumnName)
        {
            return new BcfTrigger<T>(
                (cell, value, updateCurrent) =>
                {
                    cell.OwningRow.SetValue(((BcfColumn<T>)cell.OwningRow.Table.Columns[thisColumnName]), value);
                    updateCurrent(false);
                }
            );
        }

        /// <summary>
        /// Works like CreateRedirectTrigger, but the target column holds T?, so the value is stored
        /// as a non-null T?.
        /// </summary>
        public static BcfTrigger<T> CreateRedirectToNullableTrigger<T>(string thisColumnName) where T : struct
        {
            return new BcfTrigger<T>(
                (cell, value, updateCurrent) =>
                {
                    cell.OwningRow.SetValue(((BcfColumn<T?>)cell.OwningRow.Table.Columns[thisColumnName]), (T?)value);
                    updateCurrent(false);
                }
            );
        }

        /// <summary>
        /// The column pair is found by name as computedColumnName and computedColumnName + "Man",
        /// for example "Size" and "SizeMan".
        /// </summary>
        public static BcfTrigger<bool> CreateSetRedirectedTrigger<TRedirectedValue>(string computedColumnName)
        {
            return new BcfTrigger<bool>(
                (cell, value, updateCurrent) =>
                {
                    var computedColumn = (BcfColumn<TRedirectedValue>)cell.Table.Columns[computedColumnName];
                    var manColumn = (BcfColumn<TRedirectedValue>)cell.Table.Columns[computedColumnName + "Man"];
                    // True clears the Man column to default, which is null for reference and
                    // nullable types; false seeds it with the value currently computed, so it
                    // starts from that result rather than from empty.
                    if( value )
                    {
                        cell.OwningRow.SetValue(manColumn, default(TRedirectedValue));
                    }
                    else
                    {
                        cell.OwningRow.SetValue(manColumn, cell.OwningRow.GetValue(computedColumn));
                    }
                    updateCurrent(false);
                }
            );
        }

        /// <summary>
        /// Treats the new value as a zero-based index among the row's siblings under relationName
        /// and reassigns their sequence values so that this row lands at that index.
        /// </summary>
        public static BcfTrigger<int> CreatePositionTrigger(string relationName, string intSequenceColumnName)
        {
            return new BcfTrigger<int>(
                (cell, value, updateCurrent) =>
                {
                    var currentPosition = cell.Value;
                    // An unchanged value returns without touching any row.
                    if( value == currentPosition ) return;

                    var intSequenceColumn = (BcfColumn<int>)cell.OwningRow.Table.Columns[intSequenceColumnName];
                    // The siblings are all child rows of this row's parent under the relation,
                    // taken as their sequence cells and sorted in ascending order.
                    var rows = cell.OwningRow.GetParentRow(relationName)
                        .GetChildRows(relationName).Immutable
                        .Select(r => r.GetCell(intSequenceColumn))
                        .OrderBy(c => c.Value)
                        .ToList();

                    // The sorted values are handed back out in the new order, so the set of values
                    // never changes, only which row gets which.
                    var destinedPositions = rows.Select(c => c.Value).ToArray();
                    var newPos = value;
                    // Out-of-range targets clamp to the ends: -5 means first, and 99 among three
                    // rows means index 2.
                    if( newPos < 0 ) newPos = 0;
                    if( newPos > rows.Count - 1 ) newPos = rows.Count - 1;

                    // Example: rows A, B, C hold 10, 20, 30, and C is set to 0. The order becomes
                    // C, A, B and receives 10, 20, 30, so C = 10, A = 20, B = 30.
                    var row = cell.OwningRow.GetCell(intSequenceColumn);
                    rows.Remove(row);
                    rows.Insert(newPos, row);
                    for( int i = 0; i < rows.Count; i++ )
                    {
                        rows[i].Value = destinedPositions[i];
                    }
                }
            );
        }

        /// <summary>
        /// Parses the typed access path against the parameter's table and rebuilds the parameter's
        /// relation-step child rows from the result.
        /// </summary>
        public static BcfTrigger<string> CreateAccessPathStringTrigger()
        {
            return new BcfTrigger<string>(
                (cell, value, updateCurrent) =>
                {
                    var pr = (ParameterRow)cell.OwningRow;
                    var tableRow = pr.TableRow;
                    var parserResult = AccessPathParser.Parse(value, tableRow);

                    // Existing steps are deleted whatever the parse outcome; ToList makes a
                    // separate list to iterate while rows are deleted.
                    pr.RelationStepRowArray.ToList().ForEach(r => r.Delete());
                    // A path that resolves to a column clears the manual text, stores the column
                    // id and adds one step row per relation step, copying the relation id, ToMany,
                    // DistinctRow and the step position into IntSequence.
                    if( parserResult != null && parserResult.Column != null )
                    {
                        pr.AccessPathMan = null;
                        pr.SourceColumnId = parserResult.GetColumnId();
                        var sourceTable = (ParameterRelationStepTable)pr.Table.ToChildRelations["ParameterRelationStepsInParameter"].ChildTable;
                        foreach( var step in parserResult.RelationSteps )
                        {
                            var prs = sourceTable.CreateNewRow(true);
                            prs.ParameterId = pr.ParameterId;
                            prs.RelationId = step.Relation.RelationId;
                            prs.ToMany = step.ToMany;
                            prs.DistinctRow = step.DistinctRow;
                            prs.IntSequence = step.Position;
                            prs.AddToTable();
                        }
                    }
                    else
                    {
                        // A path that does not resolve, including a null parse result, is kept as
                        // raw text in AccessPathMan, and the source column is cleared.
                        pr.AccessPathMan = value;
                        pr.SourceColumnId = null;
                    }

                    updateCurrent(false);
                }
            );
        }

        /// <summary>
        /// Follows the same steps as CreateAccessPathStringTrigger, applied to a rule parameter row
        /// and its validator relation-step table.
        /// </summary>
        public static BcfTrigger<string> CreateRuleAccessPathStringTrigger()
        {
            return new BcfTrigger<string>(
                (cell, value, updateCurrent) =>
                {
                    var pr = (RuleParameterRow)cell.OwningRow;
                    var tableRow = pr.TableRow;
                    var parserResult = AccessPathParser.Parse(value, tableRow);

                    pr.RelationStepRowArray.ToList().ForEach(r => r.Delete());
                    if( parserResult != null && parserResult.Column != null )
                    {
                        pr.AccessPathMan = null;
                        pr.SourceColumnId = parserResult.GetColumnId();
                        var sourceTable = (ValidatorParameterRelationStepTable)pr.Table.ToChildRelations["ValidatorParameterRelationStepsInParameter"].ChildTable;
                        foreach( var step in parserResult.RelationSteps )
                        {
                            var prs = sourceTable.CreateNewRow(true);
                            prs.ParameterId = pr.ParameterId;
                            prs.RelationId = step.Relation.RelationId;
                            prs.ToMany = step.ToMany;
                            prs.DistinctRow = step.DistinctRow;
                            prs.IntSequence = step.Position;
                            prs.AddToTable();
                        }
                    }
                    else
                    {
                        pr.AccessPathMan = value;
                        pr.SourceColumnId = null;
                    }

                    updateCurrent(false);
                }
            );
        }

        public static BcfTrigger<string> CreateChildColumnNameTrigger()
        {
            return new BcfTrigger<string>(
                (cell, value, updateCurrent) =>
                {
                    // The current transaction's Compute(false) runs before the relation, child
                    // table and column rows are read below.
                    cell.OwningRow.Table.DataSet.CurrentTransaction.Compute(false);
                    var relationColumnRow = (RelationColumnRow)cell.OwningRow;
                    // A missing relation, a missing child table or a name with no exact,
                    // case-sensitive match leaves ChildColumnId unchanged; if names are
                    // duplicated, the first matching column wins.
                    var childColumnRow = relationColumnRow.RelationRow?.ChildTableRow?.ColumnRows
                        .FirstOrDefault(c => c.Name == value);
                    if( childColumnRow != null )
                    {
                        relationColumnRow.ChildColumnId = childColumnRow.ColumnId;
                    }
                    updateCurrent(false);
                }
            );
        }

        public static BcfTrigger<string> CreateParentColumnNameTrigger()
        {
            return new BcfTrigger<string>(
                (cell, value, updateCurrent) =>
                {
                    // Mirrors the child-column trigger on the parent side, with the same rules for
                    // missing rows and unmatched names.
                    cell.OwningRow.Table.DataSet.CurrentTransaction.Compute(false);
                    var relationColumnRow = (RelationColumnRow)cell.OwningRow;
                    var parentColumnRow = relationColumnRow.RelationRow?.ParentTableRow?.ColumnRows
                        .FirstOrDefault(c => c.Name == value);
                    if( parentColumnRow != null )
                    {
                        relationColumnRow.ParentColumnId = parentColumnRow.ColumnId;
                    }
                    updateCurrent(false);
                }
            );
        }

        public static BcfTrigger<string> CreateParentTableNameTrigger()
        {
            return new BcfTrigger<string>(
                (cell, value, updateCurrent) =>
                {
                    var relationRow = (RelationRow)cell.OwningRow;
                    // Null or empty text, or a name that matches no row of the "Table" table, sets
                    // ParentTableId to null; otherwise the first row with exactly that name
                    // supplies the id.
                    Guid? tableId = null;
                    if( !string.IsNullOrEmpty(value) )
                    {
                        var tableRow = (TableRow)relationRow.Table.DataSet.Tables["Table"]
                            .Rows.FirstOrDefault(r => ((TableRow)r).Name == value);
                        if( tableRow != null ) tableId = tableRow.TableId;
                    }

                    relationRow.ParentTableId = tableId;
                    foreach( RelationColumnRow relationColumnRow in relationRow.RelationColumnRows )
                    {
                        // Each relation column that already has a parent column id gets its name
                        // set to null and then back to its earlier text, so the name is assigned
                        // again as a change after the table id update; columns without an id are
                        // left alone.
                        if( relationColumnRow.ParentColumnId != null )
                        {
                            var temp = relationColumnRow.ParentColumnName;
                            relationColumnRow.ParentColumnName = null;
                            relationColumnRow.ParentColumnName = temp;
                        }
                    }

                    updateCurrent(false);
                }
            );
        }

        /// <summary>
        /// Works like CreateParentTableNameTrigger, but on the child table id and child column
        /// names.
        /// </summary>
        public static BcfTrigger<string> CreateChildTableNameTrigger()
        {
            return new BcfTrigger<string>(
                (cell, value, updateCurrent) =>
                {
                    var relationRow = (RelationRow)cell.OwningRow;
                    Guid? tableId = null;
                    if( !string.IsNullOrEmpty(value) )
                    {
                        var tableRow = (TableRow)relationRow.Table.DataSet.Tables["Table"]
                            .Rows.FirstOrDefault(r => ((TableRow)r).Name == value);
                        if( tableRow != null ) tableId = tableRow.TableId;
                    }

                    relationRow.ChildTableId = tableId;
                    foreach( RelationColumnRow relationColumnRow in relationRow.RelationColumnRows )
                    {
                        if( relationColumnRow.ChildColumnId != null )
                        {
                            var temp = relationColumnRow.ChildColumnName;
                            relationColumnRow.ChildColumnName = null;
                            relationColumnRow.ChildColumnName = temp;
                        }
                    }

                    updateCurrent(false);
                }
            );
        }
    }
}
