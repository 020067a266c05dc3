/*
 * Pairs a column id with an options property id and its value as C# code.
 */
using System;

namespace BcfEditor.Core.Pocos
{
    public interface IColumnOptionPoco
    {
        Guid ColumnId { get; set; }

        Guid ColumnOptionsPropertyId { get; set; }

        string ValueCode { get; set; }
    }
}
