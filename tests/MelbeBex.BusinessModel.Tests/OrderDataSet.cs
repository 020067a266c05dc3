/*
 * Describes a two-table order model for the data-set tests and gives typed access to it.
 * OrderDataSetSetup declares the Order and Line tables, the OrderLines relation between them, the
 * calculated Total (sum of the line amounts) and Due (Total plus shipping) columns, and a rule
 * that faults when Total exceeds a limit. OrderDataSet builds a data set from that setup, or from
 * a modified copy passed in, and resolves the tables and the relation by name. Its AddOrder and
 * AddLine helpers create rows that a caller wraps in a transaction.
 */
using System.Collections.Generic;
using System.Linq;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Design;

namespace MelbeBex.BusinessModel.Tests
{
    /// <summary>
    /// A small data set written as generated setups are: orders with lines, the order total
    /// calculated from its lines, the amount due calculated from the total, and a rule on the total.
    /// </summary>
    public class OrderDataSetSetup : BcfDataSetSetup
    {
        /// <summary>
        /// The limit used by the TotalLimit rule, with the fault text "Total exceeds 100".
        /// </summary>
        public const int MaxTotal = 100;
        /// <summary>
        /// Added to Total to give Due; for example, a Total of 120 gives a Due of 125.
        /// </summary>
        public const int Shipping = 5;

        public OrderDataSetSetup()
        {
            Name = "Orders";
            Tables = new List<BcfTableSetup>
            {
                new BcfTableSetup<object>
                {
                    // Tests reach columns by index (Order Columns[0] is OrderId, Columns[1] is
                    // Customer; Line Columns[1] is OrderId), so reordering columns or tables
                    // breaks them.
                    Name = "Order",
                    PrimaryKeyColumns = new[] { "OrderId" },
                    Columns = new List<BcfColumnSetup>
                    {
                        new BcfNotNullableValueTypeColumnSetup<int, object> { Name = "OrderId", Sequence = new BcfIntSequence(1) },
                        new BcfReferenceTypeColumnSetup<string, object> { Name = "Customer", AllowNull = true },
                        new BcfNotNullableValueTypeColumnSetup<int, object>
                        {
                            Name = "Total",
                            Function = new BcfFunctionSetup<int>
                            {
                                Func = (parameters, row) => ((IBcfParameter<int>)parameters[0]).GetValueArrayUnchecked(row).Sum(),
                                Parameters = new List<BcfParameterSetup>
                                {
                                    new BcfLinkedParameterSetup<int>
                                    {
                                        // Collects Amount from every child line through the
                                        // OrderLines relation; the Sum of no lines is 0.
                                        Name = "amounts",
                                        ParameterAccessPath = new BcfParameterAccessPath("Amount", new BcfRelationStep(false, "OrderLines", false))
                                    }
                                }
                            }
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, object>
                        {
                            Name = "Due",
                            Function = new BcfFunctionSetup<int>
                            {
                                Func = (parameters, row) => ((IBcfParameter<int>)parameters[0]).GetValueUnchecked(row) + Shipping,
                                Parameters = new List<BcfParameterSetup>
                                {
                                    new BcfLinkedParameterSetup<int> { Name = "total", ParameterAccessPath = new BcfParameterAccessPath("Total") }
                                }
                            }
                        },
                    },
                    Rules = new List<BcfRuleSetup>
                    {
                        new BcfRuleSetup<object>
                        {
                            // Returns a fault only when Total is above MaxTotal and null
                            // otherwise; TagCells ties the fault to the Total cell, where
                            // GetFaults("Total") finds it.
                            Key = "TotalLimit",
                            Func = (parameters, row) => ((IBcfParameter<int>)parameters[0]).GetValueUnchecked(row) > MaxTotal ? new BcfFaultMessage("Total exceeds {0}", MaxTotal) : null,
                            Parameters = new List<BcfParameterSetup>
                            {
                                new BcfLinkedParameterSetup<int> { Name = "total", ParameterAccessPath = new BcfParameterAccessPath("Total"), TagCells = true }
                            }
                        }
                    }
                },
                new BcfTableSetup<object>
                {
                    Name = "Line",
                    PrimaryKeyColumns = new[] { "LineId" },
                    Columns = new List<BcfColumnSetup>
                    {
                        new BcfNotNullableValueTypeColumnSetup<int, object> { Name = "LineId", Sequence = new BcfIntSequence(1) },
                        new BcfNullableValueTypeColumnSetup<int, object> { Name = "OrderId", AllowNull = true },
                        new BcfNotNullableValueTypeColumnSetup<int, object> { Name = "Amount" },
                    }
                }
            };
            // Cascade for both update and delete is the default; tests swap these rules through a
            // modified setup.
            Relations = new List<BcfRelationSetup>
            {
                new BcfRelationSetup<object>
                {
                    // This name is used both for the lookup in OrderDataSet and in the relation
                    // steps of parameter paths.
                    Name = "OrderLines",
                    ParentTable = "Order",
                    ChildTable = "Line",
                    ParentKeyColumns = new[] { "OrderId" },
                    ChildKeyColumns = new[] { "OrderId" },
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.Cascade
                }
            };
        }
    }

    public class OrderDataSet : BcfDataSet
    {
        /// <summary>
        /// A null setup gives the default model; tests pass a setup they have modified before
        /// construction.
        /// </summary>
        public OrderDataSet(BcfDataSetSetup setup = null) : base(setup ?? new OrderDataSetSetup(), new BcfTableFactory())
        {
            // Cached once by name; the lookups expect these names to exist in whatever setup was
            // passed.
            Order = Tables["Order"];
            Line = Tables["Line"];
            OrderLines = Relations["OrderLines"];
        }

        public BcfTable Order { get; }
        public BcfTable Line { get; }
        public BcfRelation OrderLines { get; }

        /// <summary>
        /// OrderId is not set here; it comes from the column's sequence, which gives 1 to the first
        /// order and 2 to the second.
        /// </summary>
        public BcfRow AddOrder(string customer)
        {
            var row = Order.CreateNewRow();
            row.SetValueObject("Customer", customer);
            row.AddToTable();
            return row;
        }

        /// <summary>
        /// The line is added without a key and then attached to its order; the relation is what
        /// gives the line its OrderId, equal to the order's.
        /// </summary>
        public BcfRow AddLine(BcfRow order, int amount)
        {
            var line = Line.CreateNewRow();
            line.SetValueObject("Amount", amount);
            line.AddToTable();
            line.SetParentRow(OrderLines, order);
            return line;
        }
    }
}
