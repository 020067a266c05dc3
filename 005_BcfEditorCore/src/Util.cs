/*
 * Static helpers that turn C# snippets entered in the editor into compiled expressions and types
 * within a BcfProject, and that derive related values: duplicate-name sets, access-path text and
 * generated argument code, default-value code, content-equality comparer code and option class
 * source. Many compile helpers check their inputs one by one and return null on any missing or
 * invalid piece. Many also end in the public CompileExpression overload, which makes the expected
 * type nullable before handing the code to BcfProject.CompileExpression. Several helpers take
 * their previous result as a self argument and return that same instance when the new result is
 * equal, so reference comparisons see no change. Other members prepare the workspace: a temp
 * folder seeded with copies of newer files, the four project paths of a setup, and a BcfProject
 * chosen per TypeContextKey.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using MelbeBex.BusinessModel;
using BcfEditor.Core.Models;
using BcfEditor.Core.Types;
using Microsoft.CodeAnalysis;
using BcfEditor.Core.CodeGenerators;
using MelbeBex.BusinessModel.Design;
using JetBrains.Annotations;

namespace BcfEditor.Core
{
    internal static class Util
    {
        /// <summary>
        /// Compiles a fault calculator body with named parameters. When no return type is given, it
        /// uses the BcfFaultMessage type as the project resolves it. A null context or blank code
        /// gives null before anything is compiled.
        /// </summary>
        internal static BcfExpression FaultCalculatorExpression(BcfProject context, string[] parameterNames, BcfType[] parameterTypes,string code,BcfType returnType = null)
        {
            if (context == null || string.IsNullOrWhiteSpace(code))
            {
                return null;
            }

            // The fallback is looked up by full name through the project and can fail to resolve;
            // the check below turns that into a null result.
            returnType = returnType ?? context.CompileOpenGenericType(typeof(BcfFaultMessage).FullName);

            if (returnType == null || returnType.IsInValid())
            {
                return null;
            }

            return CompileExpression(context, returnType, parameterNames, parameterTypes, code);
        }

        /// <summary>
        /// Pairs names with types by index, so parameterTypes must have at least as many entries as
        /// parameterNames or the Select throws IndexOutOfRangeException. A null parameterNames
        /// passes null parameters on to the project.
        /// </summary>
        internal static BcfExpression CompileExpression(BcfProject context, BcfType returnType, string[] parameterNames, BcfType[] parameterTypes,string csCode)
        {
            if (context == null || returnType == null || returnType.IsInValid() || string.IsNullOrWhiteSpace(csCode))
            {
                return null;
            }

            var parameters = parameterNames?.Select((n, index) => new KeyValuePair<string, BcfType>(n, parameterTypes[index])).ToArray();
            // The code is compiled against MakeNullable of the requested type, not the type
            // itself, so every expression built through this method has a nullable-adjusted
            // expected type.
            return context.CompileExpression(returnType.MakeNullable(), csCode, parameters);
        }

        /// <summary>
        /// Compiles code that must yield a two-argument predicate over valueType. The delegate type
        /// is built from source text, e.g. for int the text is Func&lt;int,int,bool&gt;. Unlike the
        /// helpers that pass through CompileExpression above, the type is not made nullable and no
        /// parameters are supplied.
        /// </summary>
        internal static BcfExpression CompileContentComparisonExpression(BcfProject ctx, BcfType valueType, string csCode)
        {
            if (ctx == null || valueType.IsInValid() || string.IsNullOrWhiteSpace(csCode))
            {
                return null;
            }

            var encComparerType = ctx.CompileOpenGenericType(string.Format("Func<{0},{1},bool>", valueType.ToCsCode(), valueType.ToCsCode()));
            return ctx.CompileExpression(encComparerType, csCode, null);
        }

        /// <summary>
        /// Closes the project's convert delegate over the property's type symbol and compiles the
        /// code as an instance of it. A null propertyType passes a null symbol into the type
        /// arguments, where the private overload's validity check decides the outcome.
        /// </summary>
        internal static BcfExpression CompileConvertValueExpression(BcfProject context, BcfType propertyType, string code)
        {
            if (context == null)
            {
                return null;
            }

            var propTypeSymbol = propertyType?.TypeSymbol;
            return CompileExpression(context, code, context.SpecialTypes.BcfConvertDelegate, propTypeSymbol);
        }

        /// <summary>
        /// Shared path for the delegate-shaped helpers: it checks each input in turn, closes the
        /// open special type over typeArgs with CompileClosedType, and compiles the code with empty
        /// name and type arrays. Because typeArgs is params, callers that pass one symbol arrive
        /// here with a one-element array.
        /// </summary>
        [CanBeNull]
        private static BcfExpression CompileExpression(BcfProject context, string code, INamedTypeSymbol specialType, params ITypeSymbol[] typeArgs)
        {
            if (context == null)
            {
                return null;
            }

            if (specialType == null)
            {
                return null;
            }

            // Any invalid type argument aborts, so an unresolved property type yields no
            // expression at all rather than a delegate closed over a bad type.
            if (typeArgs == null || typeArgs.Any(t => t.IsInValid()))
            {
                return null;
            }

            // Only null or empty code stops here. Whitespace-only code passes this check but is
            // still rejected later by the IsNullOrWhiteSpace test in the public overload.
            if (string.IsNullOrEmpty(code))
            {
                return null;
            }

            // The closed delegate type can fail to build even when every argument is valid, so its
            // result is checked again before compiling.
            var returnType = context.CompileClosedType(specialType, typeArgs);
            if (returnType == null || returnType.IsInValid())
            {
                return null;
            }

            // The empty arrays mean the snippet is compiled as a bare delegate value with no named
            // parameters in scope.
            return CompileExpression(context, returnType, BcfArrayHelper.Empty<string>(), BcfArrayHelper.Empty<BcfType>(), code);

        }

        /// <summary>
        /// Same path as the convert helper, closed over the project's format delegate type.
        /// </summary>
        internal static BcfExpression CompileFormatValueExpression(BcfProject context, BcfType propertyType, string code)
        {
            if (context == null)
            {
                return null;
            }

            var propTypeSymbol = propertyType?.TypeSymbol;
            return CompileExpression(context, code, context.SpecialTypes.BcfFormatDelegate, propTypeSymbol);
        }

        /// <summary>
        /// Same path as the convert helper, closed over the project's discard delegate type.
        /// </summary>
        internal static BcfExpression CompileDiscardValueExpression(BcfProject context, BcfType propertyType, string code)
        {
            if (context == null)
            {
                return null;
            }

            var propTypeSymbol = propertyType?.TypeSymbol;
            return CompileExpression(context, code, context.SpecialTypes.BcfDiscardDelegate, propTypeSymbol);
        }

        /// <summary>
        /// The delegate type comes from CompileTriggerDelegate, not from the special types, and
        /// goes straight to the public overload. That overload returns null when the type is null
        /// or invalid, and when the code is blank.
        /// </summary>
        internal static BcfExpression CompileTriggerExpression(BcfProject context, BcfType propertyType, string code)
        {
            if (context == null)
            {
                return null;
            }

            return CompileExpression(context, context.CompileTriggerDelegate(propertyType), BcfArrayHelper.Empty<string>(), BcfArrayHelper.Empty<BcfType>(), code);
        }

        /// <summary>
        /// Same path as the convert helper, closed over the project's surrogate converter type.
        /// </summary>
        internal static BcfExpression CompileSurrogateConverterExpression(BcfProject context, BcfType propertyType, string code)
        {
            if (context == null)
            {
                return null;
            }

            var propTypeSymbol = propertyType?.TypeSymbol;
            return CompileExpression(context, code, context.SpecialTypes.BcfSurrogateConverter, propTypeSymbol);
        }

        /// <summary>
        /// Same path as the convert helper, closed over the project's type constraint type.
        /// </summary>
        internal static BcfExpression CompileTypeConstraintExpression(BcfProject context, BcfType propertyType, string code)
        {
            if (context == null)
            {
                return null;
            }

            var propTypeSymbol = propertyType?.TypeSymbol;
            return CompileExpression(context, code, context.SpecialTypes.BcfTypeConstraint, propTypeSymbol);
        }

        /// <summary>
        /// Same path as the convert helper, closed over the project's IEqualityComparer type.
        /// </summary>
        internal static BcfExpression CompileEqualityComparerExpression(BcfProject context, BcfType propertyType, string code)
        {
            if (context == null)
            {
                return null;
            }

            var propTypeSymbol = propertyType?.TypeSymbol;
            return CompileExpression(context, code, context.SpecialTypes.IEqualityComparer, propTypeSymbol);
        }

        /// <summary>
        /// Same path as the convert helper, closed over the project's ISequence type.
        /// </summary>
        internal static BcfExpression CompileSequenceExpression(BcfProject context, BcfType propertyType, string code)
        {
            if (context == null)
            {
                return null;
            }

            var propTypeSymbol = propertyType?.TypeSymbol;
            return CompileExpression(context, code, context.SpecialTypes.ISequence, propTypeSymbol);
        }

        /// <summary>
        /// Returns a sorted copy of items, or the previous list when its elements already match the
        /// sorted order one by one. Returning the previous list keeps its reference for unchanged
        /// results. Example: items {3,1,2} with self [1,2,3] returns self; with self [1,3,2] it
        /// returns a new [1,2,3]. Sort uses the default comparer, so a T without an ordering makes
        /// it throw InvalidOperationException.
        /// </summary>
        internal static List<T> SortedList<T>(IEnumerable<T> items, List<T> self)
        {
            if (items == null)
            {
                return null;
            }

            var result = items.ToList();
            result.Sort();

            if (self != null && self.SequenceEqual(result))
            {
                return self;
            }

            return result;
        }

        /// <summary>
        /// Returns the BinarySearch result: the index when the key is found, otherwise the bitwise
        /// complement of the insertion point. A null list gives -1, which is also what BinarySearch
        /// returns for an empty list or for a key below every element, since the complement of 0 is
        /// -1.
        /// </summary>
        internal static int Position(List<int> sortedList, int key)
        {
            if (sortedList == null)
            {
                return -1;
            }

            return sortedList.BinarySearch(key);
        }
        /// <summary>
        /// Each value's first occurrence goes into keys, and later occurrences go into duplicates.
        /// Example: {a,b,a,c,b,a} gives {a,b}. When there are no duplicates the result is null, not
        /// an empty set; when self holds exactly the same members, self is returned.
        /// </summary>
        internal static HashSet<T> NonUniqueItems<T>(IEnumerable<T> items, HashSet<T> self)
        {
            if (items == null)
            {
                return null;
            }

            HashSet<T> duplicates = new HashSet<T>();
            HashSet<T> keys = new HashSet<T>();
            foreach (var item in items)
            {
                if (!keys.Add(item))
                {
                    duplicates.Add(item);
                }
            }

            if (duplicates.Count == 0)
            {
                return null;
            }

            if (self == null)
            {
                return duplicates;
            }

            if (duplicates.SetEquals(self))
            {
                return self;
            }

            return duplicates;
        }

        /// <summary>
        /// Same scheme over two sequences sharing one key set, so a value seen once in each
        /// sequence counts as duplicated. Example: items {x} and items2 {x,y} give {x}. Null
        /// elements are skipped and null sequences count as empty, so two null inputs give null.
        /// </summary>
        internal static HashSet<T> NonUniqueItems2<T>(IEnumerable<T> items, IEnumerable<T> items2, HashSet<T> self)
        {
            HashSet<T> duplicates = new HashSet<T>();
            HashSet<T> keys = new HashSet<T>();
            if (items != null)
            {
                foreach (var item in items)
                {
                    if(item != null && !keys.Add(item))
                    {
                        duplicates.Add(item);
                    }
                }
            }
            if (items2 != null)
            {
                foreach (var item in items2)
                {
                    if (item != null && !keys.Add(item))
                    {
                        duplicates.Add(item);
                    }
                }
            }


            if (duplicates.Count == 0)
            {
                return null;
            }

            if (self == null)
            {
                return duplicates;
            }

            if (duplicates.SetEquals(self))
            {
                return self;
            }

            return duplicates;
        }

        /// <summary>
        /// A non-empty override is returned unchanged. Otherwise name is put into formatString,
        /// e.g. "{0}Row" with Order gives OrderRow. If that throws, for example because the pattern
        /// uses {1} or is null, the fallback pattern is tried, and any exception it throws
        /// propagates.
        /// </summary>
        internal static string NameOverride(string name, string nameOverride, string formatString, string formatStringFallback)
        {
            try
            {
                return string.IsNullOrEmpty(nameOverride) ? string.Format(formatString, name) : nameOverride;
            }
            catch
            {
                return string.IsNullOrEmpty(nameOverride) ? string.Format(formatStringFallback, name) : nameOverride;
            }
        }

        /// <summary>
        /// Three-name form of NameOverride: the patterns may use {0}, {1} and {2}, with the same
        /// override-first and fallback-on-exception order.
        /// </summary>
        internal static string NameOverride3(string name1,string name2,string name3, string nameOverride, string formatString, string formatStringFallback)
        {
            try
            {
                return string.IsNullOrEmpty(nameOverride) ? string.Format(formatString, name1,name2,name3) : nameOverride;
            }
            catch
            {
                return string.IsNullOrEmpty(nameOverride) ? string.Format(formatStringFallback, name1, name2, name3) : nameOverride;
            }
        }

        /// <summary>
        /// The check runs against the unconstructed definition of type, so a constructed generic
        /// such as a list of int is reduced to its open definition before IsOrInheritsOrImplements
        /// is asked.
        /// </summary>
        private static bool IsTypeOf(INamedTypeSymbol type, BcfType compiledType)
        {
            if (compiledType.IsInValid())
            {
                return false;
            }

            if (type == null)
            {
                return false;
            }

            type = type.OriginalDefinition;

            return compiledType.TypeSymbol.IsOrInheritsOrImplements(type);
        }

        /// <summary>
        /// Returns false for every argument; the compiled type is not inspected.
        /// </summary>
        internal static bool IsTypeOfBcfParameterValueSourceBase(BcfType compiledType)
        {
            return false;
        }

        /// <summary>
        /// Blank code returns null, and a null context also yields null through the
        /// null-conditional call.
        /// </summary>
        internal static BcfType CompileOpenGenericType(BcfProject context, string csCode)
        {
            if (string.IsNullOrWhiteSpace(csCode))
            {
                return null;
            }

            return context?.CompileOpenGenericType(csCode);
        }

        /// <summary>
        /// The expected delegate type is derived from manType by the project. Unlike the delegate
        /// helpers above, a manType that is not valid stops the method here.
        /// </summary>
        internal static BcfExpression CompileFunctionParameterFunctionExpression(string csCode, BcfProject context, BcfType manType)
        {
            if (string.IsNullOrWhiteSpace(csCode))
            {
                return null;
            }

            if (context == null)
            {
                return null;
            }

            if (!manType.IsValid())
            {
                return null;
            }

            return CompileExpression(context,context.CompileFunctionParameterFunctionExpression(manType), BcfArrayHelper.Empty<string>(), BcfArrayHelper.Empty<BcfType>(), csCode);
        }

        /// <summary>
        /// Same checks as the function-parameter helper, but the expected delegate type comes from
        /// the project's rule-parameter variant for manType.
        /// </summary>
        internal static BcfExpression CompileRuleParameterFunctionExpression(string csCode, BcfProject context, BcfType manType)
        {
            if (string.IsNullOrWhiteSpace(csCode))
            {
                return null;
            }

            if (context == null)
            {
                return null;
            }

            if (!manType.IsValid())
            {
                return null;
            }

            return CompileExpression(context, context.CompileRuleParameterFunctionExpression(manType), BcfArrayHelper.Empty< string>(), BcfArrayHelper.Empty<BcfType>(), csCode);
        }

        /// <summary>
        /// A manually given type always takes precedence. Without one, the type is inferred from
        /// what the code itself returns, and the code is then compiled as a default value of that
        /// type.
        /// </summary>
        internal static BcfDefaultValueExpression CompileParameterValueExpression(string csCode, BcfProject context, BcfType manType)
        {
            if (context == null || string.IsNullOrWhiteSpace(csCode))
            {
                return null;
            }
            var type = manType ?? context.CompileExpressionReturnType(csCode);
            return context.CompileDefault(type, csCode);
        }

        /// <summary>
        /// Compilation goes through the type itself rather than a project argument, so the type's
        /// own context supplies the compilation.
        /// </summary>
        internal static BcfDefaultValueExpression CompileDefaultValueExpression(string csCode, BcfType type)
        {
            if (string.IsNullOrWhiteSpace(csCode))
            {
                return null;
            }

            if (type.IsInValid())
            {
                return null;
            }

            return type.CompileDefault(csCode);
        }

        /// <summary>
        /// Strips nullability from the property type; an invalid or missing type gives null.
        /// </summary>
        internal static BcfType DataType(BcfType propertyType)
        {
            if (propertyType.IsInValid())
            {
                return null;
            }

            return propertyType.ToNotNullable();
        }

        /// <summary>
        /// Infers a parameter's source type. Without a usable access path, a value function's
        /// return type comes first, then the default expression's type, then object. With a valid
        /// path, the source column type is lifted by the relation steps. Example: an int column
        /// reached through no relations stays int, through single-valued relations becomes
        /// MakeNullable of int, and through a to-many path becomes MakeEnumerableType of int.
        /// </summary>
        internal static BcfType GetParameterSourceTypeInferred(BcfProject ctx,AccessPathParserResult ap,BcfDefaultValueExpression defaultExpression,BcfType sourceColumnPropertyType,string valueFunc, bool rule)
        {
            if (ctx == null)
            {
                return null;
            }

            BcfType inferredType;

            // A path with a parse error is treated like a missing path, so a bad path never blocks
            // inference from the value function or default expression.
            if (ap == null || ap.HasError)
            {
                if (!string.IsNullOrWhiteSpace(valueFunc))
                {
                    // The rule flag selects which parameter-function form the project uses to
                    // infer the return type.
                    return ctx.CompileParameterFunctionExpressionReturnType(valueFunc, rule);
                }
                else
                {
                    if (defaultExpression != null && defaultExpression.TypeSymbol.IsValid())
                    {
                        // Array and type-parameter symbols are not INamedTypeSymbol and cannot go
                        // to the named-type overload, so object is used for them.
                        if(!(defaultExpression.TypeSymbol is INamedTypeSymbol))
                            return ctx?.CompileOpenGenericType("object");

                        return ctx?.CompileOpenGenericType(defaultExpression.TypeSymbol as INamedTypeSymbol);
                    }
                    else
                    {
                        return ctx?.CompileOpenGenericType("object");
                    }
                }
            }

            inferredType = sourceColumnPropertyType;
            // An unresolved source column type also falls back to object, before any relation step
            // is applied.
            if (inferredType.IsInValid())
            {
                return ctx?.CompileOpenGenericType("object");
            }

            if (ap == null || ap.RelationStepCount == 0)
            {
                return inferredType;
            }

            // A single-valued path may find no related row, which is why the column type is made
            // nullable here.
            if (ap.ToMany == false)
            {
                return inferredType.MakeNullable();
            }

            return inferredType.MakeEnumerableType();

        }

        /// <summary>
        /// Returns true only when both types are valid and, for a to-many path, both are
        /// non-nullable value types. For any other path, the inferred type must be a Nullable
        /// generic while the declared type is a non-nullable value type. Example: inferred int?
        /// against declared int gives true, and inferred int against declared int gives false.
        /// </summary>
        internal static bool InitWithFallback(BcfType inferredType,BcfType type,AccessPathParserResult ap)
        {
            if (inferredType.IsInValid() || type.IsInValid())           
            {
                return false;
            }

            if (ap?.ToMany == true)
            {
                return inferredType.IsNotNullableValueType && type.IsNotNullableValueType;
            }

             return inferredType.IsNullableGeneric() && type.IsNotNullableValueType;
        }

        /// <summary>
        /// Parses the path relative to the table whose primary key is owningCalculatorTableId,
        /// found through the dataset that owns the cell. Only a null path short-circuits; the cast
        /// expects the cell's dataset to be a ProjectDataSet.
        /// </summary>
        internal static AccessPathParserResult GetAccessPathParserResult(string accessPath, BcfCell cell, Guid owningCalculatorTableId, IEnumerable<Guid?> parentTableIds, IEnumerable<Guid?> childTableIds)
        {
            if (accessPath == null)
            {
                return null;            
            }

            var dataSet = (ProjectDataSet)cell.OwningRow.Table.DataSet;

            var currentTable = dataSet.TableTable.FindByPrimaryKey(owningCalculatorTableId);

            return AccessPathParser.Parse(accessPath, currentTable);
        }

        /// <summary>
        /// A manually entered path wins. Otherwise each relation step, given as parallel arrays
        /// sharing one index, becomes a dotted segment, and the target column name comes last.
        /// Example: a to-many, non-distinct step at position 1 over Orders and a single, distinct
        /// step at position 2 over Customer, with target Name, give +Orders*.-Customer%.Name.
        /// </summary>
        internal static string GetAccessPath(string accessPathMan, Guid?[] relationStepRelationIds, int[] relationStepPosition, bool[] relationStepToMany,bool[] relationStepDistinctRow, Guid[] relationIds, string[] relationNames, string targetColumnName)
        {
            if (!string.IsNullOrEmpty(accessPathMan))
            {
                return accessPathMan;
            }

            if (relationStepRelationIds != null)
            {
                // Steps are ordered by their stored position, not by array order. Each segment is
                // + for to-many or - otherwise, then the relation name, then % for a distinct row
                // or * otherwise. A step without a relation id shows ?? as its name. A relation id
                // missing from relationIds makes IndexOf return -1, and indexing relationNames
                // with it throws.
                var accessPath = relationStepRelationIds.Select((t, i) => new { Pos = relationStepPosition[i], RelId = t, ToMany = relationStepToMany[i], Distinct = relationStepDistinctRow[i] }).OrderBy(t => t.Pos).ToArray()
                    .Select(r => (r.ToMany ? "+" : "-") + (r.RelId.HasValue ? relationNames[Array.IndexOf(relationIds, r.RelId)] : "??") + (r.Distinct ? "%" : "*")).Concat(Enumerable.Repeat(targetColumnName, 1));
                return string.Join(".", accessPath);
            }

            // With no step arrays, the path is just the column name.
            return targetColumnName;
        }
        
        /// <summary>
        /// Builds the argument-list text for generated code: the quoted column name, then one
        /// constructor call per relation step, with the fully qualified BcfRelationStep name. Each
        /// call's first argument is true for a single-valued step. Example: column Total with one
        /// to-many, non-distinct step over Lines gives ("Total", new &lt;qualified
        /// BcfRelationStep&gt;(false, "Lines", false)). A parse error returns the error text in
        /// place of the code.
        /// </summary>
        internal static string GetParameterAccessPathCode(AccessPathParserResult apParsed)
        {
            if (apParsed == null)
            {
                return null;
            }

            if (apParsed.HasError)
            {
                return apParsed.Error;
            }

            if (apParsed.RelationStepCount == 0)
            {
                return "(\"" + apParsed.Column.Name + "\")";
            }

            StringBuilder sb = new StringBuilder("(\"" + apParsed.Column.Name + "\", ");

            for (int i = 0; i < apParsed.RelationSteps.Count; i++)
            {
                AccessPathRelationStep step = apParsed.RelationSteps[i];
                // The first constructor argument is the negation of ToMany, while DistinctRow is
                // passed as is.
                sb.Append("new MelbeBex.BusinessModel.Design.BcfRelationStep(" + (!step.ToMany ? "true" : "false") + ", \"" + step.Relation.Name + "\", " + (step.DistinctRow ? "true" : "false") + ")");

                // A separator is placed only between steps, so the list never ends with a trailing
                // comma.
                if (i < apParsed.RelationSteps.Count - 1)
                {
                    sb.Append(", ");
                }
            }

            sb.Append(")");

            return sb.ToString();
        }

        /// <summary>
        /// Same output as the overload above, except that the step type name is written the way the
        /// project's ToCsCode renders it, rather than fixed and fully qualified. It also returns
        /// null when ctx is null.
        /// </summary>
        internal static string GetParameterAccessPathCode(AccessPathParserResult apParsed,BcfProject ctx)
        {
            if (apParsed == null || ctx == null)
            {
                return null;
            }

            if (apParsed.HasError)
            {
                return apParsed.Error;
            }

            if (apParsed.RelationStepCount == 0)
            {
                return "(\"" + apParsed.Column.Name + "\")";
            }

            StringBuilder sb = new StringBuilder("(\"" + apParsed.Column.Name + "\", ");

            for (int i = 0; i < apParsed.RelationSteps.Count; i++)
            {
                AccessPathRelationStep step = apParsed.RelationSteps[i];
                // The step type name is compiled and printed again for each step; the text is the
                // same each time.
                sb.Append("new " + ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfRelationStep).ToCsCode() + "(" + (!step.ToMany ? "true" : "false") + ", \"" + step.Relation.Name + "\", " + (step.DistinctRow ? "true" : "false") + ")");

                if (i < apParsed.RelationSteps.Count - 1)
                {
                    sb.Append(", ");
                }
            }

            sb.Append(")");

            return sb.ToString();
        }

        /// <summary>
        /// A column with a function is read-only unless it also has trigger code. In every other
        /// case the manual flag decides. Example: a function with a blank trigger gives true
        /// whatever readOnlyMan is, and a function with a trigger gives readOnlyMan.
        /// </summary>
        internal static bool GetColumnIsReadOnly(bool readOnlyMan, bool hasFunction, string triggerCode)
        {
            if (hasFunction)
            {
                if (string.IsNullOrWhiteSpace(triggerCode))
                {
                    return true;
                }
            }
            return readOnlyMan;
        }

        /// <summary>
        /// Collects names that clash across both arrays for indices whose generate flag is set,
        /// plus two optional extra names, all in one key set. So names1[i] clashing with names2[j]
        /// or with an extra name also counts. Example: names1 {Id,Name}, names2 {IdChanged,Id},
        /// both generated, give {Id}. generate and names2 are read at names1's indices and must be
        /// at least as long. The null/self return rule matches NonUniqueItems.
        /// </summary>
        internal static HashSet<string> NonUniqueNames(HashSet<string> self, string[] names1, string[] names2, bool[] generate,string additional1 = null,string additional2 = null)
        {
            HashSet<string> duplicates = new HashSet<string>();
            HashSet<string> keys = new HashSet<string>();
            if (names1 != null)
            {
                for (int i = 0; i < names1.Length; i++)
                {
                    if (generate[i])
                    {
                        string name1 = names1[i];
                        if (name1 != null && !keys.Add(name1))
                        {
                            duplicates.Add(name1);
                        }

                        string name2 = names2[i];
                        if (name2 != null && !keys.Add(name2))
                        {
                            duplicates.Add(name2);
                        }
                    }
                }
            }
            if (additional1 != null && !keys.Add(additional1))
            {
                duplicates.Add(additional1);
            }

            if (additional2 != null && !keys.Add(additional2))
            {
                duplicates.Add(additional2);
            }



            if (duplicates.Count == 0)
            {
                return null;
            }

            if (self == null)
            {
                return duplicates;
            }

            if (duplicates.SetEquals(self))
            {
                return self;
            }

            return duplicates;
        }

        /// <summary>
        /// First checks that some registered key has the same type symbol, then looks the type up
        /// with the dictionary's own key comparison. Only when both succeed is the entry's
        /// surrogate returned, or the type itself when the entry has no surrogate. An error-type
        /// symbol gives null, and any type not found maps to itself.
        /// </summary>
        internal static BcfType GetPersistenceType(Dictionary<BcfType, BcfTypeInfo> registeredTypes, BcfType type)
        {
            if (type == null)
            {
                return null;
            }

            if (type.TypeSymbol.Kind == SymbolKind.ErrorType)
            {
                return null;
            }

            var key = registeredTypes.Keys.FirstOrDefault(k => k.TypeSymbol.Equals(type.TypeSymbol));
            if (key != null)
            {
                if (registeredTypes.TryGetValue(type, out var info))
                {
                    return info.SurrogateType ?? type;
                }
            }

            return type;
        }

        /// <summary>
        /// Uses the same two-step lookup as GetPersistenceType and returns true only when an entry
        /// is found and names a surrogate. So when this returns true, GetPersistenceType returns
        /// the surrogate rather than the type.
        /// </summary>
        internal static bool HasPersistenceType(Dictionary<BcfType, BcfTypeInfo> registeredTypes, BcfType type)
        {
            if (type == null)
            {
                return false;
            }

            if (type.TypeSymbol.Kind == SymbolKind.ErrorType)
            {
                return false;
            }

            var key = registeredTypes.Keys.FirstOrDefault(k => k.TypeSymbol.Equals(type.TypeSymbol));
            if (key != null)
            {
                if (registeredTypes.TryGetValue(type, out var info))
                {
                    return info.SurrogateType != null;
                }
            }

            return false;
        }

        /// <summary>
        /// The expression's return type must be, or derive from, the open BcfSurrogateConverter
        /// generic; otherwise the result is null. The surrogate type is then the return type of a
        /// ConvertToSurrogate call on that expression. Example: code X is turned into the text
        /// X.ConvertToSurrogate(null), and only its return type is requested.
        /// </summary>
        internal static BcfType GetSurrogateType(BcfProject context, string surrogateExpresionCsCode)
        {
            if (string.IsNullOrWhiteSpace(surrogateExpresionCsCode))
            {
                return null;
            }

            if (!context.CompileExpressionReturnType(surrogateExpresionCsCode).IsOrInherits(typeof(BcfSurrogateConverter<,>).FullName))
            {
                return null;
            }

            return context.CompileExpressionReturnType(string.Format("{0}.{1}(null)", surrogateExpresionCsCode, "ConvertToSurrogate"));
        }

        /// <summary>
        /// The path is returned unchanged when it is empty, when there is no project file to
        /// resolve against, or when it is already rooted. Only a relative path is resolved against
        /// the project file's location.
        /// </summary>
        public static string AbsolutePath(string assemblyFilePath, string projectFileFullName)
        {
            if (string.IsNullOrEmpty(assemblyFilePath))
            {
                return assemblyFilePath;
            }
            if (string.IsNullOrEmpty(projectFileFullName))
            {
                return assemblyFilePath;
            }
            if (Path.IsPathRooted(assemblyFilePath))
            {
                return assemblyFilePath;
            }

            return ProjectDataSet.MakeAbsolutePath(assemblyFilePath, projectFileFullName);
        }        

        /// <summary>
        /// CodeBase is a URI, so taking its path and unescaping it gives a local file path (an
        /// escaped space becomes a space, for example); the directory part is returned.
        /// </summary>
        public static string AssemblyDirectory
        {
            get
            {
                UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                return Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            }
        }
        /// <summary>
        /// Every read builds a temp folder keyed by the executing assembly's version, so different
        /// versions do not share files. It then copies the default project file and four assemblies
        /// from the assembly directory into it. Because each copy only happens when the target is
        /// missing or older, repeated reads copy nothing unless a source changed.
        /// </summary>
        public static string AssemblyTempDirectory
        {
            get
            {
                var tempDir = new DirectoryInfo(Path.Combine(Path.GetTempPath(), "MelbeBex", "BcfEditor", Assembly.GetExecutingAssembly().GetName().Version.ToString(), "DefaultProject"));
                var assemblyDir = AssemblyDirectory;

                CopyIfNewer(new FileInfo(Path.Combine(assemblyDir, "DefaultProject.csproj")), tempDir);
                CopyIfNewer(new FileInfo(Path.Combine(assemblyDir, "MelbeBex.BusinessModel.dll")), tempDir);
                CopyIfNewer(new FileInfo(Path.Combine(assemblyDir, "MelbeBex.BusinessModel.UndoSerialization.dll")), tempDir);
                CopyIfNewer(new FileInfo(Path.Combine(assemblyDir, "MelbeBex.ViewModel.Forms.dll")), tempDir);
                CopyIfNewer(new FileInfo(Path.Combine(assemblyDir, "MelbeBex.ViewModel.Windows.dll")), tempDir);

                return tempDir.FullName;
            }
        }

        /// <summary>
        /// The destination directory is created even when the source file is absent; a missing
        /// source copies nothing. Overwrite is enabled because an older existing destination file
        /// must be replaced.
        /// </summary>
        public static void CopyIfNewer(FileInfo src, DirectoryInfo dest)
        {
            if (!dest.Exists)
            {
                dest.Create();
            }

            FileInfo destFile = new FileInfo(Path.Combine(dest.FullName, src.Name));
            if (src.Exists)
            {
                if (!destFile.Exists || destFile.LastWriteTime < src.LastWriteTime)
                {
                    src.CopyTo(destFile.FullName, true);
                }
            }
        }

        /// <summary>
        /// The dataset is notified before the workspace is built from setup. The cast uses as, so a
        /// dataset that is not a ProjectDataSet fails with NullReferenceException.
        /// </summary>
        public static BcfWorkspace Workspace2(BcfWorkspaceSetup setup,BcfCell wsCell)
        {
            (wsCell.Table.DataSet as ProjectDataSet).OnCreateWorkspace();
            return new BcfWorkspace(setup);
        }

        

        /// <summary>
        /// Resolves four project paths in order. Without a core path, the default project in the
        /// temp folder is used. Each later project is null when its create flag is off.
        /// </summary>
        public static BcfWorkspaceSetup WorkspaceSetup(string coreProjectFileFullname,bool createDataSet, bool dataSetSameAsCore,string dataSetProjectFileFullname,bool createForms, bool formsSameAsDataSet,string formsProjectFileFullname, bool createWpf, bool wpfSameAsDataSet, string wpfProjectFileFullname)
        {
            if (string.IsNullOrEmpty(coreProjectFileFullname))
            {
                coreProjectFileFullname = Path.Combine(AssemblyTempDirectory, "DefaultProject.csproj");
            }
            // A project set to share its parent's path, or given no path, reuses the parent: core
            // for the data set, and the resolved data-set path for forms and WPF. Example: data
            // set created with an empty path, forms created and sharing, WPF not created give data
            // set = core, forms = core, WPF = null. If the data set is not created, a sharing
            // forms project gets null.
            dataSetProjectFileFullname = createDataSet ? dataSetSameAsCore || string.IsNullOrEmpty(dataSetProjectFileFullname) ? coreProjectFileFullname : dataSetProjectFileFullname : null;
            return new BcfWorkspaceSetup(coreProjectFileFullname, dataSetProjectFileFullname
                , createForms ? formsSameAsDataSet || string.IsNullOrEmpty(formsProjectFileFullname) ? dataSetProjectFileFullname : formsProjectFileFullname : null
                , createWpf ? wpfSameAsDataSet || string.IsNullOrEmpty(wpfProjectFileFullname) ? dataSetProjectFileFullname : wpfProjectFileFullname : null);
        }

        /// <summary>
        /// A manual default wins. Otherwise no code is produced for an invalid type, when any
        /// default-value behavior is set, or when null is allowed; only when none of these hold is
        /// an automatic default generated.
        /// </summary>
        public static string DefaultValueCode2(int defaultValueBehaviorCount, string defaultValueStringMan, BcfType type, bool allowNull)
        {
            if (!string.IsNullOrEmpty(defaultValueStringMan))
            {
                return defaultValueStringMan;
            }
            if (type.IsInValid())
            {
                return null;
            }
            if (defaultValueBehaviorCount != 0)
            {
                return null;
            }
            if (allowNull)
            {
                return null;
            }
            return GetAutoDefault(type);
        }

        /// <summary>
        /// Picks source text by type shape in a fixed order. The first match wins, and anything
        /// unmatched gives null. Example: int? is unwrapped and gives default(int), and a string
        /// gives string.Empty.
        /// </summary>
        private static string GetAutoDefault(BcfType type)
        {
            if (type.IsInValid())
            {
                return null;
            }
            // One-dimensional arrays use the empty-array helper, so no new array is written into
            // the code for them.
            if (type.TypeSymbol.TypeKind == TypeKind.Array && ((IArrayTypeSymbol)type.TypeSymbol).Rank == 1)
            {
                // The helper call is compiled through the project and printed back, so it appears
                // in the qualification the project prefers.
                return type.Context.CompileOpenGenericType("MelbeBex.BusinessModel.BcfArrayHelper.Empty<" + type.GetElementType().ToCsCode() + ">").ToCsCode() + "()";
            }
            if (type.TypeSymbol.TypeKind == TypeKind.Array)
            {
                // Multi-dimensional arrays get an empty initializer such as new int[,] { }.
                return "new " + type.ToCsCode() + " { }";
            }
            if (type.IsNotNullableValueType)
            {
                return "default(" + type.ToCsCode() + ")";
            }
            // Checked after non-nullable value types, so a Nullable generic falls through to here
            // and takes the default of its underlying type.
            if (type.IsNullableGeneric())
            {
                return GetAutoDefault(type.ToNotNullable());
            }
            if (type.TypeSymbol.SpecialType == SpecialType.System_String)
            {
                return "string.Empty";
            }
            if (type.IsEnumerableGeneric())
            {
                // Generic enumerables get an empty-sequence call, rendered through the project
                // like the array helper.
                return type.Context.CompileOpenGenericType("System.Linq.Enumerable.Empty<" + type.GetElementType().ToCsCode() + ">").ToCsCode() + "()";
            }
            if (type.HasDefaultConstructor)
            {
                return "new " + type.ToCsCode() + "()";
            }

            return null;
        }

        /// <summary>
        /// Unites every table name of the project dataset with those entity names whose import flag
        /// is true. entityImports is read by position in entityNames, and names that occur twice
        /// appear once in the immutable set.
        /// </summary>
        public static ImmutableHashSet<string> EntityNames(ProjectDataSet projectDataSet, IEnumerable<string> entityNames, bool[] entityImports)
        {
            List<string> nn = new List<string>();
            if (projectDataSet != null)
            {
                nn.AddRange(projectDataSet.TableTable.Select(t => t.Name));
            }
            if (entityNames != null)
            {
                nn.AddRange(entityNames.Select((n, i) => new { Name = n, Load = entityImports[i] }).Where(n => n.Load).Select(n => n.Name));
            }
            return ImmutableHashSet.ToImmutableHashSet(nn);
        }

        /// <summary>
        /// When an enumerable element type is given, only it is checked, and propType is ignored
        /// even if it would match.
        /// </summary>
        public static bool LoadAsRelation(ImmutableHashSet<string> allEntityNames, string enumerablePropType, string propType)
        {
            if (allEntityNames == null)
            {
                return false;
            }

            if (enumerablePropType != null)
            {
                return allEntityNames.Contains(enumerablePropType);
            }

            if (propType != null)
            {
                return allEntityNames.Contains(propType);
            }

            return false;
        }

        /// <summary>
        /// Only the row is read: the ModelStructure is built over the dataset that owns the row's
        /// table.
        /// </summary>
        public static ModelStructure ModelStructure(object x0, object x1, BcfRow row)
        {
            return new ModelStructure((ProjectDataSet)row.Table.DataSet);
        }

        /// <summary>
        /// Lists the names of tagged columns joined by "; ". Entries not tagged, without an id, or
        /// whose id is not among the linked columns are skipped. Columns of tableName appear bare,
        /// others as Table.Column. Example: tags on Total in the current table and on Name in
        /// Customer give Total; Customer.Name. When nothing qualifies the result is an empty
        /// string, not null.
        /// </summary>
        public static string TaggedColumns(Guid[] allLinkedColumnIds, string[] allLinkedColumnNames, string[] allLinkedTableNames, string tableName, bool[] tagged, Guid?[] taggedColumnIds)
        {
            if (taggedColumnIds == null)
            {
                return null;
            }

            List<string> names = new List<string>();
            for (int i = 0; i < taggedColumnIds.Length; i++)
            {
                if (tagged[i] && taggedColumnIds[i].HasValue)
                {
                    var name = Translate(taggedColumnIds[i].Value, allLinkedColumnIds, allLinkedTableNames, allLinkedColumnNames, tableName);
                    if (name != null) names.Add(name);
                }
            }

            return string.Join("; ", names);
        }

        private static string Translate(Guid columnId, Guid[] allLinkedColumnIds, string[] allLinkedTableNames, string[] allLinkedColumnNames, string tableName)
        {
            // An id that is not in allLinkedColumnIds gives null.
            var j = Array.IndexOf(allLinkedColumnIds, columnId);
            if (j < 0) return null;
            // The three linked arrays are parallel: index j gives the table and column of the same
            // link.
            var relatedTableName = allLinkedTableNames[j];
            var relatedColumnName = allLinkedColumnNames[j];
            // Names are kept short for columns of the current table and qualified for columns of
            // any other table.
            if (relatedTableName == tableName)
            {
                return relatedColumnName;
            }

            return relatedTableName + "." + relatedColumnName;
        }

        /// <summary>
        /// Passing the previous result back returns it unchanged, so a new project is built only
        /// when none exists yet. Data set setup uses the core project, and the other keys use their
        /// own workspace project. A project missing from the workspace gives null, and an unknown
        /// key throws InvalidOperationException.
        /// </summary>
        public static BcfProject TypeContext(TypeContextKey typeContext,BcfWorkspace workspace,string[] namespaces,BcfProject result)
        {
            if (result != null)
            {
                return result;
            }

            if (workspace == null)
            {
                return null;
            }

            switch (typeContext)
            {
                case TypeContextKey.DataSetSetup:
                    if (workspace.CoreProject == null)
                    {
                        return null;
                    }

                    return new BcfProject(workspace, workspace.CoreProject, namespaces);

                case TypeContextKey.DataSet:
                    if (workspace.DataSetProject == null)
                    {
                        return null;
                    }

                    return new BcfProject(workspace, workspace.DataSetProject, namespaces);

                case TypeContextKey.Forms:
                    if (workspace.FormsProject == null)
                    {
                        return null;
                    }

                    return new BcfProject(workspace, workspace.FormsProject, namespaces);

                case TypeContextKey.WPF:
                    if (workspace.WpfProject == null)
                    {
                        return null;
                    }

                    return new BcfProject(workspace, workspace.WpfProject, namespaces);

                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Renders a method signature named Compute: the short form of the return type, then each
        /// parameter as type and name. A parameter whose type is invalid is shown as object.
        /// Example: return int, names [a,b] and types [string, invalid] give int Compute(string a,
        /// object b). types must be at least as long as names.
        /// </summary>
        public static string SignatureCode(ITypeSymbol propType, string[] names, BcfType[] types)
        {
            if (propType.IsInValid())
            {
                return null;
            }

            StringBuilder sb = new StringBuilder(propType.ToDisplayString(BcfType.CsCodeShortFormat) + " Compute(");
            bool first = true;
            for (int i = 0; i < names.Length; i++)
            {
                // The first flag places separators only between parameters.
                if (!first) sb.Append(", ");
                sb.Append(types[i].IsInValid() ? "object" : types[i].TypeSymbol.ToDisplayString(BcfType.CsCodeShortFormat));
                sb.Append(" " + names[i]);
                first = false;
            }

            sb.Append(")");

            return sb.ToString();
        }

        /// <summary>
        /// Uses the project's fault message type as the return type; a null ctx passes a null
        /// symbol to the overload above.
        /// </summary>
        public static string SignatureCode(string[] names, BcfType[] types,BcfProject ctx)
        {
            return SignatureCode(ctx?.SpecialTypes?.FaultMessage, names, types);
        }

        /// <summary>
        /// Collects the names of the base type's non-private members, so overloads collapse into
        /// one name. An invalid base type gives an empty set rather than null, so callers can
        /// always call Contains.
        /// </summary>
        public static HashSet<string> BaseClassMemberNames(BcfType baseType)
        {
            if (baseType.IsInValid())
            {
                return new HashSet<string>();
            }

            return new HashSet<string>(baseType.TypeSymbol.GetNonPrivateMembers().Select((m) => m.Name));
        }

        /// <summary>
        /// Builds tuples of lower name, upper name, generic type and default code from parallel
        /// arrays, skipping entries with no type or a blank name. Only the first character changes
        /// case, e.g. maxLength gives maxLength and MaxLength. An empty optionTypes returns null
        /// rather than an empty list.
        /// </summary>
        public static List<Tuple<string,string,BcfType,string>> ColumnOptionsExt(ColumnOptionType[] optionTypes, string[] optionNames, string[] defaultValueCode)
        {
            if (optionTypes.Length == 0)
            {
                return null;
            }

            List<Tuple<string,string,BcfType,string>> result = new List<Tuple<string, string, BcfType, string>>();
            for (int i = 0; i < optionTypes.Length; i++)
            {
                var optionType = optionTypes[i];
                var optionName = optionNames[i];
                if (optionType != null && !string.IsNullOrWhiteSpace(optionName))
                {
                    var lowerName = optionName.Substring(0, 1).ToLowerInvariant() + new string(optionName.Skip(1).ToArray());
                    var upperName = optionName.Substring(0, 1).ToUpperInvariant() + new string(optionName.Skip(1).ToArray());
                    result.Add(new Tuple<string, string, BcfType, string>(lowerName, upperName, optionType.GenericType, defaultValueCode[i]));
                }
            }

            return result;
        }

        /// <summary>
        /// Same filtering, but the names come already cased and each entry also carries a summary.
        /// The entries are wrapped as OptionProp items in CustomOptions. An entry is kept only when
        /// its type is present and its lower name is not blank.
        /// </summary>
        public static CustomOptions ColumnOptionsExt3(ColumnOptionType[] optionTypes, string[] lowerNames, string[] upperNames, string[] defaultValueCode, string[] summary)
        {
            if (optionTypes.Length == 0)
            {
                return null;
            }

            List<OptionProp> result = new List<OptionProp>();
            for (int i = 0; i < optionTypes.Length; i++)
            {
                var optionType = optionTypes[i];
                var lowerName = lowerNames[i];
                if (optionType != null && !string.IsNullOrWhiteSpace(lowerName))
                {
                    result.Add(new OptionProp(lowerNames[i], upperNames[i], optionType.GenericType.TypeSymbol, defaultValueCode[i],summary[i]));
                }
            }
                        
            return new CustomOptions(result.ToArray());
        }

        /// <summary>
        /// Same as the overload above, but each entry uses the given type's symbol directly instead
        /// of the generic type of an option type.
        /// </summary>
        public static CustomOptions ColumnOptionsExt3(BcfType[] optionTypes, string[] lowerNames, string[] upperNames, string[] defaultValueCode, string[] summary)
        {
            if (optionTypes.Length == 0)
            {
                return null;
            }

            List<OptionProp> result = new List<OptionProp>();
            for (int i = 0; i < optionTypes.Length; i++)
            {
                var optionType = optionTypes[i];
                var lowerName = lowerNames[i];
                if (optionType != null && !string.IsNullOrWhiteSpace(lowerName))
                {
                    result.Add(new OptionProp(lowerNames[i], upperNames[i], optionType.TypeSymbol, defaultValueCode[i], summary[i]));
                }
            }

            return new CustomOptions(result.ToArray());
        }

        /// <summary>
        /// Generates the ColumnOptions class source from the dataset row's name, namespace,
        /// project, column options and comment flag.
        /// </summary>
        public static string ColumnOptionClassCsCode(DataSetRow dataSetRow)
        {
            return ColumnOptionClassCsCode2(dataSetRow.Name, dataSetRow.DataSetNamespace, dataSetRow.DataSetContext, dataSetRow.ColumnOptionsExt, dataSetRow.GenerateTypedDataSetComments);
        }

        /// <summary>
        /// props may be null, in which case a null list is passed to the generator.
        /// </summary>
        public static string ColumnOptionClassCsCode2(string dataSetName, string dataSetNamespace, BcfProject dataSetContext, CustomOptions props, bool generateComments)
        {
            return OptionsGenerator.CreateClassDefinition(dataSetContext, dataSetNamespace, dataSetName, "ColumnOptions", props?.InnerList, generateComments);
        }


        /// <summary>
        /// The table, rule and relation variants follow the column pattern; only the options read
        /// from the row and the class name passed to the generator change.
        /// </summary>
        public static string TableOptionClassCsCode(DataSetRow dataSetRow)
        {
            return TableOptionClassCsCode2(dataSetRow.Name, dataSetRow.DataSetNamespace, dataSetRow.DataSetContext, dataSetRow.TableOptionsExt, dataSetRow.GenerateTypedDataSetComments);
        }

        public static string TableOptionClassCsCode2(string dataSetName, string dataSetNamespace, BcfProject dataSetContext, CustomOptions props, bool generateComments)
        {
            return OptionsGenerator.CreateClassDefinition(dataSetContext, dataSetNamespace, dataSetName, "TableOptions", props?.InnerList, generateComments);
        }

        public static string RuleOptionClassCsCode(DataSetRow dataSetRow)
        {
            return RuleOptionClassCsCode2(dataSetRow.Name, dataSetRow.DataSetNamespace, dataSetRow.DataSetContext, dataSetRow.RuleOptionsExt, dataSetRow.GenerateTypedDataSetComments);
        }

        public static string RuleOptionClassCsCode2(string dataSetName, string dataSetNamespace, BcfProject dataSetContext, CustomOptions props, bool generateComments)
        {
            return OptionsGenerator.CreateClassDefinition(dataSetContext, dataSetNamespace, dataSetName, "RuleOptions", props?.InnerList, generateComments);
        }
        
        public static string RelationOptionClassCsCode(DataSetRow dataSetRow)
        {
            return RelationOptionClassCsCode2(dataSetRow.Name, dataSetRow.DataSetNamespace, dataSetRow.DataSetContext, dataSetRow.RelationOptionsExt, dataSetRow.GenerateTypedDataSetComments);
        }

        public static string RelationOptionClassCsCode2(string dataSetName, string dataSetNamespace, BcfProject dataSetContext, CustomOptions props, bool generateComments)
        {
            return OptionsGenerator.CreateClassDefinition(dataSetContext, dataSetNamespace, dataSetName, "RelationOptions", props?.InnerList, generateComments);
        }

        /// <summary>
        /// A null context or empty code returns null; whitespace-only code is still passed on to
        /// the project.
        /// </summary>
        public static ColumnOptionType CompileColumnOptionType(BcfProject context, string csCode)
        {
            if (context == null || string.IsNullOrEmpty(csCode))
            {
                return null;
            }

            return context.CompileColumnOptionType(csCode);
        }

        /// <summary>
        /// Uppercases only the first character with the invariant culture and leaves the rest as
        /// is, e.g. orderId becomes OrderId. Null and empty strings come back unchanged.
        /// </summary>
        public static string UpperFirstLetter(string txt)
        {
            if(txt == null)
            {
                return null;
            }
            if(txt.Length == 0)
            {
                return txt;
            }

            if(txt.Length == 1)
            {
                return txt.ToUpperInvariant();
            }

            return txt.Substring(0, 1).ToUpperInvariant() + txt.Substring(1);
        }

        /// <summary>
        /// Lowercases only the first character with the invariant culture, e.g. OrderId becomes
        /// orderId. Null and empty strings come back unchanged.
        /// </summary>
        public static string LowerFirstLetter(string txt)
        {
            if (txt == null)
            {
                return null;
            }
            if (txt.Length == 0)
            {
                return txt;
            }

            if (txt.Length == 1)
            {
                return txt.ToLowerInvariant();
            }

            return txt.Substring(0, 1).ToLowerInvariant() + txt.Substring(1);
        }

        /// <summary>
        /// Pairs types with data by index, drops null types and groups the rest by their C# source
        /// text. When two entries print the same, only the first in array order is kept, with its
        /// data. data must be at least as long as types.
        /// </summary>
        public static Dictionary<BcfType,BcfTypeInfo> CreateTypeInfoDictionary(BcfType[] types, BcfTypeInfo[] data)
        {
            return (from g in (from t in types.Select((t, index) => new {T = t, D = data[index]}) where t.T != null select new {T = t.T, D = t.D}).GroupBy(e => e.T.ToCsCode())
                select new {T = g.First().T, D = g.First().D}).ToDictionary(e => e.T, e => e.D);
        }

        /// <summary>
        /// The trigger sets the named bool column of the same row to true whenever the assigned
        /// string is non-empty. A null or empty value leaves the flag as it is; this trigger never
        /// sets it to false.
        /// </summary>
        public static BcfTrigger<string> CreateSetTrueTrigger(string boolColumnName)
        {
            return new BcfTrigger<string>((cell, value, update) => {
                if(!string.IsNullOrEmpty(value))
                    cell.OwningRow.SetValueObject(boolColumnName, true);
            });
        }

        /// <summary>
        /// Unwraps nested one-dimensional arrays and emits one GetComparer call per level, nested
        /// so that the outermost call is for the first element type. Example: int[][] gives
        /// GetComparer&lt;int[]&gt;(GetComparer&lt;int&gt;()), each call prefixed by the helper
        /// class name. A non-array or multi-dimensional type gives null.
        /// </summary>
        public static string GetArrayComparerCode(BcfType valueType)
        {
            if (valueType.IsInValid())
            {
                return null;
            }

            BcfType elementType = valueType;
            List<BcfType> elements = new List<BcfType>();
            while(elementType.IsArray && ((IArrayTypeSymbol)elementType.TypeSymbol).Rank == 1)
            {
                elementType = elementType.GetElementType();
                elements.Add(elementType);
            }

            if(elements.Count == 0)
            {
                return null;
            }

            // The helper class name is written bare when the project already imports its
            // namespace, and fully qualified otherwise.
            string bhClass = valueType.Context.Namespaces.Contains(typeof(BcfArrayHelper).Namespace) ? typeof(BcfArrayHelper).Name : (typeof(BcfArrayHelper).Namespace + "." + typeof(BcfArrayHelper).Name);
            StringBuilder sb = new StringBuilder();
            foreach(BcfType t in elements)
            {
                sb.Append(string.Format("{0}.GetComparer<{1}>(",bhClass,t.ToCsCode()));
            }

            // One closing parenthesis per opened call balances the nesting.
            sb.Append(new string(')', elements.Count));

            return sb.ToString();
        }

        /// <summary>
        /// Produces content-comparer source by recursion. Arrays and immutable arrays are checked
        /// first; then, for reference types only, read-only dictionaries, dictionaries, sets,
        /// read-only lists and lists, in that order. The first match wins, so a List&lt;T&gt;,
        /// which implements both list interfaces, takes the read-only list path. Other value types
        /// and unmatched types give null.
        /// </summary>
        public static string GetContentEqualityComparisonCode(BcfType valueType)
        {
            if (valueType.IsInValid())
            {
                return null;
            }

            var ctx = valueType.Context;

            if (valueType.IsArray)
            {
                return GetContentEqualityComparisonCodeArray((IArrayTypeSymbol)valueType.TypeSymbol,valueType.Context);
            }

            // Non-array symbols are cast to INamedTypeSymbol; a type-parameter symbol is not one,
            // and the cast throws InvalidCastException.
            INamedTypeSymbol valueInstanceType = (INamedTypeSymbol)valueType.TypeSymbol;

            if (valueInstanceType.Implements(ctx.SpecialTypes.ImmutableArrayT))
            {
                return GetContentEqualityComparisonCodeImmutableArray(valueType);
            }
            else if (!valueType.TypeSymbol.IsValueType)
            {
                if (valueInstanceType.Implements(ctx.SpecialTypes.IReadOnlyDictionaryT2))
                {
                    return GetContentEqualityComparisonCodeReadOnlyDictionary(valueType);
                }
                else if (valueInstanceType.Implements(ctx.SpecialTypes.IDictionaryT2))
                {
                    return GetContentEqualityComparisonCodeDictionary(valueType);
                }
                else if (valueInstanceType.Implements(ctx.SpecialTypes.ISetT))
                {
                    return GetContentEqualityComparisonCodeSet(valueType);
                }
                else if (valueInstanceType.Implements(ctx.SpecialTypes.IReadOnlyListT))
                {
                    return GetContentEqualityComparisonCodeReadOnlyList(valueType);
                }
                else if (valueInstanceType.Implements(ctx.SpecialTypes.IListT))
                {
                    return GetContentEqualityComparisonCodeList(valueType);
                }
            }

            return null;
        }
        
        /// <summary>
        /// The element type comes from the type argument of the first ImmutableArray
        /// implementation, and the element's comparer code is built by a recursive call.
        /// </summary>
        private static string GetContentEqualityComparisonCodeImmutableArray(BcfType valueType)
        {
            var ctx = valueType.Context;
            BcfType elementType = new BcfType(ctx, valueType.TypeSymbol.GetImplementations(valueType.Context.SpecialTypes.ImmutableArrayT).First().TypeArguments[0]);

            string elementContentComparerExpression = GetContentEqualityComparisonCode(elementType);

            return string.Format("{0}<{1}>.FromItemComparison({2})", ctx.WithBusinessModelNamespacePrefixConditional("BcfImmutableArrayContentComparison"), elementType.ToCsCode(), elementContentComparerExpression);
        }
        /// <summary>
        /// The element type is taken from the first read-only list implementation, so a type
        /// implementing it with several arguments uses whichever GetImplementations lists first.
        /// </summary>
        private static string GetContentEqualityComparisonCodeReadOnlyList(BcfType valueType)
        {
            var ctx = valueType.Context;
            BcfType elementType = new BcfType(ctx, valueType.TypeSymbol.GetImplementations(valueType.Context.SpecialTypes.IReadOnlyListT).First().TypeArguments[0]);

            string elementContentComparerExpression = GetContentEqualityComparisonCode(elementType);

            return string.Format("{0}<{1}>.FromItemComparison({2})", ctx.WithBusinessModelNamespacePrefixConditional("BcfReadOnlyListContentComparison"), elementType.ToCsCode(), elementContentComparerExpression);
        }

        /// <summary>
        /// Reached only for list types that do not also implement the read-only list interface,
        /// since that check comes first.
        /// </summary>
        private static string GetContentEqualityComparisonCodeList(BcfType valueType)
        {
            var ctx = valueType.Context;
            BcfType elementType = new BcfType(ctx, valueType.TypeSymbol.GetImplementations(valueType.Context.SpecialTypes.IListT).First().TypeArguments[0]);

            string elementContentComparerExpression = GetContentEqualityComparisonCode(elementType);

            return string.Format("{0}<{1}>.FromItemComparison({2})", ctx.WithBusinessModelNamespacePrefixConditional("BcfListContentComparison"), elementType.ToCsCode(), elementContentComparerExpression);
        }

        /// <summary>
        /// Arrays reuse the read-only list comparison, built from the array's element type.
        /// </summary>
        private static string GetContentEqualityComparisonCodeArray(IArrayTypeSymbol typeSymbol, BcfProject ctx)
        {
            BcfType elementType = new BcfType(ctx, typeSymbol.ElementType);

            string elementContentComparerExpression = GetContentEqualityComparisonCode(elementType);

            return string.Format("{0}<{1}>.FromItemComparison({2})", ctx.WithBusinessModelNamespacePrefixConditional("BcfReadOnlyListContentComparison"), elementType.ToCsCode(), elementContentComparerExpression);
        }

        /// <summary>
        /// Set comparison is built from the element type of the first set implementation.
        /// </summary>
        private static string GetContentEqualityComparisonCodeSet(BcfType valueType)
        {
            var ctx = valueType.Context;
            BcfType elementType = new BcfType(ctx, valueType.TypeSymbol.GetImplementations(valueType.Context.SpecialTypes.ISetT).First().TypeArguments[0]);

            string elementContentComparerExpression = GetContentEqualityComparisonCode(elementType);

            return string.Format("{0}<{1}>.FromItemComparison({2})", ctx.WithBusinessModelNamespacePrefixConditional("BcfSetContentComparison"), elementType.ToCsCode(), elementContentComparerExpression);
        }

        /// <summary>
        /// Key and value comparers are built separately, and either one missing is written as the
        /// literal null.
        /// </summary>
        private static string GetContentEqualityComparisonCodeReadOnlyDictionary(BcfType valueType)
        {
            var ctx = valueType.Context;
            var implementation = valueType.TypeSymbol.GetImplementations(valueType.Context.SpecialTypes.IReadOnlyDictionaryT2).First();
            BcfType keyType = new BcfType(ctx, implementation.TypeArguments[0]);
            BcfType valueType2 = new BcfType(ctx, implementation.TypeArguments[1]);

            string keyContentComparerExpression = GetContentEqualityComparisonCode(keyType);
            string valueContentComparerExpression = GetContentEqualityComparisonCode(valueType2);

            return string.Format("{0}<{1}, {2}>.FromContentComparisons({3}, {4})", ctx.WithBusinessModelNamespacePrefixConditional("BcfReadOnlyDictionaryContentComparison"), keyType.ToCsCode(), valueType2.ToCsCode(), keyContentComparerExpression ?? "null", valueContentComparerExpression ?? "null");
        }

        /// <summary>
        /// Same as the read-only dictionary form, using the first mutable dictionary implementation
        /// and its comparison helper.
        /// </summary>
        private static string GetContentEqualityComparisonCodeDictionary(BcfType valueType)
        {
            var ctx = valueType.Context;
            var implementation = valueType.TypeSymbol.GetImplementations(valueType.Context.SpecialTypes.IDictionaryT2).First();
            BcfType keyType = new BcfType(ctx, implementation.TypeArguments[0]);
            BcfType valueType2 = new BcfType(ctx, implementation.TypeArguments[1]);

            string keyContentComparerExpression = GetContentEqualityComparisonCode(keyType);
            string valueContentComparerExpression = GetContentEqualityComparisonCode(valueType2);

            return string.Format("{0}<{1}, {2}>.FromContentComparisons({3}, {4})", ctx.WithBusinessModelNamespacePrefixConditional("BcfDictionaryContentComparison"), keyType.ToCsCode(), valueType2.ToCsCode(), keyContentComparerExpression ?? "null", valueContentComparerExpression ?? "null");
        }

        /// <summary>
        /// Appends _Copy and, while any row already holds that value in the name column, tries
        /// _Copy1, _Copy2 and so on. The test compares ToString results exactly, so case matters.
        /// Example: Order with Order_Copy and Order_Copy1 taken gives Order_Copy2.
        /// </summary>
        internal static string GenerateNewName(IEnumerable<BcfRow> rows, string originalName, string nameColumnName = "Name")
        {
            string newName = originalName + "_Copy";
            int i = 0;
            while (rows.Any(r => r[nameColumnName]?.ToString() == newName))
            {
                i++;
                newName = originalName + "_Copy" + i.ToString();
            }

            return newName;
        }
    }
}
