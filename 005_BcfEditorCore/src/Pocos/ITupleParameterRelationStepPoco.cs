/*
 * Fields that tuple parameter step rows read in UpdateRow and fill in UpdatePoco; it has no
 * IntSequence.
 */
using System;

namespace BcfEditor.Core.Pocos {
    internal interface ITupleParameterRelationStepPoco {

        Guid TupleParameterRelationStepId { get; set; }

        Guid TupleParameterId { get; set; }

        Guid RelationId { get; set; }

        bool ToMany { get; set; }

        bool DistinctRow { get; set; }

       
    }
}
