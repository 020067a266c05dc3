/*
 * Validates project settings for an editor and returns a ProjectFaultMessage describing the first
 * problem it finds, or null when the value passes. Every public method is an independent,
 * stateless check. Callers pass in already-compiled Roslyn types and expressions, parser results
 * or plain values, and each check reads them without changing anything. The only shared state is
 * the pair of static code providers used by the identifier checks. Most type checks first call
 * CheckIsSpecialType for the common rules, then add a constructor-shape test of their own. A few
 * messages carry a cell filter delegate instead of applying to every cell.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml;
using BcfEditor.Core.Types;
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using System.CodeDom.Compiler;
using MelbeBex.ViewModel.Forms;
using MelbeBex.ViewModel.Windows;

namespace BcfEditor.Core
{
    internal static class VUtil
    {
        /// <summary>
        /// Returns null for null or empty text. Otherwise the text must parse as the content of a
        /// single XML element. Parser errors become a message that carries the XmlException text as
        /// its format argument.
        /// </summary>
        public static ProjectFaultMessage CheckXmlComment(string xmlComment)
        {
            if (string.IsNullOrEmpty(xmlComment))
                return null;

            XmlDocument xdoc = new XmlDocument();
            try
            {
                // Wrapping the text in a root element lets plain text and several sibling elements
                // load as one document. For example, "a <b>x</b> c" loads, while "a < b" or an
                // unclosed "<b>" throws.
                xdoc.LoadXml("<para>" + xmlComment + "</para>");
            }
            catch (XmlException e)
            {
                return new ProjectFaultMessage(true, false, false, "XML Comment Parser Error: {0}", new object[] { e.Message });
            }

            return null;
        }
        
        /// <summary>
        /// Reports when the workspace has any errors, joining them all into one message separated
        /// by "; ". A null workspace or a null or empty error list yields null.
        /// </summary>
        public static ProjectFaultMessage CheckWorkspace(BcfWorkspace workspace, params string[] fileNames)
        {
             var diags = workspace?.Errors;
            if (diags?.Count >= 1)
            {
                // The filter makes the message apply only to cells whose value object is non-null
                // and has a non-null string form.
                return new ProjectFaultMessage(c => c.GetValueObject()?.ToString() != null, true, false, false, string.Join("; ", diags.ToArray()));
            }

            return null;
        }

        /// <summary>
        /// Created once and shared by both identifier checks, so each validation reuses the same
        /// provider instead of constructing one per call.
        /// </summary>
        private static readonly Microsoft.CSharp.CSharpCodeProvider CsProvider = new Microsoft.CSharp.CSharpCodeProvider();
        private static readonly Microsoft.VisualBasic.VBCodeProvider VbProvider = new Microsoft.VisualBasic.VBCodeProvider();

        /// <summary>
        /// Runs up to three checks in order and stops at the first failure. The
        /// language-independent rule is always applied, then the C# rule and the VB rule only when
        /// their flags are set. Null or empty input passes, so a required-value rule must be
        /// enforced elsewhere.
        /// </summary>
        public static ProjectFaultMessage CheckIsValidCodeIdentifier(string value, bool validateCsClassName, bool validateVbClassName)
        {
            if (string.IsNullOrEmpty(value))
                return null;

            if (!CodeGenerator.IsValidLanguageIndependentIdentifier(value))
            {
                return new ProjectFaultMessage(false, true, false, "invalid identifier");
            }

            if (validateCsClassName && !CsProvider.IsValidIdentifier(value))
            {
                return new ProjectFaultMessage(false, true, false, "invalid identifier (c#)");
            }

            if (validateVbClassName && !VbProvider.IsValidIdentifier(value))
            {
                return new ProjectFaultMessage(false, true, false, "invalid identifier (vb)");
            }

            return null;
        }

        /// <summary>
        /// Splits on '.' and validates each segment with the same three-stage rules as
        /// CheckIsValidCodeIdentifier. Null or empty input as a whole passes, but an empty or blank
        /// segment fails. For example, "A..B" or "A.B." yields an empty segment and returns the
        /// generic namespace message before any language check runs.
        /// </summary>
        public static ProjectFaultMessage CheckIsValidNamespaceIdentifier(string value, bool validateCsClassName, bool validateVbClassName)
        {
            if (string.IsNullOrEmpty(value))
                return null;

            var parts = value.Split('.');
            foreach (var item in parts)
            {
                if (string.IsNullOrWhiteSpace(item))
                {
                    return new ProjectFaultMessage(false, true, false, "invalid namespace definition");
                }

                if (!CodeGenerator.IsValidLanguageIndependentIdentifier(item))
                {
                    return new ProjectFaultMessage(false, true, false, "invalid namespace definition");
                }

                if (validateCsClassName && !CsProvider.IsValidIdentifier(item))
                {
                    return new ProjectFaultMessage(false, true, false, "invalid namespace definition (c#)");
                }

                if (validateVbClassName && !VbProvider.IsValidIdentifier(item))
                {
                    return new ProjectFaultMessage(false, true, false, "invalid namespace definition (vb)");
                }
            }
            
            return null;
        }

        /// <summary>
        /// Reports a parameter only when the compiled function lists it as unused and tagging is
        /// off. A null expression or a null unused list makes the Contains test non-true, so no
        /// message is returned.
        /// </summary>
        public static ProjectFaultMessage CheckParameterUnused(BcfExpression altFunctionCompiled, string parameterName, bool parameterTagging)
        {
            if (altFunctionCompiled?.UnusedParameters?.Contains(parameterName) != true)
                return null;

            if (parameterTagging)
                return null;

            // An empty parameter name is shown as "{not named}". Any other name is quoted, e.g. x
            // becomes 'x'.
            var name = string.IsNullOrEmpty(parameterName) ? "{not named}" : string.Format("'{0}'", parameterName);

            return new ProjectFaultMessage(false, false, true, string.Format("parameter {0} not used", name));
        }

        /// <summary>
        /// Looks the name up among the type's BCF properties by symbol name, with a case-sensitive
        /// comparison. The message is formatted with the subject and the name, e.g. subject
        /// "property" and name "Foo" gives "unknown property 'Foo'". An invalid type or empty name
        /// passes.
        /// </summary>
        public static ProjectFaultMessage CheckParameterUnknown(BcfType functionType, string propertyName, string subject)
        {
            if (functionType.IsInValid() || string.IsNullOrEmpty(propertyName))
                return null;

            // Any exception thrown while reading the properties is swallowed and the check returns
            // null, so a failing lookup never produces a message.
            try
            {
                if (functionType.GetBcfProperties().Values.All(p => p.PropertySymbol.Name != propertyName))
                    return new ProjectFaultMessage(true, false, false, "unknown {0} '{1}'", subject, propertyName);
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Casts the row to ParameterRow, so it must be one; an invalid cast throws. A row found in
        /// the red set always produces a message. A row in the yellow set produces one only when
        /// avoidable-cycle validation is not suppressed, so the red set takes priority when both
        /// contain the row.
        /// </summary>
        public static ProjectFaultMessage CheckCircularReference(ModelStructure modelStructure, string accessPathString, BcfRow row, bool suppressAvoidableCircularReferenceValidation)
        {
            if (modelStructure.RedParameters.ContainsKey((ParameterRow)row))
                return new ProjectFaultMessage(true, false, false, "Parameter Column Association with not avoidable circular reference");

            return (!suppressAvoidableCircularReferenceValidation && modelStructure.YellowParameters.ContainsKey((ParameterRow)row))
                ? new ProjectFaultMessage(false, true, false, "Parameter Column Association with potential circular reference")
                : null;
        }

        /// <summary>
        /// A SetNull update rule is only rejected when the child column is non-nullable. Every
        /// other rule, or a nullable child column, passes.
        /// </summary>
        public static ProjectFaultMessage CheckRelationUpdateRule(bool childColumnAllowNull, BcfRelationRule relationUpdateRule)
        {
            return (!childColumnAllowNull && relationUpdateRule == BcfRelationRule.SetNull)
                ? new ProjectFaultMessage(false, true, false, "Wrong update rule: Child column does not allow null.")
                : null;
        }

        /// <summary>
        /// Applies the same rule to the delete action: SetNull on a non-nullable child column is
        /// reported.
        /// </summary>
        public static ProjectFaultMessage CheckRelationDeleteRule(bool childColumnAllowNull, BcfRelationRule relationDeleteRule)
        {
            return (!childColumnAllowNull && relationDeleteRule == BcfRelationRule.SetNull)
                ? new ProjectFaultMessage(false, true, false, "Wrong delete rule: Child column does not allow null.") 
                : null;
        }

        /// <summary>
        /// Checks that every non-null column id in the relation belongs to the relation's end
        /// table. Null ids in the array are skipped, and a missing end table id or an empty column
        /// list passes.
        /// </summary>
        public static ProjectFaultMessage CheckRelationColumns(Guid? relationEndTableId, Guid?[] relationColumnIds, BcfRow row)
        {
            if (relationEndTableId == null || relationColumnIds == null || relationColumnIds.Length == 0)
                return null;

            var cids = relationColumnIds.Where(c => c != null).Select(c => c.Value);
            // The row must be a RelationRow whose data set contains a table with the end table id,
            // because First throws when no table matches.
            var tablesColumn = ((RelationRow)row).DataSetRow.TableRows.First(t => t.TableId == relationEndTableId).ColumnRows;
            if (cids.Any(cid => !tablesColumn.Select(c => c.ColumnId).Contains(cid)))

            {
                return new ProjectFaultMessage(true, true, false, "table column mismatch");
            }
            return null;
        }

        /// <summary>
        /// Reports when the column id is in the caller-supplied set of ids that occur more than
        /// once in the relation. A null set or a null id passes.
        /// </summary>
        public static ProjectFaultMessage CheckRelationColumnIsUniqueInRelation(Guid? relationColumnId, HashSet<Guid?> nonUniqueColumnIds)
        {
            if (nonUniqueColumnIds == null || relationColumnId == null)
                return null;

            return !nonUniqueColumnIds.Contains(relationColumnId) 
                ? null
                : new ProjectFaultMessage(false, true, true, "key column should be unique in a relation");
        }

        /// <summary>
        /// Flags a column that allows null while its property type is a non-nullable value type,
        /// such as int. An invalid type or allowNull false passes.
        /// </summary>
        public static ProjectFaultMessage CheckPropertyTypeAllowsNull(BcfType propertyType, bool allowNull)
        {
            if (propertyType.IsInValid())
                return null;
            
            if (allowNull)
                if (propertyType.IsNotNullableValueType)
                    return new ProjectFaultMessage(false, true, false, "value type does not allow null");

            return null;
        }

        /// <summary>
        /// Only an explicit true is reported. A false or null value passes.
        /// </summary>
        public static ProjectFaultMessage CheckParentKeyColumnNotAllowsNull(bool? parentKeyColumnAllowNull)
        {
            return parentKeyColumnAllowNull == true
                ? new ProjectFaultMessage(false, true, false, "parent key columns should not allow null")
                : null;
        }

        /// <summary>
        /// Reports parameters that exist while no function text is set. Any function text, or a
        /// null or empty parameter list, passes.
        /// </summary>
        public static ProjectFaultMessage CheckOrphanParameter(Guid[] parameterIds, string altFunction)
        {
            if (!string.IsNullOrEmpty(altFunction))
                return null;

            if (parameterIds == null || parameterIds.Length == 0)
                return null;
            
            return new ProjectFaultMessage(true, false, false, "parameters without function");
        }

        /// <summary>
        /// Asks whether a parent key value can be assigned to the child key type. CanAssignTo takes
        /// the target first, then the source, as ParameterAssignmentMismatch does. Either type
        /// being invalid skips the check.
        /// </summary>
        public static ProjectFaultMessage CheckKeyColumnTypeMismatch(BcfType parentKeyColumnDataType, BcfType childKeyColumnDataType)
        {
            if (parentKeyColumnDataType.IsInValid() || childKeyColumnDataType.IsInValid())
                return null;

            if (parentKeyColumnDataType.Context.CanAssignTo(childKeyColumnDataType, parentKeyColumnDataType))
                return null;

            return new ProjectFaultMessage(false, true, false, "key column type mismatch");
        }

        /// <summary>
        /// Checks that a source value can be assigned to a target. For a single value, a nullable
        /// generic source is first reduced to its underlying type when makeNotNull is set. For a
        /// to-many link into an array target, element types are compared when the whole types are
        /// not assignable. The message shows both types in short C# form.
        /// </summary>
        public static ProjectFaultMessage ParameterAssignmentMismatch(BcfType target, BcfType source, bool toMany, bool makeNotNull = true)
        {
            if (target.IsInValid() || source.IsInValid())
                return null;

            // For a single value, e.g. a source of int? with makeNotNull true, the source is
            // recompiled as int before the assignability test, so an int target passes.
            if (!toMany)
                if (makeNotNull && source.IsNullableGeneric())
                    source = source.Context.CompileOpenGenericType(source.ToNotNullable().ToCsCode());

            if (target.Context.CanAssignTo(target, source))
                return null;

            // A to-many source that does not fit the array type directly is compared element by
            // element. For example, a target of int[] and a source whose element type is int? pass
            // once the element is reduced to int.
            if (toMany && target.TypeSymbol is IArrayTypeSymbol)
            {
                var targetElementType = target.GetElementType();
                var sourceElementType = source.GetElementType();

                if (makeNotNull && sourceElementType.IsNullableGeneric())
                    sourceElementType = sourceElementType.Context.CompileOpenGenericType(sourceElementType.ToNotNullable().ToCsCode());

                if (targetElementType.IsValid() && sourceElementType.IsValid())
                    if (target.Context.CanAssignTo(targetElementType, sourceElementType))
                        return null;
            }

            return new ProjectFaultMessage(false, true, false, string.Format("can not convert {0} to {1}", source.TypeSymbol.ToDisplayString(BcfType.CsCodeShortFormat), target.TypeSymbol.ToDisplayString(BcfType.CsCodeShortFormat)));
        }

        /// <summary>
        /// Shared base check for user-chosen types, applied in a fixed order: compiler diagnostics,
        /// static, inheritance from the special type, default constructor, open generic arguments,
        /// abstractness. The first failure wins. An invalid special type skips everything.
        /// requireUnoundGeneric false demands a fully closed type, while true or null skips that
        /// test. allowAbstract true demands abstract, false demands concrete, and null accepts
        /// either.
        /// </summary>
        public static ProjectFaultMessage CheckIsSpecialType(BcfType type, INamedTypeSymbol specialType, bool requreDefaultConstructor, bool? requireUnoundGeneric, bool? allowAbstract)
        {
            if (specialType.IsInValid())
                return null;

            // Diagnostics are joined with "; " and passed as the format argument, so any braces in
            // them do not disturb the format string.
            if (type.Diagnostics?.Length > 0)
                return new ProjectFaultMessage(true, false, false, "compiler error: {0}", string.Join("; ", type.Diagnostics));

            if (type.TypeSymbol.IsStatic)
                return new ProjectFaultMessage(true, false, false, "non static type required");

            if (!Extensions.IsOrInheritsOrImplements(type.TypeSymbol, specialType))
                return new ProjectFaultMessage(true, false, false, "type must inherit " + type.Context.ToCsCode(specialType));

            if (requreDefaultConstructor)
                if (!type.HasDefaultConstructor)
                    return new ProjectFaultMessage(true, false, false, "default constructor required");

            // Only generic named types are tested. Such a type is rejected if it is unbound or
            // still has a type parameter as an argument, e.g. List<T> inside its own declaration.
            if (requireUnoundGeneric == false)
                if (type.TypeSymbol is INamedTypeSymbol ntsg)
                    if (ntsg.Arity != 0)
                        if (ntsg.IsUnboundGenericType || ntsg.TypeArguments.Any(a => a.TypeKind == TypeKind.TypeParameter))
                            return new ProjectFaultMessage(true, false, false, "missing type argument");

            if (allowAbstract == true)
                if (!type.TypeSymbol.IsAbstract)
                    return new ProjectFaultMessage(true, false, false, "abstract type required");

            if (allowAbstract == false)
                if (type.TypeSymbol.IsAbstract)
                    return new ProjectFaultMessage(true, false, false, "non abstract type required");

            return null;
        }
        
        /// <summary>
        /// After the base rules, the row type's generic definition must declare a non-static
        /// constructor, at least protected, that takes one parameter of the row builder type or a
        /// type derived from it. Open generics are allowed because the base check passes true for
        /// requireUnoundGeneric.
        /// </summary>
        public static ProjectFaultMessage CheckIsRowBase(BcfType type)
        {
            if (type == null)
                return null;

            var testBase = CheckIsSpecialType(type, type.Context.SpecialTypes.Row, false, true, null);
            if (testBase != null)
                return testBase;

            // ConstructedFrom is used so that a closed generic such as MyRow<int> is checked
            // through its generic definition's constructors.
            if (type.TypeSymbol is INamedTypeSymbol its && its.IsValid())
                if (!its.ConstructedFrom.Constructors.Any(c => c.DeclaredAccessibility >= Accessibility.Protected && !c.IsStatic && c.Parameters.Length == 1 && c.Parameters[0].Type.IsOrInherits(type.Context.SpecialTypes.RowBuilder)))
                    return new ProjectFaultMessage(true, false, false, "Accessible constructor(BcfRowBuilder builder) required");

            return null;
        }

        /// <summary>
        /// Same shape as CheckIsRowBase, except the constructor parameter must be exactly the Forms
        /// row view builder. Equals is used rather than IsOrInherits, so a derived builder type
        /// does not match.
        /// </summary>
        public static ProjectFaultMessage CheckIsFormsRowBase(BcfType type)
        {
            if (type == null)
                return null;

            var testBase = CheckIsSpecialType(type, type.Context.SpecialTypes.FormsRowViewBase, false, true, null);
            if (testBase != null)
                return testBase;

            if (type.TypeSymbol is INamedTypeSymbol its && its.IsValid())
                if (!its.ConstructedFrom.Constructors.Any(c => c.DeclaredAccessibility >= Accessibility.Protected && !c.IsStatic && c.Parameters.Length == 1 && c.Parameters[0].Type.Equals(type.Context.SpecialTypes.FormsRowViewBuilder)))
                    return new ProjectFaultMessage(true, false, false, "Accessible constructor(BcfRowViewBuilder builder) required");

            return null;
        }

        /// <summary>
        /// Identical rule to the Forms variant, using the WPF row view base and builder. The
        /// builder again requires an exact type match.
        /// </summary>
        public static ProjectFaultMessage CheckIsWpfRowBase(BcfType type)
        {
            if (type == null)
                return null;

            var testBase = CheckIsSpecialType(type, type.Context.SpecialTypes.WpfRowViewBase, false, true, null);
            if (testBase != null)
                return testBase;

            if (type.TypeSymbol is INamedTypeSymbol its && its.IsValid())
                if (!its.ConstructedFrom.Constructors.Any(c => c.DeclaredAccessibility >= Accessibility.Protected && !c.IsStatic && c.Parameters.Length == 1 && c.Parameters[0].Type.Equals(type.Context.SpecialTypes.WpfRowViewBuilder)))
                    return new ProjectFaultMessage(true, false, false, "Accessible constructor(BcfRowViewBuilder builder) required");

            return null;
        }

        /// <summary>
        /// Table types pass the base rules, then, if generic and unbound, must have exactly two
        /// type parameters. Every constraint on the first parameter must be or derive from the
        /// first constraint of the first type parameter of the library's generic table type. For
        /// example, MyTable&lt;TRow, TOptions&gt; where TRow : SomeRow passes when SomeRow fits
        /// that constraint. A constructor taking the table builder is also required.
        /// </summary>
        public static ProjectFaultMessage CheckIsTableBase(BcfType type)
        {
            if (type == null)
                return null;

            var testBase = CheckIsSpecialType(type, type.Context.SpecialTypes.Table, false, null, null);
            if (testBase != null)
                return testBase;

            var its = type.TypeSymbol as INamedTypeSymbol;

            var tableOfType = type.Context.SpecialTypes.TableOf;
            var tableBuilderType = type.Context.SpecialTypes.TableBuilder;
            if (its.IsValid())
            {
                // The generic-shape test is skipped when the special generic table type is
                // unavailable. The constructor test below likewise runs only when the builder type
                // is known.
                if (its.IsUnboundGenericType && tableOfType != null)
                    if (its.TypeParameters.Length != 2 || !its.TypeParameters[0].ConstraintTypes.All(c => c.IsOrInheritsOrImplements(tableOfType.TypeParameters[0].ConstraintTypes[0])))
                        return new ProjectFaultMessage(true, false, false, "Generic parameters <TRow, TOptions> (where TRow : BcfRow) reqired");


                if (tableBuilderType != null)
                    if (!its.ConstructedFrom.Constructors.Any(c => c.DeclaredAccessibility >= Accessibility.Protected && !c.IsStatic && c.Parameters.Length == 1 && c.Parameters[0].Type.IsOrInherits(tableBuilderType)))
                        return new ProjectFaultMessage(true, false, false, "Accessible constructor(BcfTableBuilder builder) required");
            }

            return null;
        }

        /// <summary>
        /// Like CheckIsTableBase, but an unbound generic view must have exactly one type parameter
        /// that satisfies the row constraint. The constructor must take the Forms table view
        /// builder or a derived type.
        /// </summary>
        public static ProjectFaultMessage CheckIsFormsTableViewBase(BcfType type)
        {
            if (type == null)
                return null;

            var testBase = CheckIsSpecialType(type, type.Context.SpecialTypes.FormsTableViewBase, false, null, null);
            if (testBase != null)
                return testBase;

            var its = type.TypeSymbol as INamedTypeSymbol;
            if (its.IsValid())
            {
                var tableViewBaseOf = type.Context.SpecialTypes.FormsTableViewBaseOf;

                if (its.IsUnboundGenericType && tableViewBaseOf != null)
                    if (its.TypeParameters.Length != 1 || !its.TypeParameters[0].ConstraintTypes.All(c => c.IsOrInheritsOrImplements(tableViewBaseOf.TypeParameters[0].ConstraintTypes[0])))
                        return new ProjectFaultMessage(true, false, false, "Only a single generic parameter (where TRow : BcfRow) allowed");

                var tableViewBuilder = type.Context.SpecialTypes.FormsTableViewBuilder;
                if (tableViewBuilder != null)
                    if (!its.ConstructedFrom.Constructors.Any(c => c.DeclaredAccessibility >= Accessibility.Protected && !c.IsStatic && c.Parameters.Length == 1 && c.Parameters[0].Type.IsOrInherits(tableViewBuilder)))
                        return new ProjectFaultMessage(true, false, false, "Accessible constructor(BcfTableViewBuilder builder) required");
            }

            return null;
        }

        /// <summary>
        /// The WPF variant runs both the generic-shape and constructor tests only when the symbol
        /// is valid and both the WPF generic view type and its builder are known. If either is
        /// missing, only the base rules apply.
        /// </summary>
        public static ProjectFaultMessage CheckIsWpfTableViewBase(BcfType type)
        {
            if (type == null)
                return null;

            var testBase = CheckIsSpecialType(type, type.Context.SpecialTypes.WpfTableViewBase, false, null, null);
            if (testBase != null)
                return testBase;

            var its = type.TypeSymbol as INamedTypeSymbol;

            var tableViewBaseOf = type.Context.SpecialTypes.WpfTableViewBaseOf;
            var tableViewBuilder = type.Context.SpecialTypes.WpfTableViewBuilder;

            if (its.IsValid() && tableViewBaseOf != null && tableViewBuilder != null)
            {
                if (its.IsUnboundGenericType)
                    if (its.TypeParameters.Length != 1 || !its.TypeParameters[0].ConstraintTypes.All(c => c.IsOrInheritsOrImplements(tableViewBaseOf.TypeParameters[0].ConstraintTypes[0])))
                        return new ProjectFaultMessage(true, false, false, "Only a single generic parameter (where TRow : BcfRow) allowed");

                if (!its.ConstructedFrom.Constructors.Any(c => c.DeclaredAccessibility >= Accessibility.Protected && !c.IsStatic && c.Parameters.Length == 1 && c.Parameters[0].Type.IsOrInherits(tableViewBuilder)))
                    return new ProjectFaultMessage(true, false, false, "Accessible constructor(BcfTableViewBuilder builder) required");
            }

            return null;
        }

        /// <summary>
        /// The data set type needs a constructor, at least protected, with exactly two parameters.
        /// The first must be or derive from the data set setup type and the second from the table
        /// factory type. A single-parameter constructor does not satisfy this check.
        /// </summary>
        public static ProjectFaultMessage CheckIsDataSetBase(BcfType type)
        {
            if (type == null)
                return null;

            var testBase = CheckIsSpecialType(type, type.Context.SpecialTypes.DataSet, false, null, null);
            if (testBase != null)
                return testBase;

            if (type.TypeSymbol is INamedTypeSymbol its && its.IsValid())
                if (!its.ConstructedFrom.Constructors.Any(c => c.DeclaredAccessibility >= Accessibility.Protected && !c.IsStatic && c.Parameters.Length == 2 && c.Parameters[0].Type.IsOrInherits(type.Context.SpecialTypes.DataSetSetup) && c.Parameters[1].Type.IsOrInherits(type.Context.SpecialTypes.TableFactory)))
                    return new ProjectFaultMessage(true, false, false, "Accessible constructor(BcfDataSetSetup setup) required");

            return null;
        }

        /// <summary>
        /// These three checks only apply the base rules against their special type, with no
        /// constructor requirement. A null type passes.
        /// </summary>
        public static ProjectFaultMessage CheckIsFaultMessageBase(BcfType type)
        {
            return type == null
                ? null
                : CheckIsSpecialType(type, type.Context.SpecialTypes.FaultMessage, false, null, null);
        }
     
        public static ProjectFaultMessage CheckIsFormsViewManagerBase(BcfType type)
        {
            return type == null
                ? null
                : CheckIsSpecialType(type, type.Context.SpecialTypes.FormsViewManager, false, null, null);
        }

        public static ProjectFaultMessage CheckIsWpfViewManagerBase(BcfType type)
        {
            return type == null
                ? null
                : CheckIsSpecialType(type, type.Context.SpecialTypes.WpfViewManager, false, null, null);
        }

        /// <summary>
        /// Validates a column data type without an inheritance requirement. Compiler diagnostics
        /// are joined with line breaks here. Any type argument that is still a type parameter or an
        /// error type counts as missing, so List&lt;Unknown&gt; fails when Unknown does not
        /// resolve. Static types are rejected last.
        /// </summary>
        public static ProjectFaultMessage CheckIsDataType(BcfType type)
        {
            if (type == null)
                return null;

            if (type.Diagnostics?.Length > 0)
                return new ProjectFaultMessage(true, false, false, "compiler error: {0}", string.Join(Environment.NewLine, type.Diagnostics));

            if (type.TypeSymbol is INamedTypeSymbol its && its.IsValid())
                if (its.TypeArguments.Any(a => a.TypeKind == TypeKind.TypeParameter || a.TypeKind == TypeKind.Error))
                    return new ProjectFaultMessage(true, false, false, "missing type argument");

            if (type.TypeSymbol.IsStatic)
                return new ProjectFaultMessage(true, false, false, "non static type required");

            return null;
        }
     
        /// <summary>
        /// Each read constructs a new message instance rather than returning a shared one.
        /// </summary>
        public static ProjectFaultMessage DoNotExcludeKeyColumnFromUndo
        {
            get { return new ProjectFaultMessage(true, false, false, "Key columns are required for undo/redo"); }
        }

        /// <summary>
        /// Also marked Fatal and created anew on every read.
        /// </summary>
        public static ProjectFaultMessage FreeLicenseExeeded
        {
            get { return new ProjectFaultMessage(true, false, false, "'Free Edition License' is limited to 5 tables") {Fatal = true}; }
        }

        /// <summary>
        /// Validates by formatting with three integer arguments. For example, "{0}-{2}" passes,
        /// while "{3}" or an unbalanced "{0" throws FormatException and is reported. A null format
        /// string makes string.Format throw, which is caught, so null is reported as invalid too.
        /// </summary>
        public static ProjectFaultMessage CheckFormatStringWith3Parameters(string formatString)
        {
            try
            {
                var s = string.Format(formatString, 1, 1, 1);
                return null;
            }
            catch
            {
                // ignored
            }

            return new ProjectFaultMessage(true, false, false, "Invalid FormatString");
        }

        /// <summary>
        /// Same approach with one argument: "{0:N2}" passes, while "{1}" refers past the single
        /// argument and is reported.
        /// </summary>
        public static ProjectFaultMessage CheckFormatStringWith1Parameter(string formatString)
        {
            try
            {
                var s = string.Format(formatString, 1);
                return null;
            }
            catch
            {
                // ignored
            }

            return new ProjectFaultMessage(true, false, false, "Invalid FormatString");
        }

        /// <summary>
        /// Blank names pass. When the file is missing, the fatal flag decides both the Fatal
        /// property and the second constructor flag, which is its inverse, so the two outcomes
        /// carry different flag settings.
        /// </summary>
        public static ProjectFaultMessage CheckFileExists(string fileFullname, bool fatal)
        {
            if (string.IsNullOrWhiteSpace(fileFullname))
            {
                return null;
            }

            if (File.Exists(fileFullname))
            {
                return null;
            }

            return new ProjectFaultMessage(false, !fatal, false, string.Format("File '{0}' not found", fileFullname)) { Fatal = fatal };
        }

        /// <summary>
        /// A default value is demanded only for a non-nullable column with no default value items,
        /// no default code and a valid property type. Any one of those being present skips the
        /// message.
        /// </summary>
        public static ProjectFaultMessage CheckDefaultValueRequired(bool allowNull, string defaultValueCode, int defaultValueCount, BcfType propertyType)
        {
            if (allowNull)
                return null;

            if (defaultValueCount > 0)
                return null;

            if (!string.IsNullOrEmpty(defaultValueCode))
                return null;
            
            if (propertyType.IsInValid())
                return null;

            return new ProjectFaultMessage(false, true, false, "Default value required; enter a default value or add an BcfColumnValueConverter behavior item");
        }

        /// <summary>
        /// Checks that the project references the required library assemblies. The core reference
        /// is tested only when neither Forms nor WPF is requested. The Forms check runs before the
        /// WPF check, so when both are missing only the Forms message is returned. Disabled checks
        /// and a null project pass.
        /// </summary>
        public static ProjectFaultMessage CheckCwReferences(BcfProject typeSystem2, string filename, bool forms, bool wpf, bool fatal, bool enabled)
        {
            if (!enabled)
                return null;

            if (typeSystem2 == null)
                return null;

            if (!forms && !wpf && typeSystem2.BcfCore == null)
                return new ProjectFaultMessage(CheckCwReferencesFilter, fatal, false, false, "missing MelbeBex.BusinessModel.dll reference") { Fatal = fatal };

            if (forms && typeSystem2.BcfForms == null)
                return new ProjectFaultMessage(CheckCwReferencesFilter, false, true, false, "missing MelbeBex.ViewModel.Forms.dll reference");

            if (wpf && typeSystem2.BcfWpf == null)
                return new ProjectFaultMessage(CheckCwReferencesFilter, false, true, false, "missing MelbeBex.ViewModel.Windows.dll reference");

            return null;
        }

        /// <summary>
        /// Cell filter for the reference messages. It returns false for string cells whose value is
        /// null or empty and for bool cells holding false, and true for every other cell, including
        /// a bool cell with a null value.
        /// </summary>
        private static bool CheckCwReferencesFilter(BcfCell cell)
        {
            var t = cell.Column.DataType;
            if (t == typeof(string))
                if (string.IsNullOrEmpty((string)cell.GetValueObject()))
                    return false;

            if (t == typeof(bool))
                if (cell.GetValueObject() != null)
                    if (!(bool)cell.GetValueObject())
                        return false;

            return true;
        }

        /// <summary>
        /// Reports the diagnostics of an already compiled default value expression. Blank code, a
        /// null expression or an empty diagnostic list all pass.
        /// </summary>
        public static ProjectFaultMessage CheckDefaultValueExpression(BcfDefaultValueExpression expression, string code)
        {
            if (string.IsNullOrWhiteSpace(code))
                return null;

            if (expression?.Diagnostics?.Any() != true)
                return null;

            return new ProjectFaultMessage(false, true, false, "Compiler Error:" + string.Join("; ", expression.Diagnostics));
        }

        /// <summary>
        /// This overload compiles the code itself against the return type through CompileDefault,
        /// then reports any diagnostics joined with "; ". An invalid return type skips compilation.
        /// </summary>
        public static ProjectFaultMessage CheckDefaultValueExpression(string code, BcfType returnType)
        {
            if (string.IsNullOrWhiteSpace(code))
                return null;

            if (returnType.IsInValid())
                return null;

            var expression = returnType.CompileDefault(code);

            return expression.Diagnostics?.Any() != true
                ? null
                : new ProjectFaultMessage(false, true, false, "Compiler Error:" + string.Join("; ", expression.Diagnostics));
        }


        /// <summary>
        /// Like the default-value overloads, but the diagnostics alone form the message, with no
        /// "Compiler Error:" prefix.
        /// </summary>
        public static ProjectFaultMessage CheckExpression(BcfExpression expression, string code)
        {
            if (string.IsNullOrWhiteSpace(code))
                return null;

            if (expression?.Diagnostics?.Any() != true)
                return null;

            return new ProjectFaultMessage(false, true, false, string.Join("; ", expression.Diagnostics));
        }

        /// <summary>
        /// The editor version is the assembly version of the assembly that contains this class.
        /// </summary>
        private static Version GetEditorVersion()
        {
            return typeof(VUtil).Assembly.GetName().Version;
        }

        /// <summary>
        /// Compares each referenced BCF library assembly against the editor's version, using major
        /// and minor only, and returns at the first mismatch. An older library gives an update
        /// message formatted as version then identity. A newer library gives a message naming the
        /// needed editor version as "Major.Minor". Differences in build or revision alone produce
        /// no message.
        /// </summary>
        public static ProjectFaultMessage CheckEditorVersion(BcfProject typeSystem2, bool usePrevious)
        {
            if (typeSystem2 == null | usePrevious)
                return null;

            var editorVersion = GetEditorVersion();

            foreach (var assembly in typeSystem2.GetBcfAssemblies())
            {
                var an = assembly.Identity;
                // Older means a lower major, or an equal major with a lower minor. The test below
                // is the mirror image for newer.
                if (an.Version.Major < editorVersion.Major || ((an.Version.Major == editorVersion.Major) && (an.Version.Minor < editorVersion.Minor)))
                {
                    return new ProjectFaultMessage(FilterEditorVersion, false, true, false, string.Format("assembly outdated. please update: v{1} - {0} ", assembly.Identity, assembly.Identity.Version));
                }

                if (an.Version.Major > editorVersion.Major || ((an.Version.Major == editorVersion.Major) && (an.Version.Minor > editorVersion.Minor)))
                {
                    return new ProjectFaultMessage(FilterEditorVersion, true, false, false, "BCF Editor v{0} needed. A referenced BCF Library assembly is newer than this Editor.", an.Version.ToString(2));
                }
            }

            return null;
        }

        /// <summary>
        /// Same cell filter logic as CheckCwReferencesFilter: empty strings and false booleans are
        /// excluded, and all other cells are kept.
        /// </summary>
        private static bool FilterEditorVersion(BcfCell cell)
        {
            var t = cell.Column.DataType;
            if (t == typeof(string))
                if (string.IsNullOrEmpty((string)cell.GetValueObject()))
                    return false;

            if (t == typeof(bool))
                if (cell.GetValueObject() != null)
                    if (!(bool)cell.GetValueObject())
                        return false;

            return true;
        }

        /// <summary>
        /// A non-null manual path always fails. Otherwise the stored parser result must carry no
        /// error and must match the expected column, the table when one is given, and the to-many
        /// flag. The current path text is then reparsed from the stored root table and must pass
        /// the same tests, so a stale stored result cannot hide a changed path. A null stored
        /// result passes.
        /// </summary>
        public static ProjectFaultMessage CheckAccesPath(string accessPathMan, string accessPath, AccessPathParserResult accessPathParserResult, Guid? sourceColumnId, Guid? sourceTableId, bool toMany, object dep1, object dep2)
        {
            if (accessPathMan != null)
                return AccessPathNotRecognized;

            if (accessPathParserResult != null)
            {
                if (!string.IsNullOrEmpty(accessPathParserResult.Error))
                {
                    return new ProjectFaultMessage(false, true, false, accessPathParserResult.Error);
                }

                if (accessPathParserResult.GetColumnId() != sourceColumnId)
                    return AccessPathNotRecognized;

                // The table is compared only when the caller supplies a table id, so a null id
                // accepts a path ending in any table.
                if (sourceTableId.HasValue)
                    if (accessPathParserResult.GetTableId() != sourceTableId)
                        return AccessPathNotRecognized;

                if (accessPathParserResult.ToMany != toMany)
                    return AccessPathNotRecognized;

                var apr = AccessPathParser.Parse(accessPath, accessPathParserResult.RootTable);
                if (apr != null)
                {
                    if (!string.IsNullOrEmpty(apr.Error))
                    {
                        return new ProjectFaultMessage(false, true, false, apr.Error);
                    }

                    if (apr.GetColumnId() != sourceColumnId)
                        return AccessPathNotRecognized;

                    if (sourceTableId.HasValue)
                        if (apr.GetTableId() != sourceTableId)
                            return AccessPathNotRecognized;

                    if (apr.ToMany != toMany)
                        return AccessPathNotRecognized;
                }
            }

            return null;
        }

        /// <summary>
        /// Private shared rejection used by CheckAccesPath. It builds a new instance on each read.
        /// </summary>
        private static ProjectFaultMessage AccessPathNotRecognized
        {
            get { return new ProjectFaultMessage(false, true, false, "access path not recognized"); }
        }

        /// <summary>
        /// Fails only when the access path and the value are both blank and there are no default
        /// value items. A null count counts as zero.
        /// </summary>
        public static ProjectFaultMessage CheckAccessPathOrValueAssigned(string accessPath, string value, int? defaultValueCount)
        {
            return string.IsNullOrWhiteSpace(accessPath) && string.IsNullOrWhiteSpace(value) && (defaultValueCount ?? 0) == 0
                ? new ProjectFaultMessage(true, false, false, "AccessPath or Value must be assigned")
                : null;
        }

        /// <summary>
        /// Warns when a non-nullable value-type property is fed by an expression that is not known
        /// to return a non-null value. The warning is shown only when the expression compiled
        /// without diagnostics, so compile errors are reported by the other checks instead.
        /// </summary>
        public static ProjectFaultMessage CheckFunctionReturnsExplicitNull(BcfType propertyType, BcfExpression expression)
        {
            return
                !propertyType.IsInValid() &&
                propertyType.IsNotNullableValueType &&
                expression != null && !expression.ReturnsExplicitNotNull &&
                expression.Diagnostics?.Any() != true
                ? new ProjectFaultMessage(false, true, false, "Return value may be {null}")
                : null;
        }

        /// <summary>
        /// An access path to the parameter's own column with zero relation steps reads the column's
        /// previous value. In that case the parameter must be named previousValue, compared
        /// case-insensitively, so "PREVIOUSVALUE" is accepted. An empty name or a null path passes.
        /// </summary>
        public static ProjectFaultMessage CheckParameterNamePreviousValue(string parameterName, Guid columnId, AccessPathParserResult accessPath)
        {
            if (!string.IsNullOrEmpty(parameterName))
                if (accessPath != null)
                    if (accessPath.GetColumnId() == columnId && accessPath.RelationStepCount == 0)
                        if (!StringComparer.InvariantCultureIgnoreCase.Equals(parameterName, "previousValue"))
                            return new ProjectFaultMessage(false, true, false, $"'{parameterName}' contains previous result. Rename parameter to 'previousValue' or change 'AccessPath'");

            return null;
        }

        /// <summary>
        /// The set must be non-null, since Contains is called on it directly. The comparison uses
        /// the set's own comparer.
        /// </summary>
        public static ProjectFaultMessage CheckBaseTypeMemberNameConflict(HashSet<string> baseTypeMembers, string baseTypeClassName, string name)
        {
            return baseTypeMembers.Contains(name)
                ? new ProjectFaultMessage(false, true, false, $"Member with the same name is already declared in base type '{baseTypeClassName}'")
                : null;
        }

        /// <summary>
        /// Passes when either value is missing. Otherwise x must be at least y: for example, x 3
        /// and y 5 yields a message, while 5 and 5 passes.
        /// </summary>
        public static ProjectFaultMessage CheckXMustBeGreaterThenOrEqualY(int? x, int? y, string xName, string yName)
        {

            if (!x.HasValue || !y.HasValue)
                return null;

            return x >= y && x.HasValue && y.HasValue
                ? null
                : new ProjectFaultMessage(true, false, false, $"\"{xName}\" must be greater then or equal \"{yName}\".");
        }

        /// <summary>
        /// Warns only when a table generates POCOs and has no primary key.
        /// </summary>
        public static ProjectFaultMessage CheckTableWithPocoShouldHavePk(bool tableHasPrimaryKey, bool tableAddsPoco)
        {
            return !tableHasPrimaryKey && tableAddsPoco
                ? new ProjectFaultMessage(false, true, false, "Tables using pocos should have a primary key.")
                : null;
        }

        /// <summary>
        /// Runs the shared serializability check with POCO-specific messages. It applies only when
        /// POCOs are added, the type is valid and type infos are supplied.
        /// </summary>
        public static ProjectFaultMessage CheckAddPocoTypeIsSerializable(BcfType type, bool addPoco, Dictionary<BcfType, BcfTypeInfo> typeInfos, SerializationKind serializationKind)
        {
            if (!addPoco)
                return null;

            if (type.IsInValid())
                return null;

            if (typeInfos == null)
                return null;

            const string noDataContractMessage = "Type is not a DataContract. IPoco will be an invalid DataContract.";
            const string notSerializableMessage = "Type is not serializable. IPoco will not be serializable.";

            return CheckCanSerialize(type, typeInfos, serializationKind, noDataContractMessage, notSerializableMessage);
        }

        /// <summary>
        /// Runs the same serializability check with undo-specific messages. It applies only when
        /// the column takes part in undo.
        /// </summary>
        public static ProjectFaultMessage CheckIncludeInUndoTypeIsSerializable(BcfType type, bool includeInUndo, Dictionary<BcfType, BcfTypeInfo> typeInfos, SerializationKind serializationKind)
        {
            if (!includeInUndo)
                return null;

            if (type.IsInValid())
                return null;

            if (typeInfos == null)
                return null;
            
            const string noDataContractMessage = "Type is not a DataContract. Can not serialize Undo.";
            const string notSerializableMessage = "Type is not serializable. Can not serialize Undo.";

            return CheckCanSerialize(type, typeInfos, serializationKind, noDataContractMessage, notSerializableMessage);
        }

        /// <summary>
        /// Finds the type's entry by symbol equality. An entry marked serializable passes
        /// immediately. An entry that is not serializable fails without further checks. A type with
        /// no entry falls back to inspecting the symbol: a data contract for NetDataContract, or a
        /// serializable type for Binary. Any other kind throws ArgumentOutOfRangeException.
        /// </summary>
        private static ProjectFaultMessage CheckCanSerialize(BcfType type, Dictionary<BcfType, BcfTypeInfo> typeInfos,  SerializationKind serializationKind, string noDataContractMessage, string notSerializableMessage)
        {
            // Symbol equality is used instead of the dictionary lookup, so an equal type from a
            // different BcfType instance is still found.
            var knownType = typeInfos.Keys.FirstOrDefault(t => t.TypeSymbol.Equals(type.TypeSymbol));

            BcfTypeInfo typeInfo = null;
            if (knownType != null)
                typeInfo = typeInfos[knownType];

            if (typeInfo != null)
                if (typeInfo.IsSerializable)
                    return null;

            switch (serializationKind)
            {
                case SerializationKind.NetDataContract:
                    if (typeInfo == null)
                        if (type.TypeSymbol.IsDataContract(type.Context))
                            return null;
                    
                    return new ProjectFaultMessage(false, true, false, noDataContractMessage);

                case SerializationKind.Binary:
                    if (typeInfo == null)
                        if (type.TypeSymbol.IsSerializable())
                            return null;

                    return new ProjectFaultMessage(false, true, false, notSerializableMessage);

                default:
                    throw new ArgumentOutOfRangeException("serializationKind", serializationKind, null);
            }
        }

        /// <summary>
        /// Warns about a plain, non-computed column excluded from undo, but only when file-based
        /// undo is supported.
        /// </summary>
        public static ProjectFaultMessage CheckUndoExcludedAndNotComputed(bool undoExcluded, bool hasFunction, bool supportsFileUndo)
        {
            return undoExcluded && !hasFunction && supportsFileUndo
                ? new ProjectFaultMessage(false, true, false, "Column is not computed but excluded from undo. Undo row-delete and Redo row-add will set cell-value to column-default when using file undo.")
                : null;
        }

        /// <summary>
        /// Unlike the properties above, this is a method, yet it likewise returns a new message on
        /// every call.
        /// </summary>
        public static ProjectFaultMessage DangerousUndo()
        {
            return new ProjectFaultMessage(false, true, false, "At least on parameter is from a 'not computed and excluded from undo' column. This may cause inconsistent data. Consider exclude this column from undo or include parameter-column in undo.");
        }
    }
}
