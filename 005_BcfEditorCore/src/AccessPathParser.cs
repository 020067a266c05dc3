/*
 * Splits a dotted access path into steps and walks them from a root table across named relations
 * to an optional final column. A step starting with '+' follows a child relation, one starting
 * with '-' follows a parent relation, and any other step is looked up as a column of the current
 * table, after which no further step is accepted. A trailing '%' or '*' overrides whether a step's
 * target row counts as distinct. The walk records whether any to-many step was taken and whether
 * the path stays naturally distinct. Lookup failures come back as a result with Error set rather
 * than as exceptions.
 */
using BcfEditor.Core.Models;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;
using System;
using System.Collections.Generic;
using System.Linq;


// ReSharper disable LoopCanBeConvertedToQuery


namespace BcfEditor.Core
{
	public static class AccessPathParser
	{
		/// <summary>
		/// Whitespace-only or null text gives an empty list. A doubled period, as in "a..b", gives
		/// an empty middle token, which the overload below rejects.
		/// </summary>
		public static List<string> Parse(string text)
		{
			var result = new List<string>();

			// empty or white space accessPath indicates root relation
			if (!string.IsNullOrWhiteSpace(text))
			{
				// tokenize access path by the period
				// for each token, trim white space
				result.AddRange(
					text.Split('.')
						.Select(s => s.Trim())
					);
			}

			return result;
		}

		/// <summary>
		/// An empty path returns null, meaning the root itself, so callers must tell null apart
		/// from a result with Error set. For example, "+Orders.-Customer*.Name" follows child
		/// relation Orders (ToMany true), then parent Customer marked '*' (NaturalDistinct false),
		/// then reads column Name.
		/// </summary>
		public static AccessPathParserResult Parse(string accessPathString, TableRow rootTableRow)
		{
			var pathSteps = Parse(accessPathString);
			if (pathSteps.Count == 0)
			{
				return null; // root path steps
			}

			DataSetRow dataSet = rootTableRow.DataSetRow;
			TableRow currentTable = rootTableRow;
			ColumnRow column = null;

			var toMany = false;
			var naturalDistinct = true;
			var relationSteps = new List<AccessPathRelationStep>();

			for (int i = 0; i < pathSteps.Count; i++)
			{
				string step = pathSteps[i];

				// A column ends the path, so any step after it fails on the next iteration.
				if (column != null)
				{
					return new AccessPathParserResult { Error = "unexpected content after column name" };
				}

				if (step.Length == 0)
				{
					return new AccessPathParserResult { Error = "relation or column name expected" };
				}

				// Strips the direction sign and the distinctness marker so only the bare name is
				// matched; the column branch uses the raw step instead.
				string relationName = step.TrimStart('+', '-').TrimEnd('*', '%');

				// a step that leads to a distinct row makes the path naturally distinct again
				bool distinctRow = IsDistinctRow(step);
				// Only relation steps can restore natural distinctness; a column step never
				// changes it.
				if (distinctRow && (step[0] == '+' || step[0] == '-'))
				{
					naturalDistinct = true;
				}

				RelationRow relation;
				switch (step.Substring(0, 1))
				{
					case "+":
						currentTable = GetChildTable(dataSet, relationName, currentTable, out relation);
						if (currentTable == null)
						{
							return new AccessPathParserResult { Error = $"child relation '{relationName}' not found" };
						}
						toMany = true;
						relationSteps.Add(new AccessPathRelationStep { Position = i, Relation = relation, ToMany = true, DistinctRow = distinctRow });
						break;
					case "-":
						currentTable = GetParentTable(dataSet, relationName, currentTable, out relation);
						if (currentTable == null)
						{
							return new AccessPathParserResult { Error = $"parent relation '{relationName}' not found" };
						}
						relationSteps.Add(new AccessPathRelationStep { Position = i, Relation = relation, ToMany = false, DistinctRow = distinctRow });

						// A parent step taken after a to-many step, whose row is not distinct,
						// means the path can repeat rows.
						if (toMany && !distinctRow)
						{
							naturalDistinct = false;
						}
						break;
					default:
						column = GetColumn(currentTable, step);
						if (column == null)
						{
							return new AccessPathParserResult { Error = $"column name '{step}' not found" };
						}
						break;
				}
			}
			return new AccessPathParserResult { Column = column, Table = currentTable, ToMany = toMany, RelationSteps = relationSteps, RootTable = rootTableRow, NaturalDistinct = naturalDistinct };
		}

		/// <summary>
		/// The caller has already rejected empty steps, so indexing the first and last character is
		/// safe.
		/// </summary>
		private static bool IsDistinctRow(string step)
		{
			var lastChar = step[step.Length - 1];

			// if the step ends with '%', the terminal row is considered to be distinct
			if (lastChar == '%')
			{
				return true;
			}

			// if the step ends with '*', the terminal row is not considered to be distinct
			if (lastChar == '*')
			{
				return false;
			}

			// otherwise only steps that do not lead to child rows are considered to be distinct
			return step[0] != '+';
		}

		private static ColumnRow GetColumn(TableRow currentTable, string columnName)
		{
			if (currentTable == null)
			{
				return null;
			}

			// Tries the table's column index first, then scans each column row and compares its
			// Name cell using the default comparison mode.
			return currentTable.GetColumnFromIndex(columnName) ?? currentTable.ColumnRows.FirstOrDefault(colRow => colRow.GetCell("Name").ValueObjectEquals(columnName, default(BcfValueComparisonMode), false));
		}

		private static TableRow GetChildTable(DataSetRow dataSet, string relationName, TableRow currentTableRow, out RelationRow relation)
		{
			if (currentTableRow == null)
			{
				throw new ArgumentNullException(nameof(currentTableRow));
			}

			// Names are compared with ordinal, case-sensitive equality, and the first matching
			// relation wins.
			relation = currentTableRow.ChildRelationRows.FirstOrDefault(r => r.Name == relationName);

			return relation == null
            ? null
            : relation.ChildTableRow;
		}

		private static TableRow GetParentTable(DataSetRow dataSet, string relationName, TableRow currentTableRow, out RelationRow relation)
		{
			if (currentTableRow == null)
			{
				throw new ArgumentNullException(nameof(currentTableRow));
			}

			relation = currentTableRow.ParentRelationRows.FirstOrDefault(r => r.Name == relationName);

			return relation == null 
            ? null 
            : relation.ParentTableRow;
		}
	}
}
