/*
 * Pairs a table id with a table options property id and its value code.
 */
using System;

namespace BcfEditor.Core.Pocos
{
    public interface ITableOptionPoco
    {
        Guid TableId { get; set; }

        Guid TableOptionsPropertyId { get; set; }

        string ValueCode { get; set; }
    }
}
