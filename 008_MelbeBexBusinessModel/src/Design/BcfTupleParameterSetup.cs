/*
 * Describes a tuple parameter by a name and a path of relation steps, validated once at
 * construction, and later turns into a runtime BcfTupleParameter for a given calculator. The
 * generic subclass adds the CreateTuples callback and passes it, together with the name and step
 * count, to BcfTupleParameter<T>; visitors reach it through Accept.
 */
using System;
using System.Diagnostics;
using System.Linq;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Design
{
  public class BcfTupleParameterSetup<T>
    : BcfTupleParameterSetup
  {
    public BcfTupleParameterSetup([NotNull] string name, params BcfRelationStep[] relationSteps)
      : base(name, relationSteps)
    {
    }

    public BcfTupleFunc<T> CreateTuples { get; set; }

    internal override BcfTupleParameter CreateTupleParameter(BcfCalculator calculator)
    {
      return new BcfTupleParameter<T>(Name, RelationSteps.Count, calculator, CreateTuples);
    }

    internal override void Accept(BcfDataSetSetupVisitorBase visitor)
    {
      visitor.VisitTupleParameterSetup(this);
    }
  }

  [DebuggerDisplay("{" + nameof(Name) + "}")]
  public abstract class BcfTupleParameterSetup
  {
    internal abstract BcfTupleParameter CreateTupleParameter(BcfCalculator calculator);
    internal abstract void Accept(BcfDataSetSetupVisitorBase visitor);

    protected BcfTupleParameterSetup([NotNull] string name, params BcfRelationStep[] relationSteps)
    {
      Name = name ?? throw new ArgumentNullException(nameof(name));

      if (relationSteps == null)
        throw new ArgumentNullException(nameof(relationSteps));
      if (relationSteps.Length == 0)
        throw new ArgumentException("At least one RelationStep is required");
      // The array is cloned before wrapping, so later changes to the caller's array, which params
      // allows, do not alter the stored path. The field is assigned before the loop so that
      // ToString and RelationStepCount in the error message below already see the steps.
      _relationSteps = BcfReadOnlyArrayList<BcfRelationStep>.Wrap((BcfRelationStep[]) relationSteps.Clone());

      bool anyToChild = false;
      // A step whose RelationName is null counts as uninitialized and is rejected. The path must
      // also contain at least one step with ToParent false, so a path made only of to-parent
      // steps, even a single one, throws.
      for (int i = 0; i < relationSteps.Length; i++)
      {
        BcfRelationStep rs = relationSteps[i];
        if (rs.RelationName == null)
          throw new ArgumentException(string.Format("Uninitialized RelationStep at index {0}", i), nameof(relationSteps));
        if (!rs.ToParent)
          anyToChild = true;
      }

      if (!anyToChild)
        throw new ArgumentException(string.Format("BcfTupleParameterSetup requires ToChild access. AccessPath: '{0}' tupleRelationStepCount: {1}", ToString(), RelationStepCount));

    }

    [NotNull]
    public string Name { get; }

    private readonly BcfReadOnlyArrayList<BcfRelationStep> _relationSteps;

    [CanBeNull]
    public BcfReadOnlyArrayList<BcfRelationStep> RelationSteps => _relationSteps;

    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public int RelationStepCount => _relationSteps?.Count ?? 0;

    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public override string ToString()
    {
      return _relationSteps == null ? "" : string.Join(".", _relationSteps.Select(rs => rs.ToString()));
    }

  }
}
