/*
 * Pairs a relation id with a relation options property id and its value code.
 */
using System;

namespace BcfEditor.Core.Pocos
{
    public interface IRelationOptionPoco
    {
        Guid RelationId { get; set; }

        Guid RelationOptionsPropertyId { get; set; }

        string ValueCode { get; set; }
    }
}
