/*
 * Checks that an access path still leads to the expected source column and table with the expected
 * to-many flag. It first checks the stored AccessPathParserResult. It then parses the AccessPath
 * text again against that result's RootTable and runs the same checks on the fresh result, so both
 * readings must agree.
 */
using MelbeBex.BusinessModel;
using System;

namespace BcfEditor.Core.Validators
{
    using Types;

    internal sealed class AccessPathErrorValidator : BcfValidatorBase
    {
        [BcfMandatory(Tagging = BcfParameterTagging.DefaultValueCount)]
        public string AccessPathMan { get; set; }

        [BcfMandatory(Tagging = BcfParameterTagging.TableId)]
        public string AccessPath { get; set; }

        [BcfMandatory(Tagging = BcfParameterTagging.DefaultValueCount)]
        public AccessPathParserResult AccessPathParserResult { get; set; }

        [BcfMandatory(Tagging = BcfParameterTagging.DefaultValueCount)]
        public Guid? SourceColumnId { get; set; }

        [BcfMandatory(Tagging = BcfParameterTagging.DefaultValueCount)]
        public Guid? SourceTableId { get; set; }

        [BcfMandatory(Tagging = BcfParameterTagging.DefaultValueCount)]
        public bool ToMany { get; set; }

        [BcfProperty(Tagging = BcfParameterTagging.FormulaValue)]
        public object Tag1 { get; set; }

        [BcfProperty(Tagging = BcfParameterTagging.FormulaValue)]
        public object Tag2 { get; set; }

        public override BcfValidatorMessage Validate()
        {
            // Any value in AccessPathMan stops the check at once with the generic message.
            if (this.AccessPathMan != null)
            {
                return new ProjectValidatorMessage(false, true, false, "access path not recognized");
            }

            // With no stored parser result, nothing is checked and no message is returned.
            if (this.AccessPathParserResult != null)
            {
                if (!string.IsNullOrEmpty(this.AccessPathParserResult.Error))
                {
                    return new ProjectValidatorMessage(false, true, false, this.AccessPathParserResult.Error);
                }

                // The column must match exactly; the table is compared only when SourceTableId has
                // a value, and the to-many flag must match too.
                if (this.AccessPathParserResult.GetColumnId() != this.SourceColumnId)
                {
                    return new ProjectValidatorMessage(false, true, false, "access path not recognized");
                }

                if (this.SourceTableId.HasValue)
                {
                    if (this.AccessPathParserResult.GetTableId() != this.SourceTableId)
                    {
                        return new ProjectValidatorMessage(false, true, false, "access path not recognized");
                    }
                }

                if (this.AccessPathParserResult.ToMany != this.ToMany)
                {
                    return new ProjectValidatorMessage(false, true, false, "access path not recognized");
                }

                // Parsing again against the same root table catches text that no longer yields
                // what the stored result says; a null result skips these checks.
                var result = AccessPathParser.Parse(this.AccessPath, this.AccessPathParserResult.RootTable);

                if (result != null)
                {
                    if (!string.IsNullOrEmpty(result.Error))
                    {
                        return new ProjectValidatorMessage(false, true, false, result.Error);
                    }

                    if (result.GetColumnId() != this.SourceColumnId)
                    {
                        return new ProjectValidatorMessage(false, true, false, "access path not recognized");
                    }

                    if (this.SourceTableId.HasValue)
                    {
                        if (result.GetTableId() != this.SourceTableId)
                        {
                            return new ProjectValidatorMessage(false, true, false, "access path not recognized");
                        }
                    }

                    if (result.ToMany != this.ToMany)
                    {
                        return new ProjectValidatorMessage(false, true, false, "access path not recognized");
                    }
                }
            }

            return null;
        }
    }
}
