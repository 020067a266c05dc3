/*
 * Defines private static validation rules for data set, table, column and parameter settings on
 * the ProjectDataSetSetup partial class. Each rule takes the values and flags passed in and
 * returns null when it finds nothing to report, or a BcfFaultMessage otherwise. Most rules first
 * apply gate flags that can short-circuit to null, then either delegate to a VUtil check and
 * return its result unchanged, or build a fault through ProjectFaultMessage. The rules share no
 * fields or other state, so each can be called alone and in any order.
 */
namespace BcfEditor.Core.Models
{
    using MelbeBex.BusinessModel;
    using MelbeBex.BusinessModel.Design;
    using System.Collections.Generic;
    using System.Linq;
    using BcfEditor.Core.Types;
    using System;

#pragma warning disable CS1591 // missing XML comments

    public partial class ProjectDataSetSetup : BcfDataSetSetup
    {
        /// <summary>
        /// Delegates to the one-parameter format-string check and returns its result as is.
        /// DataSetTable36, 64, 65 and 74 repeat this same logic.
        /// </summary>
        private static BcfFaultMessage DataSetTable19RuleBcf(string formatString)
        {
            return VUtil.CheckFormatStringWith1Parameter(formatString);
        }

        /// <summary>
        /// Uses the three-parameter format-string check rather than the one-parameter one.
        /// DataSetTable21 and 22, and 66 to 68, repeat the same call.
        /// </summary>
        private static BcfFaultMessage DataSetTable20RuleBcf(string formatString)
        {
            return VUtil.CheckFormatStringWith3Parameters(formatString);
        }

        private static BcfFaultMessage DataSetTable21RuleBcf(string formatString)
        {
            return VUtil.CheckFormatStringWith3Parameters(formatString);
        }

        private static BcfFaultMessage DataSetTable22RuleBcf(string formatString)
        {
            return VUtil.CheckFormatStringWith3Parameters(formatString);
        }

        /// <summary>
        /// Forwards the value and both language flags to the code identifier check in the order
        /// received. Rules 24 and 25, TableTable2 to 5 and ColumnTable6 share this body.
        /// </summary>
        private static BcfFaultMessage DataSetTable23RuleBcf(string value, bool validateCsClassName, bool validateVbClassName)
        {
            return VUtil.CheckIsValidCodeIdentifier(value,
            validateCsClassName,
            validateVbClassName);
        }

        private static BcfFaultMessage DataSetTable24RuleBcf(string value, bool validateCsClassName, bool validateVbClassName)
        {
            return VUtil.CheckIsValidCodeIdentifier(value,
            validateCsClassName,
            validateVbClassName);
        }

        private static BcfFaultMessage DataSetTable25RuleBcf(string value, bool validateCsClassName, bool validateVbClassName)
        {
            return VUtil.CheckIsValidCodeIdentifier(value,
            validateCsClassName,
            validateVbClassName);
        }

        /// <summary>
        /// Mandatory check gated by Enabled: when Enabled is false the value is never inspected.
        /// With Enabled true, null or "" gives Mandatory and any other string passes. Rules 28, 31,
        /// 32 and 34 share this logic.
        /// </summary>
        private static BcfFaultMessage DataSetTable26RuleBcf(string Value, bool Enabled)
        {
            if (!Enabled)
                return null;
            // IsNullOrEmpty treats a whitespace-only value such as " " as filled in, so it passes.
            if (!string.IsNullOrEmpty(Value))
                return null;
            return ProjectFaultMessage.Mandatory();
        }

        /// <summary>
        /// Same mandatory test as DataSetTable26, but with no gate, so an empty value is always
        /// reported.
        /// </summary>
        private static BcfFaultMessage DataSetTable27RuleBcf(string Value)
        {
            if (!string.IsNullOrEmpty(Value))
                return null;
            return ProjectFaultMessage.Mandatory();
        }

        private static BcfFaultMessage DataSetTable28RuleBcf(string Value, bool Enabled)
        {
            if (!Enabled)
                return null;
            if (!string.IsNullOrEmpty(Value))
                return null;
            return ProjectFaultMessage.Mandatory();
        }

        /// <summary>
        /// Uniqueness rule. The set is expected to hold the values already found to be duplicated,
        /// so membership alone decides the fault. Rule 30 and several table, column and parameter
        /// rules share this body.
        /// </summary>
        private static BcfFaultMessage DataSetTable29RuleBcf(string Value, HashSet<string> NotUniqueSortedList)
        {
            // A null set means no duplicate list was supplied, and the rule passes without looking
            // at Value.
            if (NotUniqueSortedList == null)
                return null;
            // HashSet<string>.Contains accepts a null Value without throwing; it is treated like
            // any other entry.
            if (!NotUniqueSortedList.Contains(Value))
                return null;
            return ProjectFaultMessage.NotUnique();
        }

        private static BcfFaultMessage DataSetTable30RuleBcf(string Value, HashSet<string> NotUniqueSortedList)
        {
            if (NotUniqueSortedList == null)
                return null;
            if (!NotUniqueSortedList.Contains(Value))
                return null;
            return ProjectFaultMessage.NotUnique();
        }

        private static BcfFaultMessage DataSetTable31RuleBcf(string Value, bool Enabled)
        {
            if (!Enabled)
                return null;
            if (!string.IsNullOrEmpty(Value))
                return null;
            return ProjectFaultMessage.Mandatory();
        }

        private static BcfFaultMessage DataSetTable32RuleBcf(string Value, bool Enabled)
        {
            if (!Enabled)
                return null;
            if (!string.IsNullOrEmpty(Value))
                return null;
            return ProjectFaultMessage.Mandatory();
        }

        /// <summary>
        /// Base type rule. When enabled it delegates to the table base check; tag is received but
        /// not forwarded. Rules 35, 38 and 42 to 47 follow the same gate-then-delegate pattern,
        /// each with its own VUtil check.
        /// </summary>
        private static BcfFaultMessage DataSetTable33RuleBcf(string tag, BcfType type, bool enabled)
        {
            if (!enabled)
                return null;
            return VUtil.CheckIsTableBase(type);
        }

        private static BcfFaultMessage DataSetTable34RuleBcf(string Value, bool Enabled)
        {
            if (!Enabled)
                return null;
            if (!string.IsNullOrEmpty(Value))
                return null;
            return ProjectFaultMessage.Mandatory();
        }

        private static BcfFaultMessage DataSetTable35RuleBcf(string tag, BcfType type, bool enabled)
        {
            if (!enabled)
                return null;
            return VUtil.CheckIsRowBase(type);
        }

        private static BcfFaultMessage DataSetTable36RuleBcf(string formatString)
        {
            return VUtil.CheckFormatStringWith1Parameter(formatString);
        }

        /// <summary>
        /// XML comment check that runs only while enabled is true. A false flag returns null,
        /// whatever the comment text.
        /// </summary>
        private static BcfFaultMessage DataSetTable37RuleBcf(string xmlComment, bool enabled)
        {
            if (!enabled)
                return null;
            return VUtil.CheckXmlComment(xmlComment);
        }

        private static BcfFaultMessage DataSetTable38RuleBcf(string tag, BcfType type, bool enabled)
        {
            if (!enabled)
                return null;
            return VUtil.CheckIsDataSetBase(type);
        }

        /// <summary>
        /// Mandatory check with the gate inverted: it is skipped when Disabled is true rather than
        /// when an Enabled flag is false. Rules 40 and 41 share this body. For example, Disabled
        /// false with Value "" yields Mandatory.
        /// </summary>
        private static BcfFaultMessage DataSetTable39RuleBcf(string Value, bool Disabled)
        {
            if (Disabled)
                return null;
            if (!string.IsNullOrEmpty(Value))
                return null;
            return ProjectFaultMessage.Mandatory();
        }

        private static BcfFaultMessage DataSetTable40RuleBcf(string Value, bool Disabled)
        {
            if (Disabled)
                return null;
            if (!string.IsNullOrEmpty(Value))
                return null;
            return ProjectFaultMessage.Mandatory();
        }

        private static BcfFaultMessage DataSetTable41RuleBcf(string Value, bool Disabled)
        {
            if (Disabled)
                return null;
            if (!string.IsNullOrEmpty(Value))
                return null;
            return ProjectFaultMessage.Mandatory();
        }

        private static BcfFaultMessage DataSetTable42RuleBcf(string tag, BcfType type, bool enabled)
        {
            if (!enabled)
                return null;
            return VUtil.CheckIsFormsTableViewBase(type);
        }

        private static BcfFaultMessage DataSetTable43RuleBcf(string tag, BcfType type, bool enabled)
        {
            if (!enabled)
                return null;
            return VUtil.CheckIsWpfTableViewBase(type);
        }

        private static BcfFaultMessage DataSetTable44RuleBcf(string tag, BcfType type, bool enabled)
        {
            if (!enabled)
                return null;
            return VUtil.CheckIsFormsRowBase(type);
        }

        private static BcfFaultMessage DataSetTable45RuleBcf(string tag, BcfType type, bool enabled)
        {
            if (!enabled)
                return null;
            return VUtil.CheckIsWpfRowBase(type);
        }

        private static BcfFaultMessage DataSetTable46RuleBcf(string tag, BcfType type, bool enabled)
        {
            if (!enabled)
                return null;
            return VUtil.CheckIsFormsViewManagerBase(type);
        }

        private static BcfFaultMessage DataSetTable47RuleBcf(string tag, BcfType type, bool enabled)
        {
            if (!enabled)
                return null;
            return VUtil.CheckIsWpfViewManagerBase(type);
        }

        /// <summary>
        /// Editor version check with the second argument fixed to false. Rules 49 to 51 differ only
        /// in forwarding UsePrevious in that position. Filename is accepted but not passed on.
        /// </summary>
        private static BcfFaultMessage DataSetTable48RuleBcf(BcfProject TypeSystem2, string Filename)
        {
            return VUtil.CheckEditorVersion(TypeSystem2, false);
        }

        private static BcfFaultMessage DataSetTable49RuleBcf(BcfProject TypeSystem2, string Filename, bool UsePrevious)
        {
            return VUtil.CheckEditorVersion(TypeSystem2, UsePrevious);
        }

        private static BcfFaultMessage DataSetTable50RuleBcf(BcfProject TypeSystem2, string Filename, bool UsePrevious)
        {
            return VUtil.CheckEditorVersion(TypeSystem2, UsePrevious);
        }

        private static BcfFaultMessage DataSetTable51RuleBcf(BcfProject TypeSystem2, string Filename, bool UsePrevious)
        {
            return VUtil.CheckEditorVersion(TypeSystem2, UsePrevious);
        }

        /// <summary>
        /// Reference check with the last two flags fixed to true and the first two to false. Rules
        /// 53 to 55 instead pass the caller's Enabled as the last flag.
        /// </summary>
        private static BcfFaultMessage DataSetTable52RuleBcf(BcfProject TypeSystem2, string Filename)
        {
            return VUtil.CheckCwReferences(TypeSystem2, Filename, false, false, true, true);
        }

        /// <summary>
        /// Passes false, false, false, Enabled. Rule 54 sets the first flag and rule 55 the second,
        /// so the three rules differ only in which leading flag is true.
        /// </summary>
        private static BcfFaultMessage DataSetTable53RuleBcf(BcfProject TypeSystem2, string Filename, bool Enabled, bool UsePrevious)
        {
            return VUtil.CheckCwReferences(TypeSystem2, Filename, false, false, false, Enabled);
        }

        private static BcfFaultMessage DataSetTable54RuleBcf(BcfProject TypeSystem2, string Filename, bool Enabled, bool UsePrevious)
        {
            return VUtil.CheckCwReferences(TypeSystem2, Filename, true, false, false, Enabled);
        }

        private static BcfFaultMessage DataSetTable55RuleBcf(BcfProject TypeSystem2, string Filename, bool Enabled, bool UsePrevious)
        {
            return VUtil.CheckCwReferences(TypeSystem2, Filename, false, true, false, Enabled);
        }

        /// <summary>
        /// Yields a fault only for the combination A true and B false. For example, A true and B
        /// true returns null, and A false returns null regardless of B. Rule 57 is identical.
        /// </summary>
        private static BcfFaultMessage DataSetTable56RuleBcf(bool A, bool B)
        {
            if (!A)
                return null;
            if (B)
                return null;
            // Builds the fault directly with fixed flag arguments and message text instead of
            // going through a VUtil helper.
            return new ProjectFaultMessage(false, true, false, "ViewManager requires a typed DataSet");
        }

        private static BcfFaultMessage DataSetTable57RuleBcf(bool A, bool B)
        {
            if (!A)
                return null;
            if (B)
                return null;
            return new ProjectFaultMessage(false, true, false, "ViewManager requires a typed DataSet");
        }

        /// <summary>
        /// File existence check with no gate, passing true as the second argument. Rules 59 to 61
        /// pass false there and add gates.
        /// </summary>
        private static BcfFaultMessage DataSetTable58RuleBcf(string fileFullname, string tag)
        {
            return VUtil.CheckFileExists(fileFullname, true);
        }

        private static BcfFaultMessage DataSetTable59RuleBcf(string fileFullname, string tag, bool enabled, bool disabled)
        {
            // Both gates must allow the check: enabled must be true and disabled false. Enabled
            // true with disabled true is still skipped.
            if ((!enabled) || (disabled))
                return null;
            return VUtil.CheckFileExists(fileFullname, false);
        }

        private static BcfFaultMessage DataSetTable60RuleBcf(string fileFullname, string tag, bool enabled, bool disabled)
        {
            if ((!enabled) || (disabled))
                return null;
            return VUtil.CheckFileExists(fileFullname, false);
        }

        private static BcfFaultMessage DataSetTable61RuleBcf(string fileFullname, string tag, bool enabled, bool disabled)
        {
            if ((!enabled) || (disabled))
                return null;
            return VUtil.CheckFileExists(fileFullname, false);
        }

        /// <summary>
        /// Packs the four project names into one array in the fixed order core, data set, forms,
        /// wpf before checking the workspace. Any code reading the array by position depends on
        /// this order.
        /// </summary>
        private static BcfFaultMessage DataSetTable62RuleBcf(BcfWorkspace workspace, string coreProject, string dataSetProject, string formsProject, string wpfProject)
        {
            return VUtil.CheckWorkspace(workspace, new[] { coreProject, dataSetProject, formsProject, wpfProject });
        }

        /// <summary>
        /// Delegates the base type check for the fault message type directly, with no gate; tag is
        /// not forwarded.
        /// </summary>
        private static BcfFaultMessage DataSetTable63RuleBcf(BcfType type, string tag)
        {
            return VUtil.CheckIsFaultMessageBase(type);
        }

        private static BcfFaultMessage DataSetTable64RuleBcf(string formatString)
        {
            return VUtil.CheckFormatStringWith1Parameter(formatString);
        }

        private static BcfFaultMessage DataSetTable65RuleBcf(string formatString)
        {
            return VUtil.CheckFormatStringWith1Parameter(formatString);
        }

        private static BcfFaultMessage DataSetTable66RuleBcf(string formatString)
        {
            return VUtil.CheckFormatStringWith3Parameters(formatString);
        }

        private static BcfFaultMessage DataSetTable67RuleBcf(string formatString)
        {
            return VUtil.CheckFormatStringWith3Parameters(formatString);
        }

        private static BcfFaultMessage DataSetTable68RuleBcf(string formatString)
        {
            return VUtil.CheckFormatStringWith3Parameters(formatString);
        }

        /// <summary>
        /// Namespace identifier check. Rules 71 to 73 share this body, and rule 70 omits the
        /// Enabled gate.
        /// </summary>
        private static BcfFaultMessage DataSetTable69RuleBcf(bool Enabled, string Value, bool validateCsnames, bool validateVbNames)
        {
            // An empty or null namespace counts as valid here. Only a non-empty value is passed to
            // the identifier check, and only while Enabled is true.
            if ((!Enabled) || (string.IsNullOrEmpty(Value)))
                return null;
            return VUtil.CheckIsValidNamespaceIdentifier(Value, validateCsnames, validateVbNames);
        }

        /// <summary>
        /// Same namespace check with no gate. It still lets an empty value through.
        /// </summary>
        private static BcfFaultMessage DataSetTable70RuleBcf(string Value, bool validateCsnames, bool validateVbNames)
        {
            if (string.IsNullOrEmpty(Value))
                return null;
            return VUtil.CheckIsValidNamespaceIdentifier(Value, validateCsnames, validateVbNames);
        }

        private static BcfFaultMessage DataSetTable71RuleBcf(bool Enabled, string Value, bool validateCsnames, bool validateVbNames)
        {
            if ((!Enabled) || (string.IsNullOrEmpty(Value)))
                return null;
            return VUtil.CheckIsValidNamespaceIdentifier(Value, validateCsnames, validateVbNames);
        }

        private static BcfFaultMessage DataSetTable72RuleBcf(bool Enabled, string Value, bool validateCsnames, bool validateVbNames)
        {
            if ((!Enabled) || (string.IsNullOrEmpty(Value)))
                return null;
            return VUtil.CheckIsValidNamespaceIdentifier(Value, validateCsnames, validateVbNames);
        }

        private static BcfFaultMessage DataSetTable73RuleBcf(bool Enabled, string Value, bool validateCsnames, bool validateVbNames)
        {
            if ((!Enabled) || (string.IsNullOrEmpty(Value)))
                return null;
            return VUtil.CheckIsValidNamespaceIdentifier(Value, validateCsnames, validateVbNames);
        }

        private static BcfFaultMessage DataSetTable74RuleBcf(string formatString)
        {
            return VUtil.CheckFormatStringWith1Parameter(formatString);
        }

        /// <summary>
        /// Table name mandatory rule; ColumnTable0 and 2 and ParameterTable0 repeat it exactly.
        /// </summary>
        private static BcfFaultMessage TableTable0RuleBcf(string Value)
        {
            if (!string.IsNullOrEmpty(Value))
                return null;
            return ProjectFaultMessage.Mandatory();
        }

        /// <summary>
        /// Table-level uniqueness rules in TableTable1, 6, 7, 9, 10 and 11 use the same duplicate
        /// set logic as the data set rules.
        /// </summary>
        private static BcfFaultMessage TableTable1RuleBcf(string Value, HashSet<string> NotUniqueSortedList)
        {
            if (NotUniqueSortedList == null)
                return null;
            if (!NotUniqueSortedList.Contains(Value))
                return null;
            return ProjectFaultMessage.NotUnique();
        }

        private static BcfFaultMessage TableTable2RuleBcf(string value, bool validateCsClassName, bool validateVbClassName)
        {
            return VUtil.CheckIsValidCodeIdentifier(value,
            validateCsClassName,
            validateVbClassName);
        }

        private static BcfFaultMessage TableTable3RuleBcf(string value, bool validateCsClassName, bool validateVbClassName)
        {
            return VUtil.CheckIsValidCodeIdentifier(value,
            validateCsClassName,
            validateVbClassName);
        }

        private static BcfFaultMessage TableTable4RuleBcf(string value, bool validateCsClassName, bool validateVbClassName)
        {
            return VUtil.CheckIsValidCodeIdentifier(value,
            validateCsClassName,
            validateVbClassName);
        }

        private static BcfFaultMessage TableTable5RuleBcf(string value, bool validateCsClassName, bool validateVbClassName)
        {
            return VUtil.CheckIsValidCodeIdentifier(value,
            validateCsClassName,
            validateVbClassName);
        }

        private static BcfFaultMessage TableTable6RuleBcf(string Value, HashSet<string> NotUniqueSortedList)
        {
            if (NotUniqueSortedList == null)
                return null;
            if (!NotUniqueSortedList.Contains(Value))
                return null;
            return ProjectFaultMessage.NotUnique();
        }

        private static BcfFaultMessage TableTable7RuleBcf(string Value, HashSet<string> NotUniqueSortedList)
        {
            if (NotUniqueSortedList == null)
                return null;
            if (!NotUniqueSortedList.Contains(Value))
                return null;
            return ProjectFaultMessage.NotUnique();
        }

        /// <summary>
        /// Like the other uniqueness rules, but the fault is built with the class name, so the
        /// message can identify the class whose member is duplicated.
        /// </summary>
        private static BcfFaultMessage TableTable8RuleBcf(string Value, HashSet<string> NotUniqueSortedList, string className)
        {
            if (NotUniqueSortedList == null)
                return null;
            if (!NotUniqueSortedList.Contains(Value))
                return null;
            return ProjectFaultMessage.NotUniqueMember(className);
        }

        private static BcfFaultMessage TableTable9RuleBcf(string Value, HashSet<string> NotUniqueSortedList)
        {
            if (NotUniqueSortedList == null)
                return null;
            if (!NotUniqueSortedList.Contains(Value))
                return null;
            return ProjectFaultMessage.NotUnique();
        }

        private static BcfFaultMessage TableTable10RuleBcf(string Value, HashSet<string> NotUniqueSortedList)
        {
            if (NotUniqueSortedList == null)
                return null;
            if (!NotUniqueSortedList.Contains(Value))
                return null;
            return ProjectFaultMessage.NotUnique();
        }

        private static BcfFaultMessage TableTable11RuleBcf(string Value, HashSet<string> NotUniqueSortedList)
        {
            if (NotUniqueSortedList == null)
                return null;
            if (!NotUniqueSortedList.Contains(Value))
                return null;
            return ProjectFaultMessage.NotUnique();
        }

        /// <summary>
        /// Count limit for the free edition. Position 4 or lower always passes. For example,
        /// Position 5 under a free edition license returns FreeLicenseExeeded, and Position 5 under
        /// any other license returns null.
        /// </summary>
        private static BcfFaultMessage TableTable12RuleBcf(int Position)
        {
            if (Position <= 4)
                return null;
            // The license is read from the static License.EffectiveLicense each time the rule
            // runs, so the result depends on global state as well as on Position.
            if (!License.EffectiveLicense.IsFreeEdition)
                return null;

            return VUtil.FreeLicenseExeeded;
        }

        /// <summary>
        /// The nullable flag means both null and false skip the check; only an explicit true runs
        /// it. ColumnTable8 shares this body.
        /// </summary>
        private static BcfFaultMessage TableTable13RuleBcf(string xmlComment, bool? enabled)
        {
            if (enabled != true)
                return null;
            return VUtil.CheckXmlComment(xmlComment);
        }

        /// <summary>
        /// Base member name conflict check gated by enabled. The signature order differs from
        /// TableTable15 and 16, but all three forward members, class name and name in the same
        /// order.
        /// </summary>
        private static BcfFaultMessage TableTable14RuleBcf(HashSet<string> baseTypeMembers, string name, string baseTypeClassName, bool enabled)
        {
            if (!enabled)
                return null;
            return VUtil.CheckBaseTypeMemberNameConflict(baseTypeMembers, baseTypeClassName, name);
        }

        private static BcfFaultMessage TableTable15RuleBcf(string baseTypeClassName, HashSet<string> baseTypeMembers, string name, bool enabled)
        {
            if (!enabled)
                return null;
            return VUtil.CheckBaseTypeMemberNameConflict(baseTypeMembers, baseTypeClassName, name);
        }

        private static BcfFaultMessage TableTable16RuleBcf(string baseTypeClassName, HashSet<string> baseTypeMembers, string name, bool enabled)
        {
            if (!enabled)
                return null;
            return VUtil.CheckBaseTypeMemberNameConflict(baseTypeMembers, baseTypeClassName, name);
        }

        /// <summary>
        /// Column name mandatory rule, identical to the table version.
        /// </summary>
        private static BcfFaultMessage ColumnTable0RuleBcf(string Value)
        {
            if (!string.IsNullOrEmpty(Value))
                return null;
            return ProjectFaultMessage.Mandatory();
        }

        /// <summary>
        /// Column uniqueness rule. A null set is treated as nothing to compare against.
        /// </summary>
        private static BcfFaultMessage ColumnTable1RuleBcf(string Value, HashSet<string> NotUniqueSortedList)
        {
            if (NotUniqueSortedList == null)
                return null;
            if (!NotUniqueSortedList.Contains(Value))
                return null;
            return ProjectFaultMessage.NotUnique();
        }

        private static BcfFaultMessage ColumnTable2RuleBcf(string Value)
        {
            if (!string.IsNullOrEmpty(Value))
                return null;
            return ProjectFaultMessage.Mandatory();
        }

        /// <summary>
        /// Data type check with no gate; tag is not forwarded.
        /// </summary>
        private static BcfFaultMessage ColumnTable3RuleBcf(string tag, BcfType type)
        {
            return VUtil.CheckIsDataType(type);
        }

        /// <summary>
        /// Checks the property type against the allowNull flag. Both come straight from the caller;
        /// tag is not used.
        /// </summary>
        private static BcfFaultMessage ColumnTable4RuleBcf(BcfType propertyType, bool allowNull, string tag)
        {
            return VUtil.CheckPropertyTypeAllowsNull(propertyType, allowNull);
        }

        /// <summary>
        /// Passes the parameter id array and the alternative function text straight to the orphan
        /// parameter check.
        /// </summary>
        private static BcfFaultMessage ColumnTable5RuleBcf(Guid[] ParameterIds, string AltFunction)
        {
            return VUtil.CheckOrphanParameter(ParameterIds, AltFunction);
        }

        private static BcfFaultMessage ColumnTable6RuleBcf(string value, bool validateCsClassName, bool validateVbClassName)
        {
            return VUtil.CheckIsValidCodeIdentifier(value,
            validateCsClassName,
            validateVbClassName);
        }

        /// <summary>
        /// Key columns may not carry a function. The fault appears only when both flags are true; a
        /// key column without a function, or a function on a non-key column, passes.
        /// </summary>
        private static BcfFaultMessage ColumnTable7RuleBcf(bool HasFunction, string Tag1, bool IsKeyColumn)
        {
            if (!(IsKeyColumn && HasFunction))
                return null;
            return new ProjectFaultMessage(true, false, false, "key columns do not support functions");
        }

        private static BcfFaultMessage ColumnTable8RuleBcf(string xmlComment, bool? enabled)
        {
            if (enabled != true)
                return null;
            return VUtil.CheckXmlComment(xmlComment);
        }

        /// <summary>
        /// Default value check. The sequence code text is reduced to a count before the call.
        /// </summary>
        private static BcfFaultMessage ColumnTable9RuleBcf(string defaultValueCode, bool allowNull, string tag, BcfType propertyType, string sequenceCode)
        {
            // The third argument is 0 for a null or empty sequenceCode and 1 otherwise. For
            // example, sequenceCode "seq" sends 1, and "" sends 0.
            return VUtil.CheckDefaultValueRequired(allowNull,
                defaultValueCode,
                string.IsNullOrEmpty(sequenceCode) ? 0 : 1,
                propertyType);
        }

        /// <summary>
        /// Non-key columns are never flagged. A key column is flagged only when includeInUndo is
        /// false, returning the shared DoNotExcludeKeyColumnFromUndo fault.
        /// </summary>
        private static BcfFaultMessage ColumnTable10RuleBcf(bool isKeyColumn, bool includeInUndo)
        {
            if (!isKeyColumn)
                return null;
            if (includeInUndo)
                return null;
            return VUtil.DoNotExcludeKeyColumnFromUndo;
        }

        /// <summary>
        /// Default value expression check. Code and property type are forwarded and tag is dropped.
        /// </summary>
        private static BcfFaultMessage ColumnTable11RuleBcf(string code, BcfType propertyType, string tag)
        {
            return VUtil.CheckDefaultValueExpression(code, propertyType);
        }

        /// <summary>
        /// Expression check taking the parsed expression with its source code. ColumnTable21 to 27
        /// and 32 declare the parameters in the opposite order but forward them the same way.
        /// </summary>
        private static BcfFaultMessage ColumnTable12RuleBcf(BcfExpression Expression, string code)
        {
            return VUtil.CheckExpression(Expression, code);
        }

        /// <summary>
        /// Checks the property type together with the expression; tag is not forwarded.
        /// </summary>
        private static BcfFaultMessage ColumnTable13RuleBcf(BcfType propertyType, BcfExpression expression, string tag)
        {
            return VUtil.CheckFunctionReturnsExplicitNull(propertyType, expression);
        }

        /// <summary>
        /// Base member conflict check gated by a single flag; ColumnTable15 is identical.
        /// </summary>
        private static BcfFaultMessage ColumnTable14RuleBcf(string baseTypeClassName, HashSet<string> baseTypeMembers, string name, bool enabled)
        {
            if (!enabled)
                return null;
            return VUtil.CheckBaseTypeMemberNameConflict(baseTypeMembers, baseTypeClassName, name);
        }

        private static BcfFaultMessage ColumnTable15RuleBcf(string baseTypeClassName, HashSet<string> baseTypeMembers, string name, bool enabled)
        {
            if (!enabled)
                return null;
            return VUtil.CheckBaseTypeMemberNameConflict(baseTypeMembers, baseTypeClassName, name);
        }

        /// <summary>
        /// Requires all three flags to be true before the conflict check runs. Any one false flag
        /// returns null. ColumnTable17 shares this body.
        /// </summary>
        private static BcfFaultMessage ColumnTable16RuleBcf(string baseTypeClassName, HashSet<string> baseTypeMembers, string name, bool enabled, bool enabled2, bool enabled3)
        {
            if (!(enabled && enabled2 && enabled3))
                return null;
            return VUtil.CheckBaseTypeMemberNameConflict(baseTypeMembers, baseTypeClassName, name);
        }

        private static BcfFaultMessage ColumnTable17RuleBcf(string baseTypeClassName, HashSet<string> baseTypeMembers, string name, bool enabled, bool enabled2, bool enabled3)
        {
            if (!(enabled && enabled2 && enabled3))
                return null;
            return VUtil.CheckBaseTypeMemberNameConflict(baseTypeMembers, baseTypeClassName, name);
        }

        /// <summary>
        /// Member uniqueness rule with the set as first parameter. ColumnTable19 and 20 match it,
        /// each reporting through NotUniqueMember with the class name.
        /// </summary>
        private static BcfFaultMessage ColumnTable18RuleBcf(HashSet<string> NotUniqueSortedList, string Value, string className)
        {
            if (NotUniqueSortedList == null)
                return null;
            if (!NotUniqueSortedList.Contains(Value))
                return null;
            return ProjectFaultMessage.NotUniqueMember(className);
        }

        private static BcfFaultMessage ColumnTable19RuleBcf(HashSet<string> NotUniqueSortedList, string Value, string className)
        {
            if (NotUniqueSortedList == null)
                return null;
            if (!NotUniqueSortedList.Contains(Value))
                return null;
            return ProjectFaultMessage.NotUniqueMember(className);
        }

        private static BcfFaultMessage ColumnTable20RuleBcf(HashSet<string> NotUniqueSortedList, string Value, string className)
        {
            if (NotUniqueSortedList == null)
                return null;
            if (!NotUniqueSortedList.Contains(Value))
                return null;
            return ProjectFaultMessage.NotUniqueMember(className);
        }

        private static BcfFaultMessage ColumnTable21RuleBcf(string code, BcfExpression Expression)
        {
            return VUtil.CheckExpression(Expression, code);
        }

        private static BcfFaultMessage ColumnTable22RuleBcf(string code, BcfExpression Expression)
        {
            return VUtil.CheckExpression(Expression, code);
        }

        private static BcfFaultMessage ColumnTable23RuleBcf(string code, BcfExpression Expression)
        {
            return VUtil.CheckExpression(Expression, code);
        }

        private static BcfFaultMessage ColumnTable24RuleBcf(string code, BcfExpression Expression)
        {
            return VUtil.CheckExpression(Expression, code);
        }

        private static BcfFaultMessage ColumnTable25RuleBcf(string code, BcfExpression Expression)
        {
            return VUtil.CheckExpression(Expression, code);
        }

        private static BcfFaultMessage ColumnTable26RuleBcf(string code, BcfExpression Expression)
        {
            return VUtil.CheckExpression(Expression, code);
        }

        private static BcfFaultMessage ColumnTable27RuleBcf(string code, BcfExpression Expression)
        {
            return VUtil.CheckExpression(Expression, code);
        }

        /// <summary>
        /// Serializability check for undo support, always using the NetDataContract serialization
        /// kind.
        /// </summary>
        private static BcfFaultMessage ColumnTable28RuleBcf(BcfType type, Dictionary<BcfType, BcfTypeInfo> typeInfos, bool includeInUndo, string tag, bool serializeUndo)
        {
            // The two flags are combined into one. For example, includeInUndo true with
            // serializeUndo false sends false, and the type is passed with that flag unchanged.
            return VUtil.CheckIncludeInUndoTypeIsSerializable(type, includeInUndo && serializeUndo,
                                                              typeInfos, SerializationKind.NetDataContract);
        }

        /// <summary>
        /// Serializability check for the added plain object type, also fixed to NetDataContract.
        /// </summary>
        private static BcfFaultMessage ColumnTable29RuleBcf(BcfType type, Dictionary<BcfType, BcfTypeInfo> typeInfos, bool addPoco, string tag, bool createPoco, bool checkIsSerializable)
        {
            // addPoco, createPoco and checkIsSerializable must all be true for the flag passed on
            // to be true.
            return VUtil.CheckAddPocoTypeIsSerializable(type, addPoco && createPoco && checkIsSerializable,
                                                              typeInfos, SerializationKind.NetDataContract);
        }

        /// <summary>
        /// Converts both inputs before the call: the undo flag is negated into an "excluded" flag,
        /// and the function code becomes a "computed" flag.
        /// </summary>
        private static BcfFaultMessage ColumnTable30RuleBcf(bool undoIncluded, string functionCode, bool supportsFileUndo)
        {
            // IsNullOrWhiteSpace means a function made only of spaces counts as absent. For
            // example, undoIncluded false with functionCode "  " sends true, false,
            // supportsFileUndo.
            return VUtil.CheckUndoExcludedAndNotComputed(!undoIncluded, !string.IsNullOrWhiteSpace(functionCode), supportsFileUndo);
        }

        /// <summary>
        /// Reports the dangerous undo fault when any of the supplied flags is true; name is not
        /// used in the result.
        /// </summary>
        private static BcfFaultMessage ColumnTable31RuleBcf(IEnumerable<bool> paramsDanger, string name)
        {
            // Enumerable.Contains walks the sequence until it meets true. An empty sequence
            // passes, and a null sequence throws ArgumentNullException instead of returning a
            // fault.
            if (!paramsDanger.Contains(true))
                return null;
            return VUtil.DangerousUndo();
        }

        private static BcfFaultMessage ColumnTable32RuleBcf(string code, BcfExpression Expression)
        {
            return VUtil.CheckExpression(Expression, code);
        }

        /// <summary>
        /// Parameter name mandatory rule, the same as the table and column versions.
        /// </summary>
        private static BcfFaultMessage ParameterTable0RuleBcf(string Value)
        {
            if (!string.IsNullOrEmpty(Value))
                return null;
            return ProjectFaultMessage.Mandatory();
        }

        /// <summary>
        /// Parameter uniqueness rule following the shared duplicate set pattern.
        /// </summary>
        private static BcfFaultMessage ParameterTable1RuleBcf(string Value, HashSet<string> NotUniqueSortedList)
        {
            if (NotUniqueSortedList == null)
                return null;
            if (!NotUniqueSortedList.Contains(Value))
                return null;
            return ProjectFaultMessage.NotUnique();
        }

        /// <summary>
        /// Checks that an access path or a value is assigned. The function text is turned into a
        /// count flag before the call.
        /// </summary>
        private static BcfFaultMessage ParameterTable2RuleBcf(string AccessPath, string Value, string fn)
        {
            // An empty or null fn sends 0 and any other text sends 1. For example, fn "Sum" gives
            // 1.
            return VUtil.CheckAccessPathOrValueAssigned(AccessPath, Value,
            string.IsNullOrEmpty(fn) ? 0 : 1);
        }
    }

#pragma warning restore CS1591 // missing XML comments

}
