/*
 * Declares the schema and validation rules for the new-project data set: a single "BcfProject"
 * table with string columns Name and Namespace. Four rules are attached, two per column: a
 * mandatory check followed by an identifier-syntax check. Each rule is a delegate that reads its
 * one linked parameter for the row, taken through an access path naming the column, and passes the
 * value to a static checker. The checker returns a fault message or null.
 */
using System;
using System.Collections.Generic;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Design;

namespace BcfEditor.Views
{
    public class NewProjectDataSetSetup : BcfDataSetSetup
    {
        public NewProjectDataSetSetup() 
        {
            InitSetup(this);
        }

        private static void InitSetup(NewProjectDataSetSetup dss)
        {
            dss.Name = @"NewProject";
            dss.Tables = new List<BcfTableSetup>
            {
                new BcfTableSetup<NewProjectTableOptions>
                {
                    Name = "BcfProject",
                    Columns = new List<BcfColumnSetup>
                    {
                        new BcfReferenceTypeColumnSetup<string, NewProjectColumnOptions>
                        {
                            // The formatter trims surrounding whitespace and leaves null as null.
                            Name = "Name",
                            DefaultValue = string.Empty,
                            Formatter = (c, v) => v?.Trim(),
                        },
                        new BcfReferenceTypeColumnSetup<string, NewProjectColumnOptions>
                        {
                            Name = "Namespace",
                            DefaultValue = string.Empty,
                            Formatter = (c, v) => v?.Trim(),
                        },
                    },
                    Rules = new List<BcfRuleSetup>
                    {
                        new BcfRuleSetup<NewProjectRuleOptions>
                        {
                            // Rule delegates are static readonly fields declared further down,
                            // which static initialization sets before this instance constructor
                            // runs.
                            Func = BcfProjectTable0Rule,
                            Parameters = new List<BcfParameterSetup>
                            {
                                new BcfLinkedParameterSetup<string>
                                {
                                    // Parameter names are labels only here, because each delegate
                                    // reads its value by position, parameters[0].
                                    Name = "text",
                                    ParameterAccessPath = new BcfParameterAccessPath(
                                        "Name"
                                    ),
                                    TagCells = true
                                }
                            }
                        },                     
                        new BcfRuleSetup<NewProjectRuleOptions>
                        {
                            Func = BcfProjectTable1Rule,
                            Parameters = new List<BcfParameterSetup>
                            {
                                new BcfLinkedParameterSetup<string>
                                {
                                    // Named "value" rather than "text", which makes no difference
                                    // to the positional lookup in BcfProjectTable1Rule.
                                    Name = "value",
                                    ParameterAccessPath = new BcfParameterAccessPath(
                                        "Name"
                                    ),
                                    TagCells = true
                                }
                            }
                        },
                        new BcfRuleSetup<NewProjectRuleOptions>
                        {
                            Func = BcfProjectTable2Rule,
                            Parameters = new List<BcfParameterSetup>
                            {
                                new BcfLinkedParameterSetup<string>
                                {
                                    Name = "text",
                                    ParameterAccessPath = new BcfParameterAccessPath(
                                        "Namespace"
                                    ),
                                    TagCells = true
                                }
                            }
                        },
                        new BcfRuleSetup<NewProjectRuleOptions>
                        {
                            Func = BcfProjectTable3Rule,
                            Parameters = new List<BcfParameterSetup>
                            {
                                new BcfLinkedParameterSetup<string>
                                {
                                    Name = "text",
                                    ParameterAccessPath = new BcfParameterAccessPath(
                                        "Namespace"
                                    ),
                                    TagCells = true
                                }
                            }
                        }
                    }
                },
            };
        }

        /// <summary>
        /// Null or empty text yields the mandatory fault, and anything else passes. Syntax is left
        /// to the companion identifier rule.
        /// </summary>
        private static BcfFaultMessage BcfProjectTable0RuleBcf(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                return null;
            }
            
            return BcfEditor.Core.ProjectFaultMessage.Mandatory();
        }

        /// <summary>
        /// The cast assumes parameter 0 is the string parameter declared in the setup.
        /// GetValueUnchecked reads its value for the given row.
        /// </summary>
        private static readonly BcfFunc<BcfFaultMessage> BcfProjectTable0Rule = (parameters, row) =>
            BcfProjectTable0RuleBcf(
                ((IBcfParameter<string>) parameters[0]).GetValueUnchecked(row)
            );

        private static BcfFaultMessage BcfProjectTable1RuleBcf(string value)
        {
            // Returns whatever fault message or null the VUtil identifier check produces for the
            // value.
            return BcfEditor.Core.VUtil.CheckIsValidCodeIdentifier(
                value, true, true
            );
        }

        private static readonly BcfFunc<BcfFaultMessage> BcfProjectTable1Rule = (parameters, row) =>
            BcfProjectTable1RuleBcf(
                ((IBcfParameter<string>) parameters[0]).GetValueUnchecked(row)
            );

        private static BcfFaultMessage BcfProjectTable2RuleBcf(string text)
        {
            // Same mandatory check as for Name, applied to Namespace.
            if (!string.IsNullOrEmpty(text))
            {
                return null;
            }
            
            return BcfEditor.Core.ProjectFaultMessage.Mandatory();
        }

        private static readonly BcfFunc<BcfFaultMessage> BcfProjectTable2Rule = (parameters, row) =>
            BcfProjectTable2RuleBcf(
                ((IBcfParameter<string>) parameters[0]).GetValueUnchecked(row)
            );

        private static BcfFaultMessage BcfProjectTable3RuleBcf(string text)
        {
            // Namespace is validated as a namespace identifier, unlike the code-identifier check
            // used for Name.
            return BcfEditor.Core.VUtil.CheckIsValidNamespaceIdentifier(
                text, true, true
            );
        }

        /// <summary>
        /// Bound to the Namespace parameter, so a fault from the namespace check belongs to that
        /// column.
        /// </summary>
        private static readonly BcfFunc<BcfFaultMessage> BcfProjectTable3Rule = (parameters, row) =>
            BcfProjectTable3RuleBcf(
                ((IBcfParameter<string>) parameters[0]).GetValueUnchecked(row)
            );

    }
}
