/*
 * Fields copied by the rule step rows' UpdateRow and UpdatePoco; it has no IntSequence, so the row
 * keeps its own.
 */
using System;

namespace BcfEditor.Core.Pocos {
    internal interface IRuleTupleParameterRelationStepPoco {

        Guid RuleTupleParameterRelationStepId { get; set; }

        Guid RuleTupleParameterId { get; set; }

        Guid RelationId { get; set; }

        bool ToMany { get; set; }

        bool DistinctRow { get; set; }

       
    }
}
