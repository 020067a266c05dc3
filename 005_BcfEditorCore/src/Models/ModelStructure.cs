/*
 * Builds dependency registries for a project's columns, rules and parameters from a
 * ProjectDataSet. Direct parameter-to-source links between columns are collected first, then
 * closed transitively into Dependencies; the other registries are inverses or rule-based views
 * derived from those links. Columns that cannot reach themselves are marked white. A depth-first
 * walk from every parameter then finds paths that loop back to the starting column and sorts each
 * path into red or yellow by whether its relation steps are circular.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Models
{
  public class ModelStructure
  {
    /// <summary>
    /// Current path of the depth-first walk in ProcessParameter; every push there is paired with a
    /// pop, so the list is empty again between top-level calls.
    /// </summary>
    private readonly List<ParameterRow> _parameterStack;
    /// <summary>
    /// Each Lazy registry is built on the first read of its property, from dataSet as it is at that
    /// moment, but it uses the Dependencies snapshot taken in the constructor.
    /// </summary>
    private readonly Lazy<Dictionary<RuleRow, ColumnRow[]>> _validatorDependencies;
    private readonly Lazy<Dictionary<ColumnRow, ColumnRow[]>> _triggers;
    private readonly Dictionary<ColumnRow, ColumnRow[]> _dependencies;
    private readonly Lazy<Dictionary<ColumnRow, ColumnRow[]>> _dependents;
    private readonly Lazy<Dictionary<ColumnRow, RuleRow[]>> _triggersValidators;
    private readonly Lazy<Dictionary<ColumnRow, RuleRow[]>> _dependentValidators;

    /// <summary>
    /// Trigger registry: Gives all columns that depend directly on a column.
    /// </summary>
    public Dictionary<ColumnRow, ColumnRow[]> Triggers => _triggers.Value;

    /// <summary>
    /// Dependency registry: Gives all columns a column depends on.
    /// </summary>
    public Dictionary<ColumnRow, ColumnRow[]> Dependencies => _dependencies;

    /// <summary>
    /// Dependency registry: Gives all columns a column is a dependency for.
    /// </summary>
    public Dictionary<ColumnRow, ColumnRow[]> Dependents => _dependents.Value;

    /// <summary>
    /// Rules that take each column directly as a parameter source; a column used by no rule has no
    /// key.
    /// </summary>
    public Dictionary<ColumnRow, RuleRow[]> TriggersValidators => _triggersValidators.Value;
    /// <summary>
    /// Rules reached from each column: those using the column itself or any of its transitive
    /// dependents as a source; a column that reaches no rule is left out.
    /// </summary>
    public Dictionary<ColumnRow, RuleRow[]> DependentValidators => _dependentValidators.Value;
    /// <summary>
    /// For every rule, the source columns of its parameters plus their transitive dependencies,
    /// distinct and ordered; a rule without source columns maps to an empty array.
    /// </summary>
    public Dictionary<RuleRow, ColumnRow[]> ValidatorDependencies => _validatorDependencies.Value;

    /// <summary>
    /// Columns whose transitive dependencies do not include the column itself, so they lie on no
    /// loop.
    /// </summary>
    public HashSet<ColumnRow> WhiteColumns { get; private set; }
    /// <summary>
    /// Keyed by the parameter a loop was found from; each array is a parameter path that ends back
    /// at that parameter's column and whose relation steps IsCircularAccess reports as circular.
    /// </summary>
    public Dictionary<ParameterRow, List<ParameterRow[]>> RedParameters { get; private set; }
    /// <summary>
    /// Same shape as RedParameters, for loops whose relation steps are not reported as circular.
    /// </summary>
    public Dictionary<ParameterRow, List<ParameterRow[]>> YellowParameters { get; private set; }

    public ModelStructure(ProjectDataSet dataSet)
    {
      _triggers = new Lazy<Dictionary<ColumnRow, ColumnRow[]>>(() => CreateTriggersDictionary(dataSet.ColumnTable));
      _triggersValidators = new Lazy<Dictionary<ColumnRow, RuleRow[]>>(() => CreateTriggersValidatorDictionary(dataSet.ColumnTable));

      // Built eagerly, unlike the other registries, because WhiteColumns reads it right away and
      // ProcessParameter relies on WhiteColumns.
      _dependencies = new Dictionary<ColumnRow, ColumnRow[]>(GetMergedColumnParameterColumnDictionary(dataSet.ColumnTable));

      _validatorDependencies = new Lazy<Dictionary<RuleRow, ColumnRow[]>>(() => CreateValidatorDependenciesDictionary(dataSet.RuleTable, Dependencies));
      _dependents = new Lazy<Dictionary<ColumnRow, ColumnRow[]>>(() => CreateDependentsDictionary(dataSet.ColumnTable, Dependencies));

      _dependentValidators = new Lazy<Dictionary<ColumnRow, RuleRow[]>>(() => CreateDependentValidatorDictionary(Dependents));

      // Example: if A has a parameter sourced from B and B has one sourced from A, A's closure
      // contains A, so A is not white.
      WhiteColumns = new HashSet<ColumnRow>(Dependencies.Where(e => !e.Value.Contains(e.Key)).Select(e => e.Key));

      RedParameters = new Dictionary<ParameterRow, List<ParameterRow[]>>();
      YellowParameters = new Dictionary<ParameterRow, List<ParameterRow[]>>();

      // The walk starts from every parameter, so a loop of n parameters is recorded once under
      // each of its n starting parameters.
      _parameterStack = new List<ParameterRow>();
      foreach (var parameterRow in dataSet.ParameterTable)
      {
        ProcessParameter(parameterRow);
      }
    }

    /// <summary>
    /// Joins each column with its dependents, collects the rules of all their rule-parameter
    /// sources and removes duplicates, then rebuilds the dictionary without columns whose array
    /// came out empty.
    /// </summary>
    private static Dictionary<ColumnRow, RuleRow[]> CreateDependentValidatorDictionary(Dictionary<ColumnRow, ColumnRow[]> dependents)
    {
      return dependents
        .ToDictionary(entry => entry.Key, entry => entry.Value
          .Concat(Enumerable.Repeat(entry.Key, 1)).SelectMany(v => v.RuleParameterSourceRows.Select(p => p.RuleRow))
          .Distinct()
          .ToArray())
        .Where(entry => entry.Value.Length != 0)
        .ToDictionary(entry => entry.Key, entry => entry.Value);
    }

    private void ProcessParameter(ParameterRow parameterRow)
    {
      var parameterColumn = parameterRow.SourceColumnRow;
      // Parameters with no source column, a source that lies on no loop, or a self-reference that
      // IsLegalSelfReference accepts never extend a path.
      if (parameterColumn == null || WhiteColumns.Contains(parameterColumn) || parameterRow.IsLegalSelfReference())
        return;

      // The bottom of the stack is the starting parameter, and reaching its ColumnRow again closes
      // a loop; an empty stack gives null, which never matches. Example: A has pA sourced from B
      // and B has pB sourced from A; starting at pA, pB's source A equals pA's ColumnRow, so the
      // path is [pA, pB].
      if (_parameterStack.Select(p => p.ColumnRow).FirstOrDefault() == parameterColumn)
      {
        var path = _parameterStack.Concat(new[] { parameterRow }).ToArray();
        // Only parameters whose parser result has at least one relation step contribute; their
        // steps are joined in path order.
        if (AccessPathParserResult.IsCircularAccess(path.Where(p => p.AccessPathParserResult?.RelationSteps?.Count > 0).SelectMany(p => p.AccessPathParserResult.RelationSteps).ToList()))
          MergeRedParameter(_parameterStack.First(), path);
        else
          MergeYellowParameter(_parameterStack.First(), path);

        return;
      }

      // Stops endless recursion around a loop that does not pass through the starting column.
      if (_parameterStack.Contains(parameterRow))
        return;

      // Pushes the current parameter before descending into each parameter of its source column
      // and pops it afterwards, so the stack always matches the path from the start.
      foreach (var p in parameterColumn.ParameterRows)
      {
        _parameterStack.Add(parameterRow);
        ProcessParameter(p);
        _parameterStack.RemoveAt(_parameterStack.Count - 1);
      }
    }

    /// <summary>
    /// Creates the list on first use of a key and appends, so one starting parameter can collect
    /// several paths.
    /// </summary>
    private void MergeRedParameter(ParameterRow parameterRow, ParameterRow[] path)
    {
      if (!RedParameters.ContainsKey(parameterRow))
        RedParameters.Add(parameterRow, new List<ParameterRow[]>());

      RedParameters[parameterRow].Add(path);
    }

    private void MergeYellowParameter(ParameterRow parameterRow, ParameterRow[] path)
    {
      if (!YellowParameters.ContainsKey(parameterRow))
        YellowParameters.Add(parameterRow, new List<ParameterRow[]>());

      YellowParameters[parameterRow].Add(path);
    }

    /// <summary>
    /// Inverts Dependencies: every column of the table gets the columns whose closure contains it,
    /// found by scanning the whole registry once per column.
    /// </summary>
    private static Dictionary<ColumnRow, ColumnRow[]> CreateDependentsDictionary(ColumnTable columnTable, Dictionary<ColumnRow, ColumnRow[]> dependencies)
    {
      var dep3 = new Dictionary<ColumnRow, ColumnRow[]>();
      foreach (var columnRow in columnTable)
      {
        void Op()
        {
          // Sort key: table sequence times 10000 plus column sequence, e.g. table 2, column 15
          // gives 20015; this orders by table and then by column while column sequences stay below
          // 10000.
          dep3.Add(columnRow, dependencies
            .Where(e => e.Value.Contains(columnRow))
            .Select(e => e.Key)
            .OrderBy(c => c.TableRow.IntSequence * 10000 + c.IntSequence)
            .ToArray());
        }

        Op();
      }

      return dep3; 
    }

    private static Dictionary<RuleRow, ColumnRow[]> CreateValidatorDependenciesDictionary(RuleTable validatorTable, Dictionary<ColumnRow, ColumnRow[]> dependencies)
    {
      var validatorDependencies = new Dictionary<RuleRow, ColumnRow[]>();
      foreach (var validatorRow in validatorTable)
      {
        var temp = new List<ColumnRow>();
        // Parameters without a source column add nothing; each source adds itself and its full
        // closure.
        foreach (var p in validatorRow.RuleParameterRows.Where(p => p.SourceColumnRow != null))
        {
          temp.AddRange(dependencies[p.SourceColumnRow]);
          temp.Add(p.SourceColumnRow);
        }

        validatorDependencies.Add(validatorRow, temp
          .Distinct()
          .OrderBy(c => c.TableRow.IntSequence * 10000 + c.IntSequence)
          .ToArray());
      }

      return validatorDependencies;
    }

    /// <summary>
    /// A direct, not transitive, inverse: only columns with a function count their parameter
    /// sources, and a self-reference counts only when it goes through relation steps.
    /// </summary>
    private static Dictionary<ColumnRow, ColumnRow[]> CreateTriggersDictionary(ColumnTable columnTable)
    {
      var dep2 = new Dictionary<ColumnRow, ColumnRow[]>();
      foreach (var columnRow in columnTable)
      {
        var temp = new List<ColumnRow>();
        if (columnRow.HasFunction)
          temp.AddRange(columnRow.ParameterRows.Where(p => p.SourceColumnRow != null &&
                                                           (p.SourceColumnRow != columnRow || p.RelationStepRows.Any()))
                                               .Select(p => p.SourceColumnRow));

        dep2.Add(columnRow, temp.ToArray());
      }

      // Keys are only columns used as a source by some function column; each maps to its distinct
      // users, ordered by the same sequence key.
      return dep2.SelectMany(e => e.Value).Distinct().ToDictionary(c => c, c => dep2.Where(e => e.Value.Contains(c)).Select(e => e.Key).Distinct().OrderBy(cc => cc.TableRow.IntSequence * 10000 + cc.IntSequence).ToArray());
    }

    /// <summary>
    /// Only columns that serve as the source of some rule parameter get an entry.
    /// </summary>
    private static Dictionary<ColumnRow, RuleRow[]> CreateTriggersValidatorDictionary(ColumnTable columnTable)
    {
      var dependencies = new Dictionary<ColumnRow, RuleRow[]>();
      foreach (var columnRow in columnTable)
      {
        if (!columnRow.RuleParameterSourceRows.Any()) continue;
        var temp = new List<RuleRow>();
        temp.AddRange(columnRow.RuleParameterSourceRows.Select(vp => vp.RuleRow).Distinct().OrderBy(v => v.TableRow.IntSequence * 10000 + v.IntSequence));
        dependencies.Add(columnRow, temp.ToArray());
      }

      return dependencies;
    }

    /// <summary>
    /// Transitive closure by fixpoint iteration: each pass adds the direct dependencies of every
    /// member of the set and repeats until a pass adds nothing. Example: if A uses B, B uses C and
    /// C uses A, A ends with {A, B, C}, so it contains itself.
    /// </summary>
    private static Dictionary<ColumnRow, ColumnRow[]> GetMergedColumnParameterColumnDictionary(ColumnTable columnTable)
    {
      var columnParameterColumn = CreateColumnParameterColumnDictionary(columnTable);

      var dependencyRegister = new Dictionary<ColumnRow, ColumnRow[]>();
      foreach (var columnRow in columnParameterColumn)
      {
        var resultSet = new HashSet<ColumnRow>(columnRow.Value);
        var changed = false;
        do
        {
          changed = false;
          foreach (var b in resultSet.ToArray())
          {
            foreach (var rowX in columnParameterColumn[b])
            {
              if (resultSet.Add(rowX))
              {
                changed = true;
              }
            }
          }
        } while (changed);

        dependencyRegister.Add(columnRow.Key, resultSet.Distinct().OrderBy(c => c.TableRow.IntSequence).ThenBy(c => c.IntSequence).ToArray());
      }

      return dependencyRegister;
    }

    /// <summary>
    /// Direct dependencies of each column: the source columns of its parameters, skipping
    /// parameters without a source and self-references without relation steps; every column gets an
    /// entry, possibly empty, and duplicates are kept.
    /// </summary>
    private static Dictionary<ColumnRow, ColumnRow[]> CreateColumnParameterColumnDictionary(ColumnTable columnTable)
    {
      var dependencyRegister = new Dictionary<ColumnRow, ColumnRow[]>();
      foreach (var columnRow in columnTable)
      {
        var temp = new List<ColumnRow>();
        if (columnRow.ParameterRows.Any())
          temp.AddRange(columnRow.ParameterRows
            .Where(p => p.SourceColumnRow != null && (p.SourceColumnRow != columnRow || p.RelationStepRows.Any()))
            .Select(p => p.SourceColumnRow));

        dependencyRegister.Add(columnRow, temp.ToArray());
      }

      return dependencyRegister;
    }
  }
}
