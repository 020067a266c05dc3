/*
 * Infers generic arguments for a parameter behavior type. Non-generic behaviors pass through
 * unchanged. Array sources are closed over an element type, parameter setters over the function
 * and property types, and other one-parameter behaviors over the function type or the property
 * type. When inference fails, a CompiledType carrying an error message is returned rather than
 * null.
 */
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Behaviors;
using Mono.Cecil;

namespace BcfEditor.Core.Functions
{
  sealed class FinalParameterBehaviorTypeFunction : BcfFunctionBase<CompiledType>
  {
    [BcfMandatory]
    public CompiledType BehaviorType { get; set; }

    [BcfMandatory]
    public CompiledType FunctionType { get; set; }

    [BcfMandatory]
    public CompiledType PropertyType { get; set; }

    [BcfMandatory]
    public CompiledType ParameterType { get; set; }

    [BcfMandatory]
    public AccessPathParserResult AccessPath { get; set; }

    public override CompiledType Compute()
    {
      // Null is returned only here, when the behavior type itself is not valid.
      if (!BehaviorType.IsValid()) return null;
      var type = BehaviorType.AsTypeDefinition();
      if (type == null || type.GenericParameters.Count == 0) return BehaviorType;
      // A faulty access path makes inference impossible for every generic case.
      if (AccessPath != null && AccessPath.HasError) return Failed();

      if (BehaviorType.Implements(typeof(IBcfParameterArraySource).FullName))
      {
        // Array sources need a to-many access path; otherwise the dedicated no-array message is
        // returned.
        if (AccessPath == null || !AccessPath.ToMany) return NoArrayGeneration();
        if (!PropertyType.IsValid()) return Failed();
        // For example, a behavior Source<T> with property type int[] becomes Source<int>.
        var arrayType = PropertyType.AsArrayType();
        if (arrayType == null)
        {
          // For a non-array property, the parameter type must be valid and assignable to it, and
          // the element type is taken from ParameterType viewed as an array type.
          if (!ParameterType.IsValid()) return Failed();
          if (!ParameterType.CanAssignTo(PropertyType, true, true)) return Failed();
          return BehaviorType.MakeGenericInstanceType(ParameterType.AsArrayType().ElementType);
        }
        return BehaviorType.MakeGenericInstanceType(arrayType.ElementType);
      }
      if (BehaviorType.Implements(typeof(IBcfParameterSetter).FullName))
      {
        if (!FunctionType.IsValid() || !PropertyType.IsValid()) return Failed();
        // Setters take two arguments in this order: the function type first, then the property
        // type.
        return BehaviorType.MakeGenericInstanceType(FunctionType.CecilType, PropertyType.CecilType);
      }
      // If there still are unresolved generic parameters, then resolve the first with either a function type or a property type. The function type has priority.
      if (type.GenericParameters.Count == 1)
      {
        // Wraps the single generic parameter as a CompiledType in the behavior's context so it can
        // be tested against BcfFunctionBaseInternal.
        var reference = CecilHelper.ResolvePreserve(type.GenericParameters[0]);
        var compiledType = new CompiledType(reference, null, BehaviorType.Context);
        if (compiledType.Is(typeof(BcfFunctionBaseInternal).FullName))
        {
          if (!FunctionType.IsValid()) return Failed();
          return BehaviorType.MakeGenericInstanceType(FunctionType.CecilType);
        }
        // When the parameter is not a function type, the property type is used if it is valid;
        // otherwise control falls through to Failed.
        if (PropertyType.IsValid()) return BehaviorType.MakeGenericInstanceType(PropertyType.CecilType);
      }
      // Also reached for behaviors with two or more generic parameters that are neither array
      // sources nor setters.
      return Failed();
    }

    /// <summary>
    /// A null type with an error list marks the result as failed while keeping the behavior's
    /// context.
    /// </summary>
    private CompiledType Failed()
    {
      return new CompiledType(null, new[] { "failed to infer generic arguments" }, BehaviorType.Context);
    }

    private CompiledType NoArrayGeneration()
    {
      return new CompiledType(null, new[] { "no arrays to generate, can not infer generic arguments" }, BehaviorType.Context);
    }
  }
}
