/*
 * Static helper functions that each turn the values passed in into one derived value or one
 * validation fault for the dataset setup model. They fall into groups by table (column, parameter,
 * relation, relation column, validator, validator parameter, type info, and four option tables)
 * and end with numbered DataSetTable rules. No fields exist, so no state is shared and the order
 * of calls is free. Some outputs have exactly the type that other functions take, such as the
 * AccessPathParserResult or the manual BcfType. Most bodies forward unchanged to Util or VUtil;
 * the rest pick a manual value over an inferred one, combine flags, or return their argument
 * unchanged.
 */
using System;
using System.Collections.Generic;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Design;
using BcfEditor.Core.Types;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.CodeAnalysis.Text;

namespace BcfEditor.Core.Models
{
  /// <summary>ProjectDataSet</summary>
  public partial class ProjectDataSetSetup : BcfDataSetSetup
  {
    /// <summary>
    /// The four column-table compile wrappers below share the parameter order context, property
    /// type, code and pass them to Util in that same order, so only the Util method differs.
    /// </summary>
    private static BcfExpression ColumnTableDiscardExpressionFunctionBcf(BcfEditor.Core.Types.BcfProject context,BcfEditor.Core.Types.BcfType propertyType,string code)
    {
      return Util.CompileDiscardValueExpression(context, propertyType, code);
    }
    private static BcfExpression ColumnTableTypeConstraintExpressionFunctionBcf(BcfEditor.Core.Types.BcfProject context,BcfEditor.Core.Types.BcfType propertyType,string code)
    {
      return Util.CompileTypeConstraintExpression(context, propertyType, code);
    }
    private static BcfExpression ColumnTableEqualityComparerExpressionFunctionBcf(BcfEditor.Core.Types.BcfProject context,BcfEditor.Core.Types.BcfType propertyType,string code)
    {
      return Util.CompileEqualityComparerExpression(context, propertyType, code);
    }
    private static BcfExpression ColumnTableSequenceExpressionFunctionBcf(BcfEditor.Core.Types.BcfProject context,BcfEditor.Core.Types.BcfType propertyType,string code)
    {
      return Util.CompileSequenceExpression(context, propertyType, code);
    }
    /// <summary>
    /// Resolves the persistence type of a column type by looking it up in the registered type map;
    /// the map is passed in on every call instead of being stored on the class.
    /// </summary>
    private static BcfEditor.Core.Types.BcfType ColumnTablePersistenceTypeFunctionBcf(Dictionary<BcfEditor.Core.Types.BcfType,BcfTypeInfo> registeredTypes,BcfEditor.Core.Types.BcfType type)
    {
      return Util.GetPersistenceType(registeredTypes, type);
    }
    /// <summary>
    /// The "has surrogate" flag comes from Util.HasPersistenceType over the same map and type as
    /// the function above, so both change together if the map changes.
    /// </summary>
    private static bool ColumnTableHasSurrogateFunctionBcf(Dictionary<BcfEditor.Core.Types.BcfType,BcfTypeInfo> registeredTypes,BcfEditor.Core.Types.BcfType type)
    {
      return Util.HasPersistenceType(registeredTypes, type);
    }
    /// <summary>
    /// True only when no function name is given (null or empty) and the column is not included; for
    /// example fn = "" and included = false gives true, while any non-empty fn gives false whatever
    /// included is.
    /// </summary>
    private static bool ColumnTableDangerousUndoFunctionBcf(string fn,bool included)
    {
      return string.IsNullOrEmpty(fn) && !included;
    }
    /// <summary>
    /// Only null falls back to generated comparison code; an empty manual string is returned as is,
    /// so "" overrides the generated code just as a real snippet would.
    /// </summary>
    private static string ColumnTableContentComparerCsCodeFunctionBcf(string man,BcfEditor.Core.Types.BcfType valueType)
    {
      return man ?? Util.GetContentEqualityComparisonCode(valueType);
    }
    /// <summary>
    /// Compiles the comparison code for the value type; its csCode string has the same type as the
    /// result of the function above, so a manual or generated snippet can be handed straight in.
    /// </summary>
    private static BcfExpression ColumnTableContentComparerExpressionFunctionBcf(BcfEditor.Core.Types.BcfProject ctx,BcfEditor.Core.Types.BcfType valueType,string csCode)
    {
      return Util.CompileContentComparisonExpression(ctx, valueType, csCode);
    }
    /// <summary>
    /// Forwards to Util.Position unchanged; the same one-line wrapper appears for the relation,
    /// relation column, validator, validator parameter, type info and option property tables.
    /// </summary>
    private static int ParameterTablePositionFunctionBcf(List<int> sortedList,int key)
    {
      return Util.Position(sortedList, key);
    }
    /// <summary>
    /// Util.GetAccessPath takes relationStepDistinctRow fifth and relationIds and relationNames
    /// after it, although this method declares relationStepDistinctRow last, so the order must be
    /// kept straight when editing either signature.
    /// </summary>
    private static string ParameterTableAccessPathStringFunctionBcf(string accessPathMan,Guid?[] relationStepRelationIds,int[] relationStepPosition,bool[] relationStepToMany,Guid[] relationIds,string[] relationNames,string targetColumnName,bool[] relationStepDistinctRow)
    {
      return Util.GetAccessPath(accessPathMan, relationStepRelationIds, relationStepPosition, relationStepToMany, relationStepDistinctRow, relationIds, relationNames ,targetColumnName);
    }
    /// <summary>
    /// A null parser result counts as not to-many, so callers get false instead of a
    /// NullReferenceException when no access path has been parsed.
    /// </summary>
    private static bool ParameterTableAccessToManyFunctionBcf(AccessPathParserResult ap)
    {
      return ap != null && ap.ToMany;
    }
    /// <summary>
    /// Hands the access path text, the cell, the owning table id and the ids of parent and child
    /// tables to Util; the validator parameter table has an identical wrapper.
    /// </summary>
    private static AccessPathParserResult ParameterTableAccessPathParserResultFunctionBcf(string accessPath,MelbeBex.BusinessModel.BcfCell cell,Guid tableId,IEnumerable<Guid?> parentTableIds,IEnumerable<Guid?> childTableIds)
    {
      return Util.GetAccessPathParserResult(accessPath, cell, tableId, parentTableIds, childTableIds);
    }
    /// <summary>
    /// The four functions from here on return their argument unchanged, copying the referenced
    /// table and column position and name into this table.
    /// </summary>
    private static int ParameterTableTablePositionFunctionBcf(int SchemaReference)
    {
      return SchemaReference;
    }
    private static string ParameterTableTableNameFunctionBcf(string SchemaReference)
    {
      return SchemaReference;
    }
    private static int ParameterTableColumnPositionFunctionBcf(int SchemaReference)
    {
      return SchemaReference;
    }
    private static string ParameterTableColumnNameFunctionBcf(string SchemaReference)
    {
      return SchemaReference;
    }
    /// <summary>
    /// Compiles the parameter value code against the project and the manual type; the validator
    /// parameter table calls the same Util method.
    /// </summary>
    private static BcfDefaultValueExpression ParameterTableValueExpressionFunctionBcf(string csCode,BcfEditor.Core.Types.BcfProject ctx,BcfEditor.Core.Types.BcfType manType)
    {
      return Util.CompileParameterValueExpression(csCode, ctx, manType);
    }
    /// <summary>
    /// Passes false as the last argument to Util.GetParameterSourceTypeInferred; the validator
    /// parameter version passes true, and that flag is the only difference between the two.
    /// </summary>
    private static BcfEditor.Core.Types.BcfType ParameterTableSourceColumnTypeAltFunctionBcf(AccessPathParserResult accessPath,BcfEditor.Core.Types.BcfProject project,BcfEditor.Core.Types.BcfDefaultValueExpression defaultValue,BcfEditor.Core.Types.BcfType sourceType,string valueFunc)
    {
      return Util.GetParameterSourceTypeInferred(project, accessPath, defaultValue, sourceType, valueFunc, false);
    }
    /// <summary>
    /// Null type yields null code; otherwise the type renders itself through ToCsCode.
    /// </summary>
    private static string ParameterTableSourceColumnTypeAltCsCodeFunctionBcf(BcfEditor.Core.Types.BcfType obj)
    {
      return obj == null ? null : obj.ToCsCode();
    }
    /// <summary>
    /// Decides from the inferred type, the declared type and the parsed access path whether the
    /// parameter starts with a fallback value; the logic lives entirely in Util.InitWithFallback.
    /// </summary>
    private static bool ParameterTableInitWithFallbackFunctionBcf(BcfEditor.Core.Types.BcfType inferredType,BcfEditor.Core.Types.BcfType type,AccessPathParserResult ap)
    {
      return Util.InitWithFallback(inferredType, type, ap);
    }
    /// <summary>
    /// The manual type wins whenever it is non-null, else the inferred type is used; note the
    /// parameters come as inferred, man here but as man, inferred in the validator parameter
    /// version.
    /// </summary>
    private static BcfEditor.Core.Types.BcfType ParameterTableParameterTypeFunctionBcf(BcfEditor.Core.Types.BcfType inferred,BcfEditor.Core.Types.BcfType man)
    {
      return man != null ? man : inferred;
    }
    /// <summary>
    /// Manual code text wins when non-null; otherwise the type's generated code is used, and with
    /// both null the result is null.
    /// </summary>
    private static string ParameterTableParameterTypeCodeFunctionBcf(BcfEditor.Core.Types.BcfType type,string typeManCode)
    {
      return typeManCode ?? (type == null ? null : type.ToCsCode());
    }
    /// <summary>
    /// Null code yields null without calling the compiler, so no manual type means the inferred one
    /// is picked by the parameter type function; an empty string is still passed to
    /// Util.CompileOpenGenericType.
    /// </summary>
    private static BcfEditor.Core.Types.BcfType ParameterTableParameterTypeManFunctionBcf(BcfEditor.Core.Types.BcfProject context,string csCode)
    {
      return csCode == null ? null : Util.CompileOpenGenericType(context, csCode);
    }
    /// <summary>
    /// Compiles through Util.CompileFunctionParameterFunctionExpression; the validator parameter
    /// table instead calls Util.CompileRuleParameterFunctionExpression with the same arguments.
    /// </summary>
    private static BcfExpression ParameterTableFunctionExpressionFunctionBcf(string csCode,BcfEditor.Core.Types.BcfProject context,BcfEditor.Core.Types.BcfType manType)
    {
      return Util.CompileFunctionParameterFunctionExpression(csCode, context, manType);
    }
    /// <summary>
    /// Builds the access path code from the parsed result and the project; a null parse result is
    /// passed through to Util unchanged.
    /// </summary>
    private static string ParameterTableParameterAccessPathCodeFunctionBcf(BcfEditor.Core.Types.AccessPathParserResult apParsed,BcfEditor.Core.Types.BcfProject ctx)
    {
      return Util.GetParameterAccessPathCode(apParsed, ctx);
    }
    private static int RelationTablePositionFunctionBcf(List<int> sortedList,int key)
    {
      return Util.Position(sortedList, key);
    }
    /// <summary>
    /// Passes the previous sorted list to Util.SortedList along with the current sequence numbers,
    /// so the earlier result is available when the new one is built.
    /// </summary>
    private static List<int> RelationTableSortedRelationColumnSequencesFunctionBcf(IEnumerable<int> items,List<int> previousValue)
    {
      return Util.SortedList(items, previousValue);
    }
    /// <summary>
    /// Parent and child table names are copied from the referenced tables without change.
    /// </summary>
    private static string RelationTableParentTableNameFunctionBcf(string reference)
    {
      return reference;
    }
    private static string RelationTableChildTableNameFunctionBcf(string reference)
    {
      return reference;
    }
    /// <summary>
    /// Argument order changes here: nameOverride goes before formatString, and the built-in pattern
    /// "Get{2}Rows" comes last; the other three-name wrappers follow the same layout with their own
    /// pattern.
    /// </summary>
    private static string RelationTableGetChildRowsMethodNameFunctionBcf(string name1,string name2,string name3,string formatString,string nameOverride)
    {
      return Util.NameOverride3(name1,name2,name3,nameOverride,formatString,"Get{2}Rows");
    }
    /// <summary>
    /// Each IsDefault function treats both null and empty as "not overridden", so clearing the
    /// override text restores the default name.
    /// </summary>
    private static bool RelationTableGetChildRowsMethodNameIsDefaultFunctionBcf(string value)
    {
      return string.IsNullOrEmpty(value);
    }
    private static string RelationTableAddChildRowsMethodNameFunctionBcf(string name1,string name2,string name3,string formatString,string nameOverride)
    {
      // Same layout as the child-rows name, with "Add{2}Row" as the built-in pattern.
      return Util.NameOverride3(name1,name2,name3,nameOverride,formatString,"Add{2}Row");
    }
    private static bool RelationTableAddChildRowsMethodNameIsDefaultFunctionBcf(string value)
    {
      return string.IsNullOrEmpty(value);
    }
    private static string RelationTableParentRowPropertyNameFunctionBcf(string name1,string name2,string name3,string formatString,string nameOverride)
    {
      // Same layout, with "{1}Row" as the built-in pattern.
      return Util.NameOverride3(name1,name2,name3,nameOverride,formatString,"{1}Row");
    }
    private static bool RelationTableParentRowPropertyNameIsDefaultFunctionBcf(string value)
    {
      return string.IsNullOrEmpty(value);
    }
    /// <summary>
    /// Nullable Guids are handed on as they are, so null column ids are items too; the previous set
    /// is handed to Util together with the new items.
    /// </summary>
    private static HashSet<Guid?> RelationTableNonUniqueParentColumnIdsFunctionBcf(IEnumerable<Guid?> items,HashSet<Guid?> previousValue)
    {
      return Util.NonUniqueItems(items, previousValue);
    }
    private static HashSet<Guid?> RelationTableNonUniqueChildColumnIdsFunctionBcf(IEnumerable<Guid?> items,HashSet<Guid?> previousValue)
    {
      return Util.NonUniqueItems(items, previousValue);
    }
    /// <summary>
    /// Single-name variant: Util.NameOverride gets the name, override, format and the "{0}Relation"
    /// pattern, with the override before the format as in the three-name wrappers.
    /// </summary>
    private static string RelationTableRelationPropertyNameFunctionBcf(string name,string formatString,string nameOverride)
    {
      return Util.NameOverride(name,nameOverride,formatString,"{0}Relation");
    }
    private static bool RelationTableRelationPropertyNameIsDefaultFunctionBcf(string value)
    {
      return string.IsNullOrEmpty(value);
    }
    /// <summary>
    /// Same layout as the other three-name wrappers, with "Parent{1}RowView" as the built-in
    /// pattern.
    /// </summary>
    private static string RelationTableParentRowViewPropertyNameFunctionBcf(string name1,string name2,string name3,string formatString,string nameOverride)
    {
      return Util.NameOverride3(name1,name2,name3,nameOverride,formatString,"Parent{1}RowView");
    }
    private static bool RelationTableParentRowViewPropertyNameIsDefaultFunctionBcf(string value)
    {
      return string.IsNullOrEmpty(value);
    }
    /// <summary>
    /// The non-short-circuit &amp; on two bools gives the same result as &amp;&amp;: true only when
    /// both flags are true.
    /// </summary>
    private static bool RelationTableAddParentRowViewPropertyFunctionBcf(bool A,bool B)
    {
      return A & B;
    }
    /// <summary>
    /// CreateObject gates everything: with it false the result is false, and with it true either
    /// CreateProperty or ManagePropertyMan is enough, so true, false, true gives true.
    /// </summary>
    private static bool RelationTableManageParentRowViewPropertyFunctionBcf(bool CreateProperty,bool ManagePropertyMan,bool CreateObject)
    {
      return CreateObject && (CreateProperty || ManagePropertyMan);
    }
    /// <summary>
    /// True only when A is true and B is false; for example A = true, B = true gives false.
    /// </summary>
    private static bool RelationTableManageParentRowViewPropertyEnabledFunctionBcf(bool A,bool B)
    {
      return A && !(B);
    }
    private static string RelationTableChildViewPropertyNameFunctionBcf(string name1,string name2,string name3,string formatString,string nameOverride)
    {
      // Built-in pattern "{2}" uses one of the names unchanged, with no prefix or suffix.
      return Util.NameOverride3(name1,name2,name3,nameOverride,formatString,"{2}");
    }
    private static bool RelationTableChildViewPropertyNameIsDefaultFunctionBcf(string value)
    {
      return string.IsNullOrEmpty(value);
    }
    /// <summary>
    /// Same two-flag AND as the parent row view property function.
    /// </summary>
    private static bool RelationTableAddChildViewPropertyFunctionBcf(bool A,bool B)
    {
      return A & B;
    }
    /// <summary>
    /// Same rule as the parent row view: CreateObject must be true and at least one of the other
    /// two flags.
    /// </summary>
    private static bool RelationTableManageChildViewPropertyFunctionBcf(bool CreateProperty,bool ManagePropertyMan,bool CreateObject)
    {
      return CreateObject && (CreateProperty || ManagePropertyMan);
    }
    /// <summary>
    /// Same A &amp;&amp; !B rule as the parent row view enabled flag.
    /// </summary>
    private static bool RelationTableManageChildViewPropertyEnabledFunctionBcf(bool A,bool B)
    {
      return A && !(B);
    }
    /// <summary>
    /// The four typing flags below copy the referenced flag unchanged; the combined flag further
    /// down is true only when both of its inputs are true.
    /// </summary>
    private static bool RelationTableParentTableTypingFunctionBcf(bool reference)
    {
      return reference;
    }
    private static bool RelationTableChildTableTypingFunctionBcf(bool reference)
    {
      return reference;
    }
    private static bool RelationTableParentViewTypingFunctionBcf(bool reference)
    {
      return reference;
    }
    private static bool RelationTableChildViewTypingFunctionBcf(bool reference)
    {
      return reference;
    }
    private static bool RelationTableBothViewTypingFunctionBcf(bool A,bool B)
    {
      return A & B;
    }
    private static int RelationColumnTablePositionFunctionBcf(List<int> sortedList,int key)
    {
      return Util.Position(sortedList, key);
    }
    /// <summary>
    /// Column names and the relation position and name in this table are copied from their
    /// references unchanged.
    /// </summary>
    private static string RelationColumnTableParentColumnNameFunctionBcf(string reference)
    {
      return reference;
    }
    private static string RelationColumnTableChildColumnNameFunctionBcf(string reference)
    {
      return reference;
    }
    private static int RelationColumnTableRelationPositionFunctionBcf(int SchemaReference)
    {
      return SchemaReference;
    }
    private static string RelationColumnTableRelationNameFunctionBcf(string SchemaReference)
    {
      return SchemaReference;
    }
    private static int ValidatorTablePositionFunctionBcf(List<int> sortedList,int key)
    {
      return Util.Position(sortedList, key);
    }
    /// <summary>
    /// Same sorted-list wrapper as the relation table, applied to parameter sequence numbers.
    /// </summary>
    private static List<int> ValidatorTableSortedParameterSequencesFunctionBcf(IEnumerable<int> items,List<int> previousValue)
    {
      return Util.SortedList(items, previousValue);
    }
    /// <summary>
    /// Same non-unique wrapper as the relation table, here over parameter names; null names are
    /// handed to Util like any other item.
    /// </summary>
    private static HashSet<string> ValidatorTableNonUniqueParameterNamesFunctionBcf(IEnumerable<string> items,HashSet<string> previousValue)
    {
      return Util.NonUniqueItems(items, previousValue);
    }
    /// <summary>
    /// tableName is passed to Util.TaggedColumns before tagged and taggedColumnIds, unlike this
    /// method's own order, and the three parallel all-linked arrays are passed first as declared.
    /// </summary>
    private static string ValidatorTableTaggedColumnNamesFunctionBcf(Guid[] allLinkedColumnIds,string[] allLinkedColumnNames,string[] allLinkedTableNames,bool[] tagged,Guid?[] taggedColumnIds,string tableName)
    {
      return Util.TaggedColumns(allLinkedColumnIds, allLinkedColumnNames, allLinkedTableNames, tableName, tagged, taggedColumnIds);
    }
    private static int ValidatorTableTablePositionFunctionBcf(int SchemaReference)
    {
      return SchemaReference;
    }
    private static string ValidatorTableTableNameFunctionBcf(string SchemaReference)
    {
      return SchemaReference;
    }
    private static BcfExpression ValidatorTableAltFunctionCompiledFunctionBcf(BcfEditor.Core.Types.BcfProject context,string code,string[] parameterNames,BcfEditor.Core.Types.BcfType[] parameterTypes,BcfEditor.Core.Types.BcfType returnType)
    {
      // Util.FaultCalculatorExpression takes context, names, types, then code and return type,
      // whereas this method takes code second; keep the mapping when changing either side.
      return Util.FaultCalculatorExpression(context ,parameterNames, parameterTypes, code, returnType);
    }
    private static string ValidatorTableSignatureCodeFunctionBcf(string[] names,BcfEditor.Core.Types.BcfType[] types,BcfEditor.Core.Types.BcfProject ctx)
    {
      // Builds the signature text from the parallel name and type arrays in the order given.
      return Util.SignatureCode(names, types, ctx);
    }
    private static string ValidatorTableRulePropertyNameFunctionBcf(string name,string formatString,string nameOverride)
    {
      // Returns null only when both name and nameOverride are null; with name null and
      // nameOverride "X" the call still goes to Util.NameOverride with the "{0}Column" pattern.
      return (name ?? nameOverride) == null ? null : Util.NameOverride(name, nameOverride, formatString, "{0}Column");
    }
    private static bool ValidatorTableRulePropertyNameAutoFunctionBcf(string value)
    {
      // Null or empty value means the rule property name is generated automatically.
      return string.IsNullOrEmpty(value);
    }
    private static int ValidatorParameterTablePositionFunctionBcf(List<int> sortedList,int key)
    {
      return Util.Position(sortedList, key);
    }
    private static string ValidatorParameterTableAccessPathStringFunctionBcf(string accessPathMan,Guid?[] relationStepRelationIds,int[] relationStepPosition,bool[] relationStepToMany,Guid[] relationIds,string[] relationNames,string targetColumnName,bool[] relationStepDistinctRow)
    {
      return Util.GetAccessPath(accessPathMan, relationStepRelationIds, relationStepPosition, relationStepToMany, relationStepDistinctRow, relationIds, relationNames ,targetColumnName);
    }
    private static bool ValidatorParameterTableAccessToManyFunctionBcf(AccessPathParserResult ap)
    {
      return ap != null && ap.ToMany;
    }
    private static AccessPathParserResult ValidatorParameterTableAccessPathParserResultFunctionBcf(string accessPath,MelbeBex.BusinessModel.BcfCell cell,Guid tableId,IEnumerable<Guid?> parentTableIds,IEnumerable<Guid?> childTableIds)
    {
      return Util.GetAccessPathParserResult(accessPath, cell, tableId, parentTableIds, childTableIds);
    }
    private static int ValidatorParameterTableTablePositionFunctionBcf(int SchemaReference)
    {
      return SchemaReference;
    }
    private static string ValidatorParameterTableTableNameFunctionBcf(string SchemaReference)
    {
      return SchemaReference;
    }
    private static int ValidatorParameterTableValidatorPositionFunctionBcf(int SchemaReference)
    {
      return SchemaReference;
    }
    private static string ValidatorParameterTableValidatorNameFunctionBcf(string SchemaReference)
    {
      return SchemaReference;
    }
    private static BcfDefaultValueExpression ValidatorParameterTableValueExpressionFunctionBcf(string csCode,BcfEditor.Core.Types.BcfProject ctx,BcfEditor.Core.Types.BcfType manType)
    {
      return Util.CompileParameterValueExpression(csCode, ctx, manType);
    }
    private static BcfEditor.Core.Types.BcfType ValidatorParameterTableSourceColumnTypeAltFunctionBcf(AccessPathParserResult accessPath,BcfEditor.Core.Types.BcfProject project,BcfEditor.Core.Types.BcfDefaultValueExpression defaultValue,BcfEditor.Core.Types.BcfType sourceType,string valueFunc)
    {
      // Same as the parameter table version except that true is passed as the last argument to
      // Util.
      return Util.GetParameterSourceTypeInferred(project, accessPath, defaultValue, sourceType, valueFunc,true);
    }
    private static string ValidatorParameterTableSourceColumnTypeAltCsCodeFunctionBcf(BcfEditor.Core.Types.BcfType obj)
    {
      return obj == null ? null : obj.ToCsCode();
    }
    private static bool ValidatorParameterTableInitWithFallbackFunctionBcf(BcfEditor.Core.Types.BcfType inferredType,BcfEditor.Core.Types.BcfType type,AccessPathParserResult ap)
    {
      return Util.InitWithFallback(inferredType, type, ap);
    }
    /// <summary>
    /// Manual type first here, the reverse of the parameter table version; the result is the same:
    /// manual when non-null, else inferred.
    /// </summary>
    private static BcfEditor.Core.Types.BcfType ValidatorParameterTableParameterTypeFunctionBcf(BcfEditor.Core.Types.BcfType man,BcfEditor.Core.Types.BcfType inferred)
    {
      return man != null ? man : inferred;
    }
    private static string ValidatorParameterTableParameterTypeCodeFunctionBcf(BcfEditor.Core.Types.BcfType type,string typeManCode)
    {
      return typeManCode ?? (type == null ? null : type.ToCsCode());
    }
    private static BcfEditor.Core.Types.BcfType ValidatorParameterTableParameterTypeManFunctionBcf(BcfEditor.Core.Types.BcfProject context,string csCode)
    {
      return csCode == null ? null : Util.CompileOpenGenericType(context, csCode);
    }
    private static BcfExpression ValidatorParameterTableFunctionExpressionFunctionBcf(string csCode,BcfEditor.Core.Types.BcfProject context,BcfEditor.Core.Types.BcfType manType)
    {
      return Util.CompileRuleParameterFunctionExpression(csCode, context, manType);
    }
    private static string ValidatorParameterTableParameterAccessPathCodeFunctionBcf(BcfEditor.Core.Types.AccessPathParserResult apParsed,BcfEditor.Core.Types.BcfProject ctx)
    {
      return Util.GetParameterAccessPathCode(apParsed, ctx);
    }
    private static int TypeInfoTablePositionFunctionBcf(List<int> sortedList,int key)
    {
      return Util.Position(sortedList, key);
    }
    /// <summary>
    /// Creates a fresh BcfTypeInfo on every call from the surrogate type and the serialize flag.
    /// </summary>
    private static BcfTypeInfo TypeInfoTableDataFunctionBcf(BcfEditor.Core.Types.BcfType surrogate,bool canSerialize)
    {
      return new BcfTypeInfo(surrogate, canSerialize);
    }
    /// <summary>
    /// Compiles the type code; unlike the parameter manual-type functions there is no null check
    /// before calling Util.
    /// </summary>
    private static BcfEditor.Core.Types.BcfType TypeInfoTableBcfTypeFunctionBcf(BcfEditor.Core.Types.BcfProject context,string csCode)
    {
      return Util.CompileOpenGenericType(context, csCode);
    }
    /// <summary>
    /// Serializable when the manual flag is set or converter code exists; for example false with ""
    /// or null gives false, false with any non-empty code gives true.
    /// </summary>
    private static bool TypeInfoTableCanSerializeFunctionBcf(bool canSerializeMan,string surrogateConverterCode)
    {
      return canSerializeMan || !string.IsNullOrEmpty(surrogateConverterCode);
    }
    private static BcfExpression TypeInfoTableCreateSurrogateConverterExpressionFunctionBcf(string code,BcfEditor.Core.Types.BcfType propertyType,BcfEditor.Core.Types.BcfProject context)
    {
      // Context moves to the front when passed to Util, while this method takes code first.
      return Util.CompileSurrogateConverterExpression(context, propertyType, code);
    }
    private static BcfEditor.Core.Types.BcfType TypeInfoTableSurrogateTypeFunctionBcf(BcfEditor.Core.Types.BcfProject context,string surrogateExpresionCsCode)
    {
      return Util.GetSurrogateType(context, surrogateExpresionCsCode);
    }
    /// <summary>
    /// Each of the four option groups (column, table, rule, relation) repeats the same seven
    /// functions: type compile, default value compile, position, lower and upper first letter,
    /// value compile and value type code pass-through.
    /// </summary>
    private static BcfEditor.Core.Types.BcfType ColumnOptionsPropertyTableIncompleteTypeFunctionBcf(BcfEditor.Core.Types.BcfProject context,string csCode)
    {
      return Util.CompileOpenGenericType(context, csCode);
    }
    /// <summary>
    /// Takes the code first and the type second, the reverse of the project-and-code order of the
    /// type compile function above.
    /// </summary>
    private static BcfDefaultValueExpression ColumnOptionsPropertyTableDefaultValueExpressionFunctionBcf(string csCode,BcfEditor.Core.Types.BcfType type)
    {
      return Util.CompileDefaultValueExpression(csCode, type);
    }
    private static int ColumnOptionsPropertyTablePositionFunctionBcf(List<int> sortedList,int key)
    {
      return Util.Position(sortedList, key);
    }
    private static string ColumnOptionsPropertyTableNameFirstLowerCaseFunctionBcf(string txt)
    {
      return Util.LowerFirstLetter(txt);
    }
    private static string ColumnOptionsPropertyTableNameFirstUpperCaseFunctionBcf(string txt)
    {
      return Util.UpperFirstLetter(txt);
    }
    private static BcfDefaultValueExpression ColumnOptionTableValueExpressionFunctionBcf(string csCode,BcfEditor.Core.Types.BcfType type)
    {
      return Util.CompileDefaultValueExpression(csCode, type);
    }
    private static string ColumnOptionTableValueTypeCodeFunctionBcf(string source)
    {
      return source;
    }
    private static BcfEditor.Core.Types.BcfType TableOptionsPropertyTableIncompleteTypeFunctionBcf(BcfEditor.Core.Types.BcfProject context,string csCode)
    {
      return Util.CompileOpenGenericType(context, csCode);
    }
    private static BcfDefaultValueExpression TableOptionsPropertyTableDefaultValueExpressionFunctionBcf(string csCode,BcfEditor.Core.Types.BcfType type)
    {
      return Util.CompileDefaultValueExpression(csCode, type);
    }
    private static int TableOptionsPropertyTablePositionFunctionBcf(List<int> sortedList,int key)
    {
      return Util.Position(sortedList, key);
    }
    private static string TableOptionsPropertyTableNameFirstLowerCaseFunctionBcf(string txt)
    {
      return Util.LowerFirstLetter(txt);
    }
    private static string TableOptionsPropertyTableNameFirstUpperCaseFunctionBcf(string txt)
    {
      return Util.UpperFirstLetter(txt);
    }
    private static BcfDefaultValueExpression TableOptionTableValueExpressionFunctionBcf(string csCode,BcfEditor.Core.Types.BcfType type)
    {
      return Util.CompileDefaultValueExpression(csCode, type);
    }
    private static string TableOptionTableValueTypeCodeFunctionBcf(string source)
    {
      return source;
    }
    private static BcfEditor.Core.Types.BcfType RuleOptionsPropertyTableIncompleteTypeFunctionBcf(BcfEditor.Core.Types.BcfProject context,string csCode)
    {
      return Util.CompileOpenGenericType(context, csCode);
    }
    private static BcfDefaultValueExpression RuleOptionsPropertyTableDefaultValueExpressionFunctionBcf(string csCode,BcfEditor.Core.Types.BcfType type)
    {
      return Util.CompileDefaultValueExpression(csCode, type);
    }
    private static int RuleOptionsPropertyTablePositionFunctionBcf(List<int> sortedList,int key)
    {
      return Util.Position(sortedList, key);
    }
    private static string RuleOptionsPropertyTableNameFirstLowerCaseFunctionBcf(string txt)
    {
      return Util.LowerFirstLetter(txt);
    }
    private static string RuleOptionsPropertyTableNameFirstUpperCaseFunctionBcf(string txt)
    {
      return Util.UpperFirstLetter(txt);
    }
    private static BcfDefaultValueExpression RuleOptionTableValueExpressionFunctionBcf(string csCode,BcfEditor.Core.Types.BcfType type)
    {
      return Util.CompileDefaultValueExpression(csCode, type);
    }
    private static string RuleOptionTableValueTypeCodeFunctionBcf(string source)
    {
      return source;
    }
    private static BcfEditor.Core.Types.BcfType RelationOptionsPropertyTableIncompleteTypeFunctionBcf(BcfEditor.Core.Types.BcfProject context,string csCode)
    {
      return Util.CompileOpenGenericType(context, csCode);
    }
    private static BcfDefaultValueExpression RelationOptionsPropertyTableDefaultValueExpressionFunctionBcf(string csCode,BcfEditor.Core.Types.BcfType type)
    {
      return Util.CompileDefaultValueExpression(csCode, type);
    }
    private static int RelationOptionsPropertyTablePositionFunctionBcf(List<int> sortedList,int key)
    {
      return Util.Position(sortedList, key);
    }
    private static string RelationOptionsPropertyTableNameFirstLowerCaseFunctionBcf(string txt)
    {
      return Util.LowerFirstLetter(txt);
    }
    private static string RelationOptionsPropertyTableNameFirstUpperCaseFunctionBcf(string txt)
    {
      return Util.UpperFirstLetter(txt);
    }
    private static BcfDefaultValueExpression RelationOptionTableValueExpressionFunctionBcf(string csCode,BcfEditor.Core.Types.BcfType type)
    {
      return Util.CompileDefaultValueExpression(csCode, type);
    }
    private static string RelationOptionTableValueTypeCodeFunctionBcf(string source)
    {
      return source;
    }
    /// <summary>
    /// Whitespace-only text counts as missing here through IsNullOrWhiteSpace, whereas the Enabled
    /// rules below use IsNullOrEmpty and accept "  ".
    /// </summary>
    private static BcfFaultMessage DataSetTable0RuleBcf(string value)
    {
      return (string.IsNullOrWhiteSpace(value)) ? ProjectFaultMessage.Mandatory() : null;
    }
    /// <summary>
    /// Both language flags are handed to VUtil, which decides which language rules the identifier
    /// must meet.
    /// </summary>
    private static BcfFaultMessage DataSetTable1RuleBcf(string value,bool validateCsClassName,bool validateVbClassName)
    {
      return VUtil.CheckIsValidCodeIdentifier(value, validateCsClassName, validateVbClassName);
    }
    /// <summary>
    /// A null result means no fault; with Enabled false the rule never faults, and with it true
    /// only null or empty Value gives Mandatory. Rules 2, 3 and 5 through 15 use this same test.
    /// </summary>
    private static BcfFaultMessage DataSetTable2RuleBcf(string Value,bool Enabled)
    {
      return (!Enabled || !string.IsNullOrEmpty(Value)) ? null : ProjectFaultMessage.Mandatory();
    }
    private static BcfFaultMessage DataSetTable3RuleBcf(string Value,bool Enabled)
    {
      return (!Enabled || !string.IsNullOrEmpty(Value)) ? null : ProjectFaultMessage.Mandatory();
    }
    /// <summary>
    /// Unlike its neighbours this rule has no Enabled flag, so null or empty Value always gives
    /// Mandatory.
    /// </summary>
    private static BcfFaultMessage DataSetTable4RuleBcf(string Value)
    {
      return (!string.IsNullOrEmpty(Value)) ? null : ProjectFaultMessage.Mandatory();
    }
    private static BcfFaultMessage DataSetTable5RuleBcf(string Value,bool Enabled)
    {
      return (!Enabled || !string.IsNullOrEmpty(Value)) ? null : ProjectFaultMessage.Mandatory();
    }
    private static BcfFaultMessage DataSetTable6RuleBcf(string Value,bool Enabled)
    {
      return (!Enabled || !string.IsNullOrEmpty(Value)) ? null : ProjectFaultMessage.Mandatory();
    }
    private static BcfFaultMessage DataSetTable7RuleBcf(string Value,bool Enabled)
    {
      return (!Enabled || !string.IsNullOrEmpty(Value)) ? null : ProjectFaultMessage.Mandatory();
    }
    private static BcfFaultMessage DataSetTable8RuleBcf(string Value,bool Enabled)
    {
      return (!Enabled || !string.IsNullOrEmpty(Value)) ? null : ProjectFaultMessage.Mandatory();
    }
    private static BcfFaultMessage DataSetTable9RuleBcf(string Value,bool Enabled)
    {
      return (!Enabled || !string.IsNullOrEmpty(Value)) ? null : ProjectFaultMessage.Mandatory();
    }
    private static BcfFaultMessage DataSetTable10RuleBcf(string Value,bool Enabled)
    {
      return (!Enabled || !string.IsNullOrEmpty(Value)) ? null : ProjectFaultMessage.Mandatory();
    }
    private static BcfFaultMessage DataSetTable11RuleBcf(string Value,bool Enabled)
    {
      return (!Enabled || !string.IsNullOrEmpty(Value)) ? null : ProjectFaultMessage.Mandatory();
    }
    private static BcfFaultMessage DataSetTable12RuleBcf(string Value,bool Enabled)
    {
      return (!Enabled || !string.IsNullOrEmpty(Value)) ? null : ProjectFaultMessage.Mandatory();
    }
    private static BcfFaultMessage DataSetTable13RuleBcf(string Value,bool Enabled)
    {
      return (!Enabled || !string.IsNullOrEmpty(Value)) ? null : ProjectFaultMessage.Mandatory();
    }
    private static BcfFaultMessage DataSetTable14RuleBcf(string Value,bool Enabled)
    {
      return (!Enabled || !string.IsNullOrEmpty(Value)) ? null : ProjectFaultMessage.Mandatory();
    }
    private static BcfFaultMessage DataSetTable15RuleBcf(string Value,bool Enabled)
    {
      return (!Enabled || !string.IsNullOrEmpty(Value)) ? null : ProjectFaultMessage.Mandatory();
    }
    /// <summary>
    /// Rules 16, 17 and 18 each pass their format string to the same VUtil check for a
    /// one-parameter format string.
    /// </summary>
    private static BcfFaultMessage DataSetTable16RuleBcf(string formatString)
    {
      return VUtil.CheckFormatStringWith1Parameter(formatString);
    }
    private static BcfFaultMessage DataSetTable17RuleBcf(string formatString)
    {
      return VUtil.CheckFormatStringWith1Parameter(formatString);
    }
    private static BcfFaultMessage DataSetTable18RuleBcf(string formatString)
    {
      return VUtil.CheckFormatStringWith1Parameter(formatString);
    }
  }
}
