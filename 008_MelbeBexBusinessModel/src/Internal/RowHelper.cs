/*
 * Works out what a row delete does to related rows. GetChildRowsForDeleteCascade gathers the row
 * and every descendant reached through Cascade delete rules. GetChildRowsCells then checks each
 * row in that set for remaining child rows, throws for NoAction and sorts the rest into set-null
 * and set-default lists. UpdateChildRowsCells rejects a child cell claimed by both lists and
 * unlinks the child rows that are not being deleted.
 */
using MelbeBex.BusinessModel.Design;
using System.Collections.Generic;
using System.Linq;

namespace MelbeBex.BusinessModel.Internal
{
    internal static class RowHelper
    {

        /// <summary>
        /// 削除行と、DeleteRule が Cascade の結合によって連鎖削除される子孫行を集めて返します。
        /// </summary>
        /// <param name="deletingRow">削除行。</param>
        internal static HashSet<BcfRow> GetChildRowsForDeleteCascade(BcfRow deletingRow)
        {

            // result doubles as the visited set, so a row reached twice, or a cycle of Cascade
            // relations, is expanded only once.
            var result = new HashSet<BcfRow>();

            var rowsToCheck = new List<BcfRow>() { deletingRow };

            while (rowsToCheck.Count != 0)
            {

                // rowsToCheck acts as a stack: the last row is read and its children are appended
                // after it. The row is then removed by its saved index, which still points at it
                // because appends only add past the end.
                var lastIndex = rowsToCheck.Count - 1;
                var currentRow = rowsToCheck[lastIndex];

                if (result.Add(currentRow))
                {

                    var deleteCascadedChildRows = currentRow.Table.ParentRelations
                                                                  .Where(r => r.DeleteRule == BcfRelationRule.Cascade)
                                                                  .SelectMany(r => currentRow.ParentRelationCellsInternal[r].ChildRows);
                    rowsToCheck.AddRange(deleteCascadedChildRows);

                }

                rowsToCheck.RemoveAt(lastIndex);

            }

            return result;

        }


        /// <summary>
        /// 削除する行を親に持つ子行のうち、振る舞いが SetNull、SetDefault であるものを、
        /// 結合解除の対象として返します。NoAction の結合に子行がある場合は例外となります。
        /// </summary>
        /// <param name="deletingRow">削除行。</param>
        /// <param name="rowsToDelete">削除される行のセット。</param>
        internal static ChildRowsCellSet GetChildRowsCells(BcfRow deletingRow, HashSet<BcfRow> rowsToDelete)
        {

            var result = new ChildRowsCellSet();

            foreach (var row in rowsToDelete)
            {
                foreach (var relation in row.Table.ParentRelations)
                {

                    var cell = row.ParentRelationCellsInternal[relation];
                    // True when some child row is not in the Deleting state; a relation whose
                    // children are all being deleted needs no rule.
                    var isDeletingChildRowsExists = cell.ChildRows.Any(r => r.RowState != BcfRowState.Deleting);

                    if (isDeletingChildRowsExists)
                    {
                        switch (relation.DeleteRule)
                        {
                            case BcfRelationRule.NoAction:
                                // The exception names the row the delete started from, which is
                                // not necessarily the row with the blocking children.
                                throw ExceptionBuilder.DeleteRowNoAction(deletingRow, row.ParentRelationCellsInternal[relation].Relation);
                            case BcfRelationRule.SetNull:
                                result.SetNull.Add(cell);
                                break;
                            case BcfRelationRule.SetDefault:

                                // A SetDefault relation with no parent key columns is handled as
                                // SetNull. Cascade matches no case and adds nothing here.
                                if (relation.ParentKeyColumns.Count == 0)
                                {
                                    result.SetNull.Add(cell);
                                    break;
                                }

                                result.SetDefault.Add(cell);
                                break;
                        }
                    }
                }
            }

            return result;

        }


        /// <summary>
        /// 与えたセットに対し子行との結合を解除します。
        /// </summary>
        /// <param name="cellSet"></param>
        internal static void UpdateChildRowsCells(ChildRowsCellSet cellSet)
        {

            var setNullRows = cellSet.SetNull.SelectMany(c => c.ChildRows);
            var setDefaultRows = cellSet.SetDefault.SelectMany(c => c.ChildRows);

            // SetNull と SetDefault が共通の子を持つ場合を検出。
            var containsSetNullAndSetDefaultRelatedRows = setNullRows.Intersect(setDefaultRows).Any();

            if (containsSetNullAndSetDefaultRelatedRows)
            {

                // This check at the level of cells runs only when some child row appears under
                // both rules, so different key columns of the same row can still pass.
                var setNullCells = cellSet.SetNull.SelectMany(rrc => rrc.ChildRows.SelectMany(r => rrc.Relation.ChildKeyColumns.Select(c => r.Cells[c]))).Distinct().ToArray();
                var setDefaultCells = cellSet.SetDefault.SelectMany(rrc => rrc.ChildRows.SelectMany(r => rrc.Relation.ChildKeyColumns.Select(c => r.Cells[c]))).Distinct().ToArray();

                // SetNull と SetDefault の両方に同じセルが含まれる場合は、
                // データセットの整合性が取れない設定として例外。
                if (setNullCells.Length != 0 && setDefaultCells.Length != 0)
                {
                    // Adding each default cell to a set of the null cells fails on the first
                    // shared cell, and that cell is reported.
                    var hashCells = new HashSet<BcfCell>(setNullCells);
                    foreach (var d in setDefaultCells)
                        if (!hashCells.Add(d))
                            throw ExceptionBuilder.InconsistentDeleteRulesOnCell(d);
                }
            }

            // Each child row is unlinked by passing null for its related row in that relation, for
            // set-null and set-default alike. The child rows are copied into an array first, so
            // the loop does not enumerate ChildRows while links are being cut.
            foreach (var cell in cellSet.SetNull.Concat(cellSet.SetDefault))
                foreach (var row in cell.ChildRows.Where(r => r.RowState != BcfRowState.Deleting).ToArray())
                    row.ChildRelationCellsInternal[cell.Relation].SetRelatedRowInternal2(null, true);
        }



    }
}
