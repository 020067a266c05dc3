/*
 * Validates a data-set setup and derives extra computed columns for multi-step parameter paths.
 * Optimize first requires that tables and relations are non-null, named, unique and consistent,
 * and throws ArgumentException otherwise. When optimizing is allowed, it passes each linked
 * parameter whose access path has two or more relation steps to Flatten. Flatten adds a
 * non-persisted column, named after the path, to a per-table add-on setup; the column yields one
 * row or an ArrayBox of rows, and Flatten may recurse into shorter paths. The result holds only
 * these add-on tables.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using MelbeBex.BusinessModel.Design;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Internals
{
	internal static class SetupOptimizer
	{
		public static BcfDataSetSetup Optimize([NotNull] BcfDataSetSetup setup)
		{
			// The capacity comes from the table count, or 0 when Tables is null.
			var setupTableNames = new Dictionary<string, BcfTableSetup>(setup.Tables?.Count ?? 0);
			if (setup.Tables!=null)
				foreach (var table in setup.Tables)
				{
					if (table == null)
						throw new ArgumentException("setup contains an empty table", nameof(setup));
					if (string.IsNullOrEmpty(table.Name))
						throw new ArgumentException("setup contains a table without name", nameof(setup));
					if (setupTableNames.ContainsKey(table.Name))
						throw new ArgumentException("table-names have to be unique", nameof(setup));
					setupTableNames.Add(table.Name, table);
				}
			var setupRelationdNames = new Dictionary<string, BcfRelationSetup>(setup.Relations?.Count ?? 0);
			if (setup.Relations!=null)
				foreach (var relation in setup.Relations)
				{
					if (relation == null)
						throw new ArgumentException("setup contains an empty relation", nameof(setup));
					if (string.IsNullOrEmpty(relation.Name))
						throw new ArgumentException("setup contains a relation without name", nameof(setup));
					if (setupRelationdNames.ContainsKey(relation.Name))
						throw new ArgumentException("relation-names have to be unique", nameof(setup));
					setupRelationdNames.Add(relation.Name, relation);

					if (string.IsNullOrEmpty(relation.ParentTable))
						throw new ArgumentException($"Relation '{relation.Name}': Parent-table not specified", nameof(setup));
					if (string.IsNullOrEmpty(relation.ChildTable))
						throw new ArgumentException($"Relation '{relation.Name}': Child-table not specified", nameof(setup));
					// Both tables of every relation must be among the tables validated above,
					// which lets Flatten index setupTables by a relation's table name without
					// checking for the key.
					if (!setupTableNames.ContainsKey(relation.ParentTable))
						throw new ArgumentException($"Relation '{relation.Name}': Parent-table '{relation.ParentTable}' not found", nameof(setup));
					if (!setupTableNames.ContainsKey(relation.ChildTable))
						throw new ArgumentException($"Relation '{relation.Name}': Child-table '{relation.ChildTable}' not found", nameof(setup));

					// A null key-column list counts as length 0, so null matches an empty list.
					if ((relation.ParentKeyColumns?.Count??0) != (relation.ChildKeyColumns?.Count??0))
						throw new ArgumentException($"Relation [{relation.Name}]: Different length in parent and child key-columns.");
				}


			var addedTables = new BcfDataSetSetup();
			// Validation runs even when optimizing is off; in that case, or with no tables, an
			// empty setup without add-on tables is returned.
			if (!setup.AllowOptimize || setupTableNames.Count == 0) return addedTables;

			// Keyed by table name, so all flattened columns of one table end up in a single add-on
			// table setup.
			var addOnTables = new Dictionary<string, BcfTableSetup>(setupTableNames.Count);

			foreach (var tableSetup in setup.Tables)
			{
				if (!tableSetup.HasColumns) continue;
				foreach (var columnSetup in tableSetup.Columns)
				{
					if (columnSetup.Parameters == null || columnSetup.Parameters.Count == 0) continue;
					foreach (var param in columnSetup.Parameters.OfType<IBcfLinkedParameterSetup>())
					{
						var rpaCount = param.ParameterAccessPath?.RelationStepCount;
						// A missing path or a path of zero or one step needs no flattening; for
						// example, a two-step path is flattened and a one-step path is skipped.
						if (rpaCount == null || rpaCount <= 1) continue;
						Flatten(setupTableNames, tableSetup, param.ParameterAccessPath.RelationSteps.ToImmutableList(), addOnTables, setupRelationdNames);
					}
				}
			}

			addedTables.Tables = addOnTables.Values
				.ToList();
			return addedTables;
		}

		private static void Flatten(
			Dictionary<string, BcfTableSetup> setupTables,
			BcfTableSetup tableSetup,
			ImmutableList<BcfRelationStep> path,
			Dictionary<string, BcfTableSetup> addOnTables,
			Dictionary<string, BcfRelationSetup> relations)
		{
			// The column name is the steps joined with '.', so parameters with the same path on
			// one table share a single column through the ColumnExists checks.
			var relationPathString = string.Join(".", path);
			var firstStep = path[0];
			// A step that does not go to the parent leads to children and can give many rows;
			// hasReverseHead covers the first step and hasReverseTail covers the rest.
			var hasReverseHead = !firstStep.ToParent;
			var hasReverseTail = path.RemoveAt(0).Any(s => !s.ToParent);
			if (!addOnTables.TryGetValue(tableSetup.Name, out var added))
			{
				added = new BcfTableSetup<object> { Name = tableSetup.Name, Columns = new List<BcfColumnSetup>() };
				addOnTables.Add(added.Name, added);
			}
			// Longer paths are also flattened from the next table on, one step shorter, but only
			// when some step leads to children and no step has DistinctRows. Example: s1.s2.s3
			// with s2 toward children gives 's1.s2.s3' on this table and, through recursion,
			// 's2.s3' on the table that s1 reaches.
			if (path.Count > 2)
			{
				var relationName = firstStep.RelationName;
				// A step that names an unknown relation is reported against the setup argument.
				if (!relations.TryGetValue(relationName, out var relationSetup))
					throw new ArgumentException($"Relation '{relationName}' not found.", "setup");

				var nextTable = hasReverseHead ? relationSetup.ChildTable : relationSetup.ParentTable;
				var tmpNxTable = setupTables[nextTable];

				if (hasReverseHead | hasReverseTail)
				{
					if (path.All(p => !p.DistinctRows))
					{
						Flatten(setupTables, tmpNxTable, path.RemoveAt(0), addOnTables, relations);
					}
				}
			}
			// Whenever any step leads to children, the column holds an ArrayBox of rows from
			// RowArrayDelegate.
			if (hasReverseHead)
			{
				if (hasReverseTail)
				{
					if (!ColumnExists(added, relationPathString))
					{
						var colSetup = new BcfReferenceTypeColumnSetup<ArrayBox<BcfRow>, object>
						{
							Name = relationPathString,
							AllowNull = true,
							IncludeInUndo = false,
							IsOptimizerColumn = true,
							ShouldPersist = false,
							Function = new BcfFunctionSetup<ArrayBox<BcfRow>>()
							{
								AsyncOption = BcfAsyncOption.Synchron,
								Func = RowArrayDelegate,
								Parameters = new List<BcfParameterSetup>(1)
								{
									new BcfLinkedParameterSetup<ArrayBox<BcfRow>>
									{
										// The new column's only parameter carries the same full
										// path as the parameter being flattened.
										ParameterAccessPath = new BcfParameterAccessPath(null, path.ToArray())
									}
								}
							}
						};
						added.Columns.Add(colSetup);
					}
				}
				else
				{
					if (!ColumnExists(added, relationPathString))
					{
						var colSetup = new BcfReferenceTypeColumnSetup<ArrayBox<BcfRow>, object>
						{
							Name = relationPathString,
							AllowNull = true,
							IncludeInUndo = false,
							IsOptimizerColumn = true,
							ShouldPersist = false,
							Function = new BcfFunctionSetup<ArrayBox<BcfRow>>()
							{
								AsyncOption = BcfAsyncOption.Synchron,
								Func = RowArrayDelegate,
								Parameters = new List<BcfParameterSetup>(1)
								{
									new BcfLinkedParameterSetup<ArrayBox<BcfRow>>
									{
										ParameterAccessPath = new BcfParameterAccessPath(null, path.ToArray())
									}
								}
							}
						};
						added.Columns.Add(colSetup);
					}
				}
			}
			else
			{
				if (hasReverseTail)
				{
					if (!ColumnExists(added, relationPathString))
					{
						var colSetup = new BcfReferenceTypeColumnSetup<ArrayBox<BcfRow>, object>
						{
							Name = relationPathString,
							AllowNull = true,
							IncludeInUndo = false,
							IsOptimizerColumn = true,
							ShouldPersist = false,
							Function = new BcfFunctionSetup<ArrayBox<BcfRow>>()
							{
								AsyncOption = BcfAsyncOption.Synchron,
								Func = RowArrayDelegate,
								Parameters = new List<BcfParameterSetup>(1)
								{
									new BcfLinkedParameterSetup<ArrayBox<BcfRow>>
									{
										ParameterAccessPath = new BcfParameterAccessPath(null, path.ToArray())
									}
								}
							}
						};
						added.Columns.Add(colSetup);
					}
				}
				else
				{
					if (!ColumnExists(added, relationPathString))
					{
						// Only an all-to-parent path reaches this branch, so the column holds a
						// single row from SingleRowDelegate.
						var colSetup = new BcfReferenceTypeColumnSetup<BcfRow, object>
						{
							Name = relationPathString,
							AllowNull = true,
							IncludeInUndo = false,
							IsOptimizerColumn = true,
							ShouldPersist = false,
							Function = new BcfFunctionSetup<BcfRow>()
							{
								AsyncOption = BcfAsyncOption.Synchron,
								Func = SingleRowDelegate,
								Parameters = new List<BcfParameterSetup>(1)
								{
									new BcfLinkedParameterSetup<BcfRow>
									{
										ParameterAccessPath = new BcfParameterAccessPath(null, path.ToArray())
									}
								}
							}
						};
						added.Columns.Add(colSetup);
					}
				}
			}
		}

		/// <summary>
		/// Linear search by exact name over the add-on table's columns.
		/// </summary>
		private static bool ColumnExists(BcfTableSetup tableSetup, string relationPathString)
		{
			for (int i = 0; i < tableSetup.Columns.Count; i++)
			{
				if (tableSetup.Columns[i].Name == relationPathString) return true;
			}
			return false;
		}


		/// <summary>
		/// The delegates are held in static fields, so every created column refers to the same
		/// instances.
		/// </summary>
		private static readonly BcfFunc<ArrayBox<BcfRow>> RowArrayDelegate = RowArrayFunc;
		private static readonly BcfFunc<BcfRow> SingleRowDelegate = SingleRowFunc;

		/// <summary>
		/// parameters[0] is the single linked parameter that Flatten gives each column, read here
		/// as a RelationalLinkedParameter.
		/// </summary>
		private static ArrayBox<BcfRow> RowArrayFunc(BcfReadOnlyArrayList<BcfParameter> parameters, BcfRow row)
		{
			return ParameterHelper.GetRows2(row, (RelationalLinkedParameter)parameters[0]);
		}

		private static BcfRow SingleRowFunc(BcfReadOnlyArrayList<BcfParameter> parameters, BcfRow row)
		{
			return ParameterHelper.GetRow2(row, (RelationalLinkedParameter)parameters[0]);
		}
	}
}
