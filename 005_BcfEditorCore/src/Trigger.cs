/*
 * Builds triggers that redirect an edited value to another cell, plus a placeholder runtime
 * trigger. On its first run, the placeholder replaces itself with the trigger that the column's
 * ProjectColumnOptions creates, and throws if none is created. InitializeRuntimeTriggers fires
 * every placeholder still on a defined column against a lazily created new row, so that
 * replacement happens before any edit.
 */
using System;
using System.Runtime.CompilerServices;
using MelbeBex.BusinessModel;
using BcfEditor.Core.Models;

namespace BcfEditor.Core;

public static class Trigger {

    /// <summary>
    /// Every caller for the same T gets one shared delegate, which the visitor compares by
    /// identity.
    /// </summary>
    public static BcfTrigger<T> RuntimeTrigger<T>() {
        return PrivateRuntimeTrigger<T>.Instance;
    }

    public static BcfTrigger<T> CreateRedirectToParameterTrigger<T>(BcfParameter parameter) {
        if(parameter is null) {
            throw new ArgumentNullException(nameof(parameter));
        }
        if(parameter.ParameterLinkKind is not (BcfParameterLinkKind.Column or BcfParameterLinkKind.ColumnFunction)) {
            throw new InvalidOperationException("ParameterLinkKind not supported");
        }
        // The value proposed for the function's column is written unchanged into the source cell,
        // so both columns must share a data type.
        if(parameter.SourceColumn.DataType!=parameter.Function.Column.DataType) {
            throw new InvalidOperationException("source and target columns must have equal data types");
        }

        // Rejects a non-nullable source fed from a nullable function column, since a null proposed
        // value could not be stored there.
        if(parameter.SourceColumn.ValueTypeIsNotNullableStruct == true && parameter.Function.Column.ValueTypeIsNullableStruct == true) {
            throw new InvalidOperationException("source value is nullable, trigger target cell is not-nullable");
        }

        return new BcfTrigger<T>((cell, proposedValue, update) => {
            // Only a verified, non-recursive BcfCell source receives the value; update still runs
            // when none is found.
            if(parameter.GetSource(cell.OwningRow, BcfGetParameterSourceOption.VerifiedOnly, BcfGetParameterResultOption.NonRecursive, false) is BcfCell sourceCell) {
                sourceCell.SetValue(proposedValue);
            }
            update(false);
        });
    }

    public static BcfTrigger<T> CreateRedirectToColumnTrigger<T>(BcfColumn targetColumn) {
        if(targetColumn is null) {
            throw new ArgumentNullException(nameof(targetColumn));
        }
        return new BcfTrigger<T>((cell, proposedValue, update) => {
            cell.OwningRow.Cells[targetColumn].SetValue(proposedValue);
            update(false);
        });
    }

    public static void InitializeRuntimeTriggers(BcfDataSet dataSet) {
        foreach(BcfTable table in dataSet.Tables) {
            // The Lazy creates at most one scratch row per table, and only if some column needs
            // it; every column of that table shares that row.
            InitializeRuntimeTriggerColumnVisitor visitor = new(new Lazy<BcfRow>(() => table.CreateNewRow(true)));
            foreach(BcfColumn column in table.Columns.Defined) {
                if(!column.HasTrigger) {
                    continue;
                }
                visitor.Visit(column);
            }
        }
    }

    private static class PrivateRuntimeTrigger<T> {
        public static readonly BcfTrigger<T> Instance = Auto;

        private static void Auto(BcfCell<T> cell, T proposedvalue, BcfUpdateCurrentCell update) {
            var column = cell.Column;
            Initialize(column);
            if(cell.OwningRow.RowState == BcfRowState.New) {
                //we trigger our "real" trigger only before a new row(with potential own triggers) is made uneditable...
                column.Trigger(cell, proposedvalue, update);
            }
        }

        /// <summary>
        /// Replacing the column's trigger sends later edits straight to the created trigger, so
        /// Auto is not reached again for that column.
        /// </summary>
        private static void Initialize(BcfColumn<T> column) {
            var backingColumn = column;
            var trigger = (column.GetOptions() as ProjectColumnOptions)?.CreateTrigger<T>(column);
            if(trigger == null) {
                throw CreateTriggerFailed(column);
            }
            backingColumn.Trigger = trigger;
        }

        private static InvalidOperationException CreateTriggerFailed(BcfColumn<T> column) {
            return new InvalidOperationException("RuntimeTrigger not created (Table '" + column.Table.Name + "'; Column '" + column.Name + "').");
        }
    }



    private sealed class InitializeRuntimeTriggerColumnVisitor(Lazy<BcfRow> lazyRow) : BcfDataSetVisitorBase {
        protected override void VisitColumn<T, TOptions>(BcfColumn<T, TOptions> column) {
            if(column.Trigger == (PrivateRuntimeTrigger<T>.Instance)) {
                // The default value and empty update callback only serve to run Auto, which
                // installs the real trigger.
                column.Trigger(lazyRow.Value.GetCell(column), default!, _ => { });
            }
        }
    }
}

internal static class TypeHelper<T> {
    internal static readonly object DefaultValueBoxed = default(T)!;
}
