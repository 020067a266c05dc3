/*
 * Sets up a data set's calculation in a fixed order: column functions first, then static plan
 * buckets and plan templates, then table rules. InitFunctions creates a function for each setup
 * column that declares one, reading columns from both the main setup and the add-on table of the
 * same name. It then has each table build its computed-column array. InitCalculationPlanTemplate
 * orders function columns into numbered buckets by their registered dependencies, then has every
 * table build its plan template. InitRules initialises each table rule from the setup rule at the
 * same position and wraps any failure with the table and rule name.
 */
namespace MelbeBex.BusinessModel.Internals
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MelbeBex.BusinessModel.Design;
    using JetBrains.Annotations;

    #endregion

    internal static class DataSetCalculatorInitializer
    {
        /// <summary>
        /// Order matters here. Plan bucketing groups columns by HasFunction and reads each column's
        /// Function, so functions are created first. Rules are initialised last with the same link
        /// register.
        /// </summary>
        internal static void InitCalculators([NotNull] BcfDataSet dataSet, [NotNull] BcfDataSetSetup setup, [NotNull] BcfDataSetSetup dataSetAddOn, [NotNull] LinkRegister linkRegister)
        {
            InitFunctions(dataSet, setup, dataSetAddOn, linkRegister);
            InitCalculationPlanTemplate(dataSet, linkRegister);
            InitRules(dataSet, setup, linkRegister);
        }

        /// <summary>
        /// Main setup columns come first, then add-on columns. Both kinds are looked up on the data
        /// set table by name, so each name must exist there.
        /// </summary>
        private static void InitFunctions([NotNull] BcfDataSet dataSet, [NotNull] BcfDataSetSetup setup, [NotNull] BcfDataSetSetup dataSetAddOn, [NotNull] LinkRegister linkRegister)
        {
            foreach (var tableSetup in setup.Tables)
            {
                var table = dataSet.Tables[tableSetup.Name];
                // An add-on with null Tables, or with no table of this name, adds no columns.
                var tableAddOn = dataSetAddOn.Tables?.FirstOrDefault(t => t.Name == table.Name);
                var setupColumns = new List<BcfColumnSetup>();
                if (tableSetup.HasColumns)
                {
                    setupColumns.AddRange(tableSetup.Columns);
                }

                if (tableAddOn != null && tableAddOn.HasColumns)
                {
                    setupColumns.AddRange(tableAddOn.Columns);
                }

                foreach (var columnSetup in setupColumns)
                {
                    if (columnSetup.HasFunction)
                    {
                        var column = table.Columns[columnSetup.Name];
                        columnSetup.CreateFunction(column, linkRegister);
                    }
                }
                // Runs once per table after its columns are processed, even when no column has a
                // function.
                table.InitComputedColumnsArray();
            }
        }

        /// <summary>
        /// Assigns StaticPlanBucketIndex in repeated passes. Columns without a function start as
        /// solved, and each pass solves every column whose registered dependency columns are all
        /// solved. Example: A has no function, B depends on A, and C depends on B. Pass 1 gives B
        /// bucket 1, and C waits because B was still unsolved when scanned. Pass 2 gives C bucket
        /// 2. Pass 3 solves nothing and ends the loop.
        /// </summary>
        private static void InitCalculationPlanTemplate(BcfDataSet dataSet, [NotNull] LinkRegister linkRegister)
        {
            var columnGroups = dataSet.Tables.SelectMany(t => t.Columns)
                .ToLookup(c => c.HasFunction);

            // ReSharper disable once PossibleNullReferenceException
            var staticColumnGroup = columnGroups.FirstOrDefault(g => g.Key);
            // When no column has a function, bucketing is skipped, but plan templates below are
            // still initialised.
            if (staticColumnGroup != null)
            {
                // ReSharper disable once PossibleNullReferenceException
                var dynamicColumnGroup = columnGroups.FirstOrDefault(g => g.Key == false);
                // The sets compare columns by reference, not by Equals.
                var solved = dynamicColumnGroup != null
                    ? new HashSet<BcfColumn>(dynamicColumnGroup, ReferenceComparer<BcfColumn>.Default)
                    : new HashSet<BcfColumn>();

                var unsolved = new HashSet<BcfColumn>(staticColumnGroup, ReferenceComparer<BcfColumn>.Default);

                var currentPlanBucket = 1;
                int solvedCount;

                do
                {
                    // Holds the unsolved count before this pass. The loop stops once a pass
                    // removes nothing, so columns in a dependency cycle, or depending on a column
                    // that is never solved, get no bucket from this loop.
                    solvedCount = unsolved.Count;

                    // Ready columns are gathered before any is marked solved, so a column never
                    // shares a bucket with a column it depends on.
                    var heap = new LinkedList<BcfColumn>();

                    // search for solvable columns
                    foreach (var column in unsolved)
                    {
                        LinkedList<ColumnStep> dependencyList;
                        // A column with no entry in linkRegister.Columns has no dependencies and
                        // is ready in the first pass.
                        if (linkRegister.Columns.TryGetValue(column, out dependencyList))
                        {
                            if (dependencyList.Select(cs => cs.Parameter.Function.Column).All(solved.Contains))
                            {
                                heap.AddLast(column);
                            }
                        }
                        else
                        {
                            // this column has no dependencies
                            heap.AddLast(column);
                        }
                    }

                    // solve all solvable columns at once
                    foreach (var column in heap)
                    {
                        solved.Add(column);
                        unsolved.Remove(column);
                        column.Function.StaticPlanBucketIndex = currentPlanBucket;
                    }

                    // Also advances after the final pass that solves nothing; that value is not
                    // used.
                    currentPlanBucket++;
                }
                while (solvedCount != unsolved.Count);
            }

            // Runs for every table whether or not bucketing ran. The data set flag is true if any
            // table reports non-static plan index columns.
            var hasNonStaticPlanIndexColumns = false;
            foreach (var table in dataSet.Tables)
            {
                table.InitPlanTemplate();
                if (table.HasNonStaticPlanIndexColumns)
                {
                    hasNonStaticPlanIndexColumns = true;
                }
            }
            dataSet.HasNonStaticPlanIndexColumns = hasNonStaticPlanIndexColumns;
        }

        /// <summary>
        /// Pairs table.Rules[i] with tableSetup.Rules[i] by position, so the table must already
        /// hold at least as many rules as its setup lists.
        /// </summary>
        private static void InitRules([NotNull] BcfDataSet dataSet, [NotNull] BcfDataSetSetup setup, [NotNull] LinkRegister linkRegister)
        {
            foreach (var tableSetup in setup.Tables)
            {
                if (tableSetup.HasRules)
                {
                    var table = dataSet.Tables[tableSetup.Name];
                    for (var i = 0; i < tableSetup.Rules.Count; i++)
                    {
                        var rule = table.Rules[i];
                        var setup1 = tableSetup.Rules[i];
                        try
                        {
                            rule.InitializeInternal(setup1, table, linkRegister);
                        }
                        catch (Exception ex)
                        {
                            // Any failure is rethrown as an ArgumentException that names the rule,
                            // with parameter name setup and the original exception as inner
                            // exception.
                            throw new ArgumentException(GetRuleName(table, setup1, i), nameof(setup), ex);
                        }
                    }
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private static string GetRuleName(BcfTable table, BcfRuleSetup ruleSetup, int i)
        {
            // Uses the rule key, or the index when the key is null. For table Orders with no key
            // at i = 2 this gives "Error initializing rule on: [Orders].[2]".
            return $"Error initializing rule on: [{table.Name}].[{ruleSetup.Key ?? i.ToString()}]";
        }
    }
}
