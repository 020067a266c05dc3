/*
 * Holds the rule functions that check rows of the parameter, relation, relation-column, validator,
 * validator-parameter, type-info and option tables of ProjectDataSetSetup. Every function is
 * private and static and reads only its arguments. Each returns a BcfFaultMessage, with null
 * meaning no fault, so the functions share no state and can be called in any order. A few checks
 * are written inline: mandatory values, membership in a precomputed set of duplicated values, and
 * gates on an enabled flag. The rest forward their arguments to a VUtil check, sometimes
 * reordered, with fixed extra arguments, or with some parameters left unread.
 */
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Design;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using Types = BcfEditor.Core.Types;

namespace BcfEditor.Core.Models
{
    public partial class ProjectDataSetSetup : BcfDataSetSetup
    {
        #region Schema Rule Functions
        /// <summary>
        /// Forwards all eight values to VUtil.CheckAccesPath. The call passes SourceTableId before
        /// ToMany, the reverse of this signature, so a caller must follow this method's order and
        /// not the VUtil one. dep1 and dep2 are passed through as given.
        /// </summary>
        private static BcfFaultMessage ParameterTable3RuleBcf(string AccessPathMan, string AccessPath, Types.AccessPathParserResult AccessPathParserResult, System.Guid? SourceColumnId, bool ToMany, System.Guid? SourceTableId, IEnumerable<System.Guid?> dep1, IEnumerable<System.Guid?> dep2)
        {
            return VUtil.CheckAccesPath(AccessPathMan, AccessPath, AccessPathParserResult, SourceColumnId, SourceTableId, ToMany, dep1, dep2);
        }
        /// <summary>
        /// Passes the name and both language flags unchanged to VUtil.CheckIsValidCodeIdentifier.
        /// The same one-line delegation recurs below for relation, validator, validator-parameter
        /// and option-property names.
        /// </summary>
        private static BcfFaultMessage ParameterTable4RuleBcf(string value, bool validateCsClassName, bool validateVbClassName)
        {
            return VUtil.CheckIsValidCodeIdentifier(value, validateCsClassName, validateVbClassName);
        }
        /// <summary>
        /// Reorders the arguments. Here the suppress flag is third, but
        /// VUtil.CheckCircularReference receives row third and the flag last.
        /// </summary>
        private static BcfFaultMessage ParameterTable5RuleBcf(ModelStructure modelStructure, string accessPathString, bool suppressAvoidableCircularReferenceValidation, BcfRow row)
        {
            return VUtil.CheckCircularReference(modelStructure, accessPathString, row, suppressAvoidableCircularReferenceValidation);
        }
        /// <summary>
        /// Passes the default value expression and its code text to
        /// VUtil.CheckDefaultValueExpression in the same order.
        /// </summary>
        private static BcfFaultMessage ParameterTable6RuleBcf(Types.BcfDefaultValueExpression Expression, string code)
        {
            return VUtil.CheckDefaultValueExpression(Expression, code);
        }
        /// <summary>
        /// Always sends parameterTagging as false. ValidatorParameterTable6RuleBcf instead forwards
        /// the caller's flag to the same VUtil.CheckParameterUnused check.
        /// </summary>
        private static BcfFaultMessage ParameterTable7RuleBcf(Types.BcfExpression altFunctionCompiled, string parameterName)
        {
            return VUtil.CheckParameterUnused(altFunctionCompiled, parameterName, parameterTagging: false);
        }
        /// <summary>
        /// tag is not read. The fourth argument to VUtil.ParameterAssignmentMismatch is the
        /// constant true, so every call from here uses that setting whatever the caller passes.
        /// </summary>
        private static BcfFaultMessage ParameterTable8RuleBcf(Types.BcfType target, Types.BcfType source, bool toMany, string tag)
        {
            return VUtil.ParameterAssignmentMismatch(target, source, toMany, true);
        }
        /// <summary>
        /// A null type yields no fault and skips VUtil.CheckIsDataType, so an unset type passes
        /// here. TypeInfoTable1RuleBcf and the option-property Table4 rules have no such guard and
        /// pass a null type straight to that check.
        /// </summary>
        private static BcfFaultMessage ParameterTable9RuleBcf(Types.BcfType type, string tag)
        {
            if ((type != null))
                return VUtil.CheckIsDataType(type);
            else
                return null;
        }
        /// <summary>
        /// accessPathString is not read. Only the name, the column id and the parsed access path
        /// reach VUtil.CheckParameterNamePreviousValue.
        /// </summary>
        private static BcfFaultMessage ParameterTable10RuleBcf(string parameterName, System.Guid columnId, BcfEditor.Core.Types.AccessPathParserResult accessPath, string accessPathString)
        {
            return VUtil.CheckParameterNamePreviousValue(parameterName, columnId, accessPath);
        }
        /// <summary>
        /// Forwards the compiled expression and its code text to VUtil.CheckExpression, expression
        /// first.
        /// </summary>
        private static BcfFaultMessage ParameterTable11RuleBcf(Types.BcfExpression expression, string code)
        {
            return VUtil.CheckExpression(expression, code);
        }
        /// <summary>
        /// Mandatory check. A null or empty string yields ProjectFaultMessage.Mandatory(). A string
        /// of only spaces passes, because string.IsNullOrEmpty does not trim.
        /// </summary>
        private static BcfFaultMessage RelationTable0RuleBcf(string Value)
        {
            if (!string.IsNullOrEmpty(Value))
                return null;
            else
                return ProjectFaultMessage.Mandatory();
        }
        /// <summary>
        /// Uniqueness check: any value listed in the set is reported with
        /// ProjectFaultMessage.NotUnique(), and a null set flags nothing. Example: with the set
        /// {"A"}, Value "A" gives the fault and "B" gives null. A null Value still reaches
        /// Contains, which HashSet accepts, so it is flagged only if the set itself holds null.
        /// </summary>
        private static BcfFaultMessage RelationTable1RuleBcf(string Value, HashSet<string> NotUniqueSortedList)
        {
            if (((NotUniqueSortedList == null) 
                        || !NotUniqueSortedList.Contains(Value)))
                return null;
            else
                return ProjectFaultMessage.NotUnique();
        }
        /// <summary>
        /// Tag1 is not read. The end table id, the array of column ids and the row go to
        /// VUtil.CheckRelationColumns.
        /// </summary>
        private static BcfFaultMessage RelationTable2RuleBcf(System.Guid? relationEndTableId, System.Guid?[] relationColumnIds, string Tag1, BcfRow row)
        {
            return VUtil.CheckRelationColumns(relationEndTableId, relationColumnIds, row);
        }
        /// <summary>
        /// Same body as RelationTable2RuleBcf, so both rules run the identical check on whatever
        /// end table and column ids each is given.
        /// </summary>
        private static BcfFaultMessage RelationTable3RuleBcf(System.Guid? relationEndTableId, System.Guid?[] relationColumnIds, string Tag1, BcfRow row)
        {
            return VUtil.CheckRelationColumns(relationEndTableId, relationColumnIds, row);
        }
        private static BcfFaultMessage RelationTable4RuleBcf(string value, bool validateCsClassName, bool validateVbClassName)
        {
            return VUtil.CheckIsValidCodeIdentifier(value, validateCsClassName, validateVbClassName);
        }
        /// <summary>
        /// A Guid? with no value gives ProjectFaultMessage.Mandatory(), and any present value
        /// passes. Tag1 is not read.
        /// </summary>
        private static BcfFaultMessage RelationTable5RuleBcf(string Tag1, System.Guid? value)
        {
            if (value.HasValue)
                return null;
            else
                return ProjectFaultMessage.Mandatory();
        }
        /// <summary>
        /// Same body as RelationTable5RuleBcf.
        /// </summary>
        private static BcfFaultMessage RelationTable6RuleBcf(string Tag1, System.Guid? value)
        {
            if (value.HasValue)
                return null;
            else
                return ProjectFaultMessage.Mandatory();
        }
        /// <summary>
        /// RelationTable7, 8 and 9 share one body and differ only in which name value the caller
        /// supplies.
        /// </summary>
        private static BcfFaultMessage RelationTable7RuleBcf(string value, bool validateCsClassName, bool validateVbClassName)
        {
            return VUtil.CheckIsValidCodeIdentifier(value, validateCsClassName, validateVbClassName);
        }
        private static BcfFaultMessage RelationTable8RuleBcf(string value, bool validateCsClassName, bool validateVbClassName)
        {
            return VUtil.CheckIsValidCodeIdentifier(value, validateCsClassName, validateVbClassName);
        }
        private static BcfFaultMessage RelationTable9RuleBcf(string value, bool validateCsClassName, bool validateVbClassName)
        {
            return VUtil.CheckIsValidCodeIdentifier(value, validateCsClassName, validateVbClassName);
        }

        /// <summary>
        /// Checks the XML comment only when enabled is exactly true. Trace: for null,
        /// GetValueOrDefault(false) is false, so true != false holds and null is returned; false
        /// takes the same branch. Only true makes both clauses false and reaches
        /// VUtil.CheckXmlComment. A null flag reaches the null return through either clause.
        /// </summary>
        private static BcfFaultMessage RelationTable10RuleBcf(string xmlComment, bool? enabled)
        {
            if (((bool)true) 
                        != enabled.GetValueOrDefault(false) 
                        || !enabled.HasValue)
                return null;
            else
                return VUtil.CheckXmlComment(xmlComment);
        }
        /// <summary>
        /// When enabled is false no check runs and null is returned. Otherwise the arguments go to
        /// VUtil.CheckBaseTypeMemberNameConflict with the member set first and the class name
        /// second, the reverse of this signature.
        /// </summary>
        private static BcfFaultMessage RelationTable11RuleBcf(string baseTypeClassName, HashSet<string> baseTypeMembers, bool enabled, string name)
        {
            return enabled ? VUtil.CheckBaseTypeMemberNameConflict(baseTypeMembers, baseTypeClassName, name) : null;
        }
        /// <summary>
        /// Same body as RelationTable11RuleBcf.
        /// </summary>
        private static BcfFaultMessage RelationTable12RuleBcf(string baseTypeClassName, HashSet<string> baseTypeMembers, bool enabled, string name)
        {
            return enabled ? VUtil.CheckBaseTypeMemberNameConflict(baseTypeMembers, baseTypeClassName, name) : null;
        }
        /// <summary>
        /// Same body as RelationTable11RuleBcf.
        /// </summary>
        private static BcfFaultMessage RelationTable13RuleBcf(string baseTypeClassName, HashSet<string> baseTypeMembers, bool enabled, string name)
        {
            return enabled ? VUtil.CheckBaseTypeMemberNameConflict(baseTypeMembers, baseTypeClassName, name) : null;
        }
        /// <summary>
        /// Works like RelationTable1RuleBcf, but the set comes first in the signature and the fault
        /// is ProjectFaultMessage.NotUniqueMember(className), which receives the class name.
        /// RelationTable14 to 19 share this exact body.
        /// </summary>
        private static BcfFaultMessage RelationTable14RuleBcf(HashSet<string> NotUniqueSortedList, string Value, string className)
        {
            if (((NotUniqueSortedList == null) 
                        || !NotUniqueSortedList.Contains(Value)))
                return null;
            else
                return ProjectFaultMessage.NotUniqueMember(className);
        }
        private static BcfFaultMessage RelationTable15RuleBcf(HashSet<string> NotUniqueSortedList, string Value, string className)
        {
            if (((NotUniqueSortedList == null) 
                        || !NotUniqueSortedList.Contains(Value)))
                return null;
            else
                return ProjectFaultMessage.NotUniqueMember(className);
        }
        private static BcfFaultMessage RelationTable16RuleBcf(HashSet<string> NotUniqueSortedList, string Value, string className)
        {
            if (((NotUniqueSortedList == null) 
                        || !NotUniqueSortedList.Contains(Value)))
                return null;
            else
                return ProjectFaultMessage.NotUniqueMember(className);
        }
        private static BcfFaultMessage RelationTable17RuleBcf(HashSet<string> NotUniqueSortedList, string Value, string className)
        {
            if (((NotUniqueSortedList == null) 
                        || !NotUniqueSortedList.Contains(Value)))
                return null;
            else
                return ProjectFaultMessage.NotUniqueMember(className);
        }
        private static BcfFaultMessage RelationTable18RuleBcf(HashSet<string> NotUniqueSortedList, string Value, string className)
        {
            if (((NotUniqueSortedList == null) 
                        || !NotUniqueSortedList.Contains(Value)))
                return null;
            else
                return ProjectFaultMessage.NotUniqueMember(className);
        }
        private static BcfFaultMessage RelationTable19RuleBcf(HashSet<string> NotUniqueSortedList, string Value, string className)
        {
            if (((NotUniqueSortedList == null) 
                        || !NotUniqueSortedList.Contains(Value)))
                return null;
            else
                return ProjectFaultMessage.NotUniqueMember(className);
        }
        /// <summary>
        /// x is the maximum, labelled "Max Child Rows", and y is the minimum, labelled "Min Child
        /// Rows"; values and labels go to VUtil.CheckXMustBeGreaterThenOrEqualY in that order.
        /// Example: a max of 1 with a min of 2 reaches the check as x = 1, y = 2, and a max of 3
        /// with a min of 2 as x = 3, y = 2.
        /// </summary>
        private static BcfFaultMessage RelationTable20RuleBcf(int? x, int? y)
        {
            return VUtil.CheckXMustBeGreaterThenOrEqualY(x, y, "Max Child Rows", "Min Child Rows");
        }
        /// <summary>
        /// Reuses the same comparison with a fixed lower bound: the minimum is compared with the
        /// constant 0, labelled "0". A minimum of -1 reaches the check as x = -1, y = 0.
        /// </summary>
        private static BcfFaultMessage RelationTable21RuleBcf(int? x)
        {
            return VUtil.CheckXMustBeGreaterThenOrEqualY(x, (int)0, "Min Child Rows", "0");
        }
        /// <summary>
        /// Compares the maximum with the constant 1, labelled "1". A maximum of 0 reaches the check
        /// as x = 0, y = 1.
        /// </summary>
        private static BcfFaultMessage RelationTable22RuleBcf(int? x)
        {
            return VUtil.CheckXMustBeGreaterThenOrEqualY(x, (int)1, "Max Child Rows", "1");
        }
        /// <summary>
        /// Mandatory check on a relation column id. Tag1 is not read.
        /// </summary>
        private static BcfFaultMessage RelationColumnTable0RuleBcf(System.Guid? Value, string Tag1)
        {
            if (Value.HasValue)
                return null;
            else
                return ProjectFaultMessage.Mandatory();
        }
        /// <summary>
        /// Same body as RelationColumnTable0RuleBcf.
        /// </summary>
        private static BcfFaultMessage RelationColumnTable1RuleBcf(System.Guid? Value, string Tag1)
        {
            if (Value.HasValue)
                return null;
            else
                return ProjectFaultMessage.Mandatory();
        }
        /// <summary>
        /// tag is not read. Only the nullable allow-null flag of the parent key column is
        /// forwarded, so a null flag reaches VUtil.CheckParentKeyColumnNotAllowsNull as null.
        /// </summary>
        private static BcfFaultMessage RelationColumnTable2RuleBcf(bool? parentKeyColumnAllowNull, string tag)
        {
            return VUtil.CheckParentKeyColumnNotAllowsNull(parentKeyColumnAllowNull);
        }
        /// <summary>
        /// Tag1 is an int and is not read. The parent and child key column types go to
        /// VUtil.CheckKeyColumnTypeMismatch, parent first.
        /// </summary>
        private static BcfFaultMessage RelationColumnTable3RuleBcf(Types.BcfType ParentKeyColumnDataType, Types.BcfType ChildKeyColumnDataType, int Tag1)
        {
            return VUtil.CheckKeyColumnTypeMismatch(ParentKeyColumnDataType, ChildKeyColumnDataType);
        }
        /// <summary>
        /// Forwards the child column's allow-null flag and the relation rule to
        /// VUtil.CheckRelationDeleteRule. Tag1 is not read.
        /// </summary>
        private static BcfFaultMessage RelationColumnTable4RuleBcf(bool childColumnAllowNull, BcfRelationRule relationDeleteRule, string Tag1)
        {
            return VUtil.CheckRelationDeleteRule(childColumnAllowNull, relationDeleteRule);
        }
        /// <summary>
        /// Takes the same two inputs as RelationColumnTable4RuleBcf, including the parameter named
        /// relationDeleteRule, and passes them to VUtil.CheckRelationUpdateRule.
        /// </summary>
        private static BcfFaultMessage RelationColumnTable5RuleBcf(bool childColumnAllowNull, BcfRelationRule relationDeleteRule, string Tag1)
        {
            return VUtil.CheckRelationUpdateRule(childColumnAllowNull, relationDeleteRule);
        }
        /// <summary>
        /// tag is not read. The column id and the set of non-unique ids go to
        /// VUtil.CheckRelationColumnIsUniqueInRelation.
        /// </summary>
        private static BcfFaultMessage RelationColumnTable6RuleBcf(string tag, System.Guid? relationColumnId, HashSet<System.Guid?> nonUniqueColumnIds)
        {
            return VUtil.CheckRelationColumnIsUniqueInRelation(relationColumnId, nonUniqueColumnIds);
        }
        /// <summary>
        /// Same body as RelationColumnTable6RuleBcf.
        /// </summary>
        private static BcfFaultMessage RelationColumnTable7RuleBcf(string tag, System.Guid? relationColumnId, HashSet<System.Guid?> nonUniqueColumnIds)
        {
            return VUtil.CheckRelationColumnIsUniqueInRelation(relationColumnId, nonUniqueColumnIds);
        }
        /// <summary>
        /// Same exactly-true gate as RelationTable10RuleBcf, here for a validator's XML comment.
        /// The extra parentheses do not change how the condition evaluates.
        /// </summary>
        private static BcfFaultMessage ValidatorTable0RuleBcf(string xmlComment, bool? enabled)
        {
            if ((((bool)true) 
                        != enabled.GetValueOrDefault(false)) 
                        || !enabled.HasValue)
                return null;
            else
                return VUtil.CheckXmlComment(xmlComment);
        }
        /// <summary>
        /// Forwards the validator expression and its code text to VUtil.CheckExpression.
        /// </summary>
        private static BcfFaultMessage ValidatorTable1RuleBcf(Types.BcfExpression Expression, string code)
        {
            return VUtil.CheckExpression(Expression, code);
        }
        /// <summary>
        /// Mandatory check. A null or empty validator value gives ProjectFaultMessage.Mandatory().
        /// </summary>
        private static BcfFaultMessage ValidatorTable2RuleBcf(string Value)
        {
            if (!string.IsNullOrEmpty(Value))
                return null;
            else
                return ProjectFaultMessage.Mandatory();
        }
        /// <summary>
        /// Unlike the other uniqueness rules, a null value is never flagged here, because the value
        /// == null test returns null before Contains runs. A null set also passes. Example: with
        /// the set {"X"}, "X" gives NotUnique and null gives null.
        /// </summary>
        private static BcfFaultMessage ValidatorTable3RuleBcf(HashSet<string> notUniqueItemsList, string value)
        {
            if (((notUniqueItemsList == null) 
                        || (value == null) 
                        || !notUniqueItemsList.Contains(value)))
                return null;
            else
                return ProjectFaultMessage.NotUnique();
        }
        private static BcfFaultMessage ValidatorTable4RuleBcf(string value, bool validateCsClassName, bool validateVbClassName)
        {
            return VUtil.CheckIsValidCodeIdentifier(value, validateCsClassName, validateVbClassName);
        }
        /// <summary>
        /// Member-uniqueness check with the same shape as RelationTable14RuleBcf, reporting
        /// NotUniqueMember(className).
        /// </summary>
        private static BcfFaultMessage ValidatorTable5RuleBcf(HashSet<string> NotUniqueSortedList, string Value, string className)
        {
            if (((NotUniqueSortedList == null) 
                        || !NotUniqueSortedList.Contains(Value)))
                return null;
            else
                return ProjectFaultMessage.NotUniqueMember(className);
        }
        /// <summary>
        /// Same enabled gate as RelationTable11RuleBcf, though here name comes before enabled in
        /// the signature. The VUtil call still takes the member set, the class name and the name,
        /// in that order.
        /// </summary>
        private static BcfFaultMessage ValidatorTable6RuleBcf(string baseTypeClassName, HashSet<string> baseTypeMembers, string name, bool enabled)
        {
            return enabled ? VUtil.CheckBaseTypeMemberNameConflict(baseTypeMembers, baseTypeClassName, name) : null;
        }
        /// <summary>
        /// Mandatory check on the validator parameter's value.
        /// </summary>
        private static BcfFaultMessage ValidatorParameterTable0RuleBcf(string Value)
        {
            if (!string.IsNullOrEmpty(Value))
                return null;
            else
                return ProjectFaultMessage.Mandatory();
        }
        /// <summary>
        /// Same body as RelationTable1RuleBcf: membership in the set gives NotUnique, and a null
        /// set gives no fault.
        /// </summary>
        private static BcfFaultMessage ValidatorParameterTable1RuleBcf(string Value, HashSet<string> NotUniqueSortedList)
        {
            if (((NotUniqueSortedList == null) 
                        || !NotUniqueSortedList.Contains(Value)))
                return null;
            else
                return ProjectFaultMessage.NotUnique();
        }
        /// <summary>
        /// Turns fn into an int flag: null or empty gives 0, and any other text, for example "f",
        /// gives 1. That int is the third argument to VUtil.CheckAccessPathOrValueAssigned, after
        /// the access path and the value.
        /// </summary>
        private static BcfFaultMessage ValidatorParameterTable2RuleBcf(string AccessPath, string Value, string fn)
        {
            return VUtil.CheckAccessPathOrValueAssigned(AccessPath, Value, (!string.IsNullOrEmpty(fn) ? 1 : 0));
        }
        /// <summary>
        /// Same body as ParameterTable3RuleBcf, including the swap of SourceTableId and ToMany in
        /// the call.
        /// </summary>
        private static BcfFaultMessage ValidatorParameterTable3RuleBcf(string AccessPathMan, string AccessPath, Types.AccessPathParserResult AccessPathParserResult, System.Guid? SourceColumnId, bool ToMany, System.Guid? SourceTableId, IEnumerable<System.Guid?> dep1, IEnumerable<System.Guid?> dep2)
        {
            return VUtil.CheckAccesPath(AccessPathMan, AccessPath, AccessPathParserResult, SourceColumnId, SourceTableId, ToMany, dep1, dep2);
        }
        private static BcfFaultMessage ValidatorParameterTable4RuleBcf(string value, bool validateCsClassName, bool validateVbClassName)
        {
            return VUtil.CheckIsValidCodeIdentifier(value, validateCsClassName, validateVbClassName);
        }
        /// <summary>
        /// Same delegation as ParameterTable6RuleBcf.
        /// </summary>
        private static BcfFaultMessage ValidatorParameterTable5RuleBcf(Types.BcfDefaultValueExpression Expression, string code)
        {
            return VUtil.CheckDefaultValueExpression(Expression, code);
        }
        /// <summary>
        /// Forwards the caller's parameterTagging flag, where ParameterTable7RuleBcf always fixes
        /// it to false.
        /// </summary>
        private static BcfFaultMessage ValidatorParameterTable6RuleBcf(Types.BcfExpression altFunctionCompiled, string parameterName, bool parameterTagging)
        {
            return VUtil.CheckParameterUnused(altFunctionCompiled, parameterName, parameterTagging);
        }
        /// <summary>
        /// Same as ParameterTable8RuleBcf: tag is not read and the fourth VUtil argument is always
        /// true.
        /// </summary>
        private static BcfFaultMessage ValidatorParameterTable7RuleBcf(Types.BcfType target, Types.BcfType source, bool toMany, string tag)
        {
            return VUtil.ParameterAssignmentMismatch(target, source, toMany, true);
        }
        /// <summary>
        /// Same null guard as ParameterTable9RuleBcf: an unset type passes without calling
        /// VUtil.CheckIsDataType.
        /// </summary>
        private static BcfFaultMessage ValidatorParameterTable8RuleBcf(Types.BcfType type, string tag)
        {
            if ((type != null))
                return VUtil.CheckIsDataType(type);
            else
                return null;
        }
        /// <summary>
        /// Forwards the validator parameter's expression and code text to VUtil.CheckExpression.
        /// </summary>
        private static BcfFaultMessage ValidatorParameterTable9RuleBcf(Types.BcfExpression expression, string code)
        {
            return VUtil.CheckExpression(expression, code);
        }
        /// <summary>
        /// Mandatory check on the type-info value. A null or empty string gives
        /// ProjectFaultMessage.Mandatory().
        /// </summary>
        private static BcfFaultMessage TypeInfoTable0RuleBcf(string value)
        {
            if (!string.IsNullOrEmpty(value))
                return null;
            else
                return ProjectFaultMessage.Mandatory();
        }
        /// <summary>
        /// Has no null guard, unlike ValidatorParameterTable8RuleBcf: the type goes straight to
        /// VUtil.CheckIsDataType whether null or not. tag is not read.
        /// </summary>
        private static BcfFaultMessage TypeInfoTable1RuleBcf(Types.BcfType type, string tag)
        {
            return VUtil.CheckIsDataType(type);
        }
        /// <summary>
        /// Takes code before expression, but calls VUtil.CheckExpression with expression first.
        /// </summary>
        private static BcfFaultMessage TypeInfoTable2RuleBcf(string code, Types.BcfExpression expression)
        {
            return VUtil.CheckExpression(expression, code);
        }
        /// <summary>
        /// Uniqueness check with the set first in the signature. A listed value gives NotUnique,
        /// and a null set flags nothing.
        /// </summary>
        private static BcfFaultMessage TypeInfoTable3RuleBcf(HashSet<string> NotUniqueSortedList, string Value)
        {
            if (((NotUniqueSortedList == null) 
                        || !NotUniqueSortedList.Contains(Value)))
                return null;
            else
                return ProjectFaultMessage.NotUnique();
        }
        /// <summary>
        /// The column, table, rule and relation option-property groups each repeat one pattern of
        /// six rules: an identifier check, a default value expression, two mandatory strings, a
        /// data type check and an XML comment check gated on enabled.
        /// </summary>
        private static BcfFaultMessage ColumnOptionsPropertyTable0RuleBcf(string value, bool validateCsClassName, bool validateVbClassName)
        {
            return VUtil.CheckIsValidCodeIdentifier(value, validateCsClassName, validateVbClassName);
        }
        /// <summary>
        /// Forwards the option property's default value expression and code text unchanged.
        /// </summary>
        private static BcfFaultMessage ColumnOptionsPropertyTable1RuleBcf(Types.BcfDefaultValueExpression expression, string code)
        {
            return VUtil.CheckDefaultValueExpression(expression, code);
        }
        /// <summary>
        /// Mandatory check. A null or empty value gives ProjectFaultMessage.Mandatory(), while text
        /// of only spaces passes.
        /// </summary>
        private static BcfFaultMessage ColumnOptionsPropertyTable2RuleBcf(string value)
        {
            if (!string.IsNullOrEmpty(value))
                return null;
            else
                return ProjectFaultMessage.Mandatory();
        }
        private static BcfFaultMessage ColumnOptionsPropertyTable3RuleBcf(string value)
        {
            if (!string.IsNullOrEmpty(value))
                return null;
            else
                return ProjectFaultMessage.Mandatory();
        }
        /// <summary>
        /// No null guard: the type is always handed to VUtil.CheckIsDataType, and tag is not read.
        /// </summary>
        private static BcfFaultMessage ColumnOptionsPropertyTable4RuleBcf(Types.BcfType type, string tag)
        {
            return VUtil.CheckIsDataType(type);
        }
        /// <summary>
        /// Same exactly-true gate as RelationTable10RuleBcf, with enabled first in this signature.
        /// Only true leads to VUtil.CheckXmlComment; null and false give no fault.
        /// </summary>
        private static BcfFaultMessage ColumnOptionsPropertyTable5RuleBcf(bool? enabled, string xmlComment)
        {
            if (((bool)true) 
                        != enabled.GetValueOrDefault(false) 
                        || !enabled.HasValue)
                return null;
            else
                return VUtil.CheckXmlComment(xmlComment);
        }
        /// <summary>
        /// Takes code before expression, but VUtil.CheckDefaultValueExpression receives expression
        /// first.
        /// </summary>
        private static BcfFaultMessage ColumnOptionTable0RuleBcf(string code, Types.BcfDefaultValueExpression expression)
        {
            return VUtil.CheckDefaultValueExpression(expression, code);
        }
        /// <summary>
        /// Table option properties follow the same six-rule pattern as the column option properties
        /// above.
        /// </summary>
        private static BcfFaultMessage TableOptionsPropertyTable0RuleBcf(string value, bool validateCsClassName, bool validateVbClassName)
        {
            return VUtil.CheckIsValidCodeIdentifier(value, validateCsClassName, validateVbClassName);
        }
        private static BcfFaultMessage TableOptionsPropertyTable1RuleBcf(Types.BcfDefaultValueExpression expression, string code)
        {
            return VUtil.CheckDefaultValueExpression(expression, code);
        }
        private static BcfFaultMessage TableOptionsPropertyTable2RuleBcf(string value)
        {
            if (!string.IsNullOrEmpty(value))
                return null;
            else
                return ProjectFaultMessage.Mandatory();
        }
        private static BcfFaultMessage TableOptionsPropertyTable3RuleBcf(string value)
        {
            if (!string.IsNullOrEmpty(value))
                return null;
            else
                return ProjectFaultMessage.Mandatory();
        }
        /// <summary>
        /// Unguarded data type check; a null type is passed on, and tag is not read.
        /// </summary>
        private static BcfFaultMessage TableOptionsPropertyTable4RuleBcf(Types.BcfType type, string tag)
        {
            return VUtil.CheckIsDataType(type);
        }
        /// <summary>
        /// Only an enabled value of exactly true sends the XML comment to VUtil.CheckXmlComment.
        /// </summary>
        private static BcfFaultMessage TableOptionsPropertyTable5RuleBcf(bool? enabled, string xmlComment)
        {
            if (((bool)true) 
                        != enabled.GetValueOrDefault(false) 
                        || !enabled.HasValue)
                return null;
            else
                return VUtil.CheckXmlComment(xmlComment);
        }
        /// <summary>
        /// Reorders code and expression in the same way as ColumnOptionTable0RuleBcf.
        /// </summary>
        private static BcfFaultMessage TableOptionTable0RuleBcf(string code, Types.BcfDefaultValueExpression expression)
        {
            return VUtil.CheckDefaultValueExpression(expression, code);
        }
        /// <summary>
        /// Rule option properties follow the same six-rule pattern.
        /// </summary>
        private static BcfFaultMessage RuleOptionsPropertyTable0RuleBcf(string value, bool validateCsClassName, bool validateVbClassName)
        {
            return VUtil.CheckIsValidCodeIdentifier(value, validateCsClassName, validateVbClassName);
        }
        private static BcfFaultMessage RuleOptionsPropertyTable1RuleBcf(Types.BcfDefaultValueExpression expression, string code)
        {
            return VUtil.CheckDefaultValueExpression(expression, code);
        }
        private static BcfFaultMessage RuleOptionsPropertyTable2RuleBcf(string value)
        {
            if (!string.IsNullOrEmpty(value))
                return null;
            else
                return ProjectFaultMessage.Mandatory();
        }
        private static BcfFaultMessage RuleOptionsPropertyTable3RuleBcf(string value)
        {
            if (!string.IsNullOrEmpty(value))
                return null;
            else
                return ProjectFaultMessage.Mandatory();
        }
        /// <summary>
        /// Unguarded data type check; tag is not read.
        /// </summary>
        private static BcfFaultMessage RuleOptionsPropertyTable4RuleBcf(Types.BcfType type, string tag)
        {
            return VUtil.CheckIsDataType(type);
        }
        /// <summary>
        /// Same exactly-true gate on enabled before the XML comment is checked.
        /// </summary>
        private static BcfFaultMessage RuleOptionsPropertyTable5RuleBcf(bool? enabled, string xmlComment)
        {
            if (((bool)true) 
                        != enabled.GetValueOrDefault(false) 
                        || !enabled.HasValue)
                return null;
            else
                return VUtil.CheckXmlComment(xmlComment);
        }
        /// <summary>
        /// Reorders code and expression before calling VUtil.CheckDefaultValueExpression.
        /// </summary>
        private static BcfFaultMessage RuleOptionTable0RuleBcf(string code, Types.BcfDefaultValueExpression expression)
        {
            return VUtil.CheckDefaultValueExpression(expression, code);
        }
        /// <summary>
        /// Relation option properties follow the same six-rule pattern.
        /// </summary>
        private static BcfFaultMessage RelationOptionsPropertyTable0RuleBcf(string value, bool validateCsClassName, bool validateVbClassName)
        {
            return VUtil.CheckIsValidCodeIdentifier(value, validateCsClassName, validateVbClassName);
        }
        private static BcfFaultMessage RelationOptionsPropertyTable1RuleBcf(Types.BcfDefaultValueExpression expression, string code)
        {
            return VUtil.CheckDefaultValueExpression(expression, code);
        }
        private static BcfFaultMessage RelationOptionsPropertyTable2RuleBcf(string value)
        {
            if (!string.IsNullOrEmpty(value))
                return null;
            else
                return ProjectFaultMessage.Mandatory();
        }
        private static BcfFaultMessage RelationOptionsPropertyTable3RuleBcf(string value)
        {
            if (!string.IsNullOrEmpty(value))
                return null;
            else
                return ProjectFaultMessage.Mandatory();
        }
        /// <summary>
        /// Unguarded data type check; tag is not read.
        /// </summary>
        private static BcfFaultMessage RelationOptionsPropertyTable4RuleBcf(Types.BcfType type, string tag)
        {
            return VUtil.CheckIsDataType(type);
        }
        /// <summary>
        /// Same exactly-true gate: null and false give no fault, and true checks the XML comment.
        /// </summary>
        private static BcfFaultMessage RelationOptionsPropertyTable5RuleBcf(bool? enabled, string xmlComment)
        {
            if (((bool)true) 
                        != enabled.GetValueOrDefault(false) 
                        || !enabled.HasValue)
                return null;
            else
                return VUtil.CheckXmlComment(xmlComment);
        }
        /// <summary>
        /// Reorders code and expression before calling VUtil.CheckDefaultValueExpression, like the
        /// other option-table rules.
        /// </summary>
        private static BcfFaultMessage RelationOptionTable0RuleBcf(string code, Types.BcfDefaultValueExpression expression)
        {
            return VUtil.CheckDefaultValueExpression(expression, code);
        }
        #endregion
    }
}
