/*
 * Get/set shape holding a rule tuple parameter's id, rule id, name and AccessPathStringMan.
 */
using System;

namespace BcfEditor.Core.Pocos {
    internal interface IRuleTupleParameterPoco {

        Guid RuleTupleParameterId { get; set; }

        Guid RuleId { get; set; }

        string Name { get; set; }

        string AccessPathStringMan { get; set; } 
    }
}
