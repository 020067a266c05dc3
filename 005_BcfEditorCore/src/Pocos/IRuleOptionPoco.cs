/*
 * Pairs a rule id with a rule options property id and its value code.
 */
using System;

namespace BcfEditor.Core.Pocos
{
    public interface IRuleOptionPoco
    {
        Guid RuleId { get; set; }

        Guid RuleOptionsPropertyId { get; set; }

        string ValueCode { get; set; }
    }
}
