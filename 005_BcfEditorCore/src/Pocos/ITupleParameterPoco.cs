/*
 * Get/set shape holding a tuple parameter's id, column id, name and AccessPathStringMan.
 */
using System;

namespace BcfEditor.Core.Pocos {
    internal interface ITupleParameterPoco {

        Guid TupleParameterId { get; set; }

        Guid ColumnId { get; set; }

        string Name { get; set; }

        string AccessPathStringMan { get; set; }
    }
}
