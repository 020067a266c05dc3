/*
 * Builds a project data-set setup and then adjusts its columns table by table. String columns
 * without a formatter get one that trims text and turns blank text into null. Columns with a
 * single-step "SchemaReference" link get a header naming the referenced column, the "Multi" group
 * and an index counted from 1. Other columns are moved 100 places back, and "Position" is placed
 * after the linked ones.
 */
using System.Linq;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Design;

namespace BcfEditor.Core.Models
{
    public partial class ProjectDataSetSetup : BcfDataSetSetup
    {
        public static ProjectDataSetSetup Create()
        {
            var rv = new ProjectDataSetSetup();
            foreach (var table in rv.Tables.Where(t => t.Columns != null))
            {
                // Counts linked columns in this table, starting again at 1 for each table.
                var pos = 1;
                ProjectColumnOptions positionColumnOptions = null;
                foreach (var column in table.Columns)
                {
                    if (column is BcfColumnSetup<string> sc && !sc.HasFormatter)
                    {
                        sc.Formatter = (c, v) =>
                            {
                                // For example, "  ab " becomes "ab", and "   " becomes null.
                                v = v?.Trim();
                                return string.IsNullOrEmpty(v) ? null : v;
                            };
                    }
                    var columnOptions = (ProjectColumnOptions)column.Options;
                    // ユーザー定義パラメータを取り出し
                    if (column.Parameters?.FirstOrDefault(p => p.Name == "SchemaReference") is IBcfLinkedParameterSetup link)
                    {
                        // Links through more than one relation get no new options, no count and no
                        // shift.
                        if (link.ParameterAccessPath.RelationStepCount == 1)
                        {
                            var parentRelationName = link.ParameterAccessPath.RelationSteps.First().RelationName;
                            // First throws if the relation or its parent table is missing.
                            var referencedTable = rv.Tables.First(t => t.Name == rv.Relations.First(r => r.Name == parentRelationName).ParentTable);
                            var referencedColumnName = link.ParameterAccessPath.SourceColumnName;
                            var referencedColumn = referencedTable.Columns.First(c => c.Name == referencedColumnName);

                            // True when the referenced column is itself a linked "SchemaReference"
                            // column.
                            var hasRef = referencedColumn.HasFunction && referencedColumn.Parameters?.Any(p => p.Name == "SchemaReference") == true;
                            var refOptions = (ProjectColumnOptions)referencedColumn.Options;
                            var tableOptions = (ProjectTableOptions)referencedTable.Options;

                            // ヘッダー文字列を、どのテーブルのどの列を参照しているかを含んで与える
                            var header = hasRef 
                                ? refOptions.ColumnOrFieldHeader 
                                : $"{tableOptions.DisplayName} {refOptions.ColumnOrFieldHeader}";
                            // For example, a link to header "Name" in a table shown as "Customer"
                            // gets "Customer Name" and index pos. A link to another reference
                            // reuses that column's header and index.
                            column.Options = new ProjectColumnOptions(header, header, hasRef ? refOptions.ColumnIndex : pos, null)
                                {
                                    // 参照系 (SchemaReference) のヘッダーは "Multi" グループにまとめる
                                    ColumnGroup = "Multi",
                                }
                            ;
                            // pos advances even when the referenced index was used.
                            ++pos;
                        }
                    }
                    else
                    {
                        // Columns with null options are skipped here.
                        if (column.Name != "Position" && columnOptions != null)
                        {
                            // ユーザー定義以外はとりあえず位置を後ろのほうへ
                            columnOptions.SetIndex(columnOptions.ColumnIndex + 100);
                        }

                        if (column.Name == "Position")
                        {
                            positionColumnOptions = columnOptions;
                        }
                    }
                }

                // With two linked columns pos ends at 3, so "Position" gets index 3.
                if (positionColumnOptions != null)
                {
                    // 位置を最後へ
                    positionColumnOptions.SetIndex(pos);
                }
            }

            return rv;
        }

        public ProjectDataSetSetup()
        {
            // Create reads Tables and Relations right after this constructor returns.
            InitSetup(this);
        }
    }
}
