/*
 * Computes derived values for a data set setup, its tables and its columns, with one private
 * static method per value. Each method takes only its parameters, and there are no fields, so
 * nothing is shared between calls and call order does not matter. Most methods pass their inputs
 * to a Util helper: SortedList, NonUniqueItems, NonUniqueNames, NameOverride,
 * CompileOpenGenericType, TypeContext and others. The rest compute inline with boolean logic or
 * LINQ counts and filters. Parser-result methods turn C# text into a BcfType within a project
 * context, and the matching CsCode methods turn a BcfType back into text, giving null for a null
 * type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BcfEditor.Core.CodeGenerators;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Design;

namespace BcfEditor.Core.Models
{
    public partial class ProjectDataSetSetup : BcfDataSetSetup
    {
        #region Private Member Methods
        /// <summary>Generated.</summary>
        private static List<int> DataSetTableSortedTableSequencesFunctionBcf(
            IEnumerable<int> items,
            List<int> previousValue)
        {
            // The earlier list is handed back in with the new table sequence numbers, so
            // Util.SortedList sees both the current items and the result of the previous
            // evaluation.
            return Util.SortedList(items, previousValue);
        }
        /// <summary>Generated.</summary>
        private static HashSet<string> DataSetTableNonUniqueTableNamesFunctionBcf(
            IEnumerable<string> items,
            HashSet<string> previousValue)
        {
            // Table names and the set from the previous evaluation both go to Util.NonUniqueItems;
            // this method adds no filtering of its own, so null or empty names reach the helper
            // unchanged.
            return Util.NonUniqueItems(items, previousValue);
        }
        /// <summary>Generated.</summary>
        private static List<int> DataSetTableSortedRelationSequencesFunctionBcf(
            IEnumerable<int> items,
            List<int> previousValue)
        {
            // Relation sequence numbers take the same path as table sequences: both the new
            // sequence and the prior list go straight to Util.SortedList.
            return Util.SortedList(items, previousValue);
        }
        /// <summary>Generated.</summary>
        private static HashSet<string> DataSetTableNonUniqueRelationNamesFunctionBcf(
            IEnumerable<string> items,
            HashSet<string> previousValue)
        {
            // Relation names are checked the same way as table names, through Util.NonUniqueItems
            // with the prior set passed along.
            return Util.NonUniqueItems(items, previousValue);
        }
        /// <summary>Generated.</summary>
        private static BcfType DataSetTableDataSetBaseClassParserResultFunctionBcf(
            BcfProject context,
            string csCode)
        {
            // compile the result.
            return Util.CompileOpenGenericType(context, csCode);
        }
        /// <summary>Generated.</summary>
        private static string DataSetTableDataSetBaseClassCsCodeFunctionBcf(
            BcfType obj)
        {
            // convert the object to a string.
            return (obj == null) ? null : obj.ToCsCode();
        }
        /// <summary>Generated.</summary>
        private static BcfType DataSetTableTableBaseClassParserResultFunctionBcf(
            BcfProject context,
            string csCode)
        {
            // compile the result.
            return Util.CompileOpenGenericType(context, csCode);
        }
        /// <summary>Generated.</summary>
        private static string DataSetTableTableBaseClassCsCodeFunctionBcf(
            BcfType obj)
        {
            // convert the object to a string.
            return (obj == null) ? null : obj.ToCsCode();
        }
        /// <summary>Generated.</summary>
        private static BcfType DataSetTableRowBaseClassParserResultFunctionBcf(
            BcfProject context,
            string csCode)
        {
            // compile the result.
            return Util.CompileOpenGenericType(context, csCode);
        }
        /// <summary>Generated.</summary>
        private static string DataSetTableRowBaseClassCsCodeFunctionBcf(
            BcfType obj)
        {
            // convert the object to a string.
            return (obj == null) ? null : obj.ToCsCode();
        }
        /// <summary>Generated.</summary>
        private static bool DataSetTableGenerateAnyViewManagerFunctionBcf(
            bool A,
            bool B)
        {
            // True when either input flag is set. For example, A = false and B = true gives true;
            // only both false gives false.
            return (A || B);
        }
        /// <summary>Generated.</summary>
        private static bool DataSetTableViewModelNameFormatsEnabledFunctionBcf(
            bool A,
            bool B)
        {
            // The same two-flag OR as the view manager check: the name formats count as enabled as
            // soon as either input is true.
            return (A || B);
        }
        /// <summary>Generated.</summary>
        private static HashSet<string> DataSetTableNonUniqueObjectModelClassNamesFunctionBcf(
            HashSet<string> previousValue,
            string[] names1,
            string[] names2,
            bool[] generate,
            string additional1,
            string additional2)
        {
            // Both name arrays, the per-entry generate flags and two extra single names go to
            // Util.NonUniqueNames in the order they arrive, with the prior set first.
            return Util.NonUniqueNames(previousValue, names1, names2, generate, additional1, additional2);
        }
        /// <summary>Generated.</summary>
        private static HashSet<string> DataSetTableNonUniqueViewModelClassNamesFunctionBcf(
            HashSet<string> previousValue,
            string[] names1,
            string[] names2,
            bool[] generate,
            string additional1)
        {
            // Only one extra name exists for view model classes, so the sixth argument of
            // Util.NonUniqueNames is given as null to fill the slot used by additional2 in the
            // object model variant.
            return Util.NonUniqueNames(previousValue, names1, names2, generate, additional1, null);
        }
        /// <summary>Generated.</summary>
        private static HashSet<string> DataSetTableNonUniqueViewManagerMemberNamesFunctionBcf(
            IEnumerable<string> items,
            HashSet<string> previousValue,
            bool enabled)
        {
            // check if disabled.
            if (!enabled) return null;
            // When disabled the method returns null rather than an empty set, so whatever reads
            // this value must handle null as well as a set.
            return Util.NonUniqueItems(items, previousValue);
        }
        /// <summary>Generated.</summary>
        private static ModelStructure DataSetTableModelStructureFunctionBcf(
            IEnumerable<AccessPathParserResult> x0,
            IEnumerable<Guid> x1,
            BcfRow row,
            IEnumerable<AccessPathParserResult> x2)
        {
            // x2 is appended after x0 with Concat, which is lazy, so the two access path sequences
            // reach Util.ModelStructure as one stream with every x0 entry first; x1 and the row
            // are passed separately.
            return Util.ModelStructure(x0.Concat(x2), x1, row);
        }
        /// <summary>Generated.</summary>
        private static int DataSetTableTableCountFunctionBcf(
            IEnumerable<int> items)
        {
            // Only the number of sequence entries is used, not their values; an empty sequence
            // gives 0 and duplicate values are each counted.
            return items.Count();
        }
        /// <summary>Generated.</summary>
        private static string DataSetTableCoreProjectFullNameFunctionBcf(
            string assemblyFilePath,
            string projectFileFullName)
        {
            // The assembly path and the project file name go to Util.AbsolutePath in parameter
            // order; the same call is repeated for the data set, Forms and WPF projects below.
            return Util.AbsolutePath(assemblyFilePath, projectFileFullName);
        }
        /// <summary>Generated.</summary>
        private static BcfProject DataSetTableCoreContextFunctionBcf(
            BcfWorkspace workspace,
            string[] namespaces,
            BcfProject result)
        {
            // TypeContextKey.DataSetSetup tells Util.TypeContext which kind of context this is;
            // the earlier result is passed in with the workspace and namespaces.
            return Util.TypeContext(TypeContextKey.DataSetSetup, workspace, namespaces, result);
        }
        /// <summary>Generated.</summary>
        private static string DataSetTableDataSetProjectFullNameFunctionBcf(
            string assemblyFilePath,
            string projectFileFullName)
        {
            // Same path resolution as the core project, applied to the data set project file name.
            return Util.AbsolutePath(assemblyFilePath, projectFileFullName);
        }
        /// <summary>Generated.</summary>
        private static BcfProject DataSetTableDataSetContextFunctionBcf(
            BcfWorkspace workspace,
            string[] namespaces,
            BcfProject result)
        {
            // Differs from the core context call only in its key, TypeContextKey.DataSet, so each
            // project kind gets its own context from Util.TypeContext.
            return Util.TypeContext(TypeContextKey.DataSet, workspace, namespaces, result);
        }
        /// <summary>Generated.</summary>
        private static string DataSetTableFormsProjectFullNameFunctionBcf(
            string assemblyFilePath,
            string projectFileFullName)
        {
            // Resolves the Forms project file name with the same Util.AbsolutePath call used for
            // the core and data set projects.
            return Util.AbsolutePath(assemblyFilePath, projectFileFullName);
        }
        /// <summary>Generated.</summary>
        private static BcfProject DataSetTableFormsContextFunctionBcf(
            BcfWorkspace workspace,
            string[] namespaces,
            BcfProject result)
        {
            // Builds the Forms type context by passing TypeContextKey.Forms with the workspace,
            // namespaces and prior result.
            return Util.TypeContext(TypeContextKey.Forms, workspace, namespaces, result);
        }
        /// <summary>Generated.</summary>
        private static string DataSetTableWpfProjectFullNameFunctionBcf(
            string assemblyFilePath,
            string projectFileFullName)
        {
            // Resolves the WPF project file name through Util.AbsolutePath, as for the other three
            // project kinds.
            return Util.AbsolutePath(assemblyFilePath, projectFileFullName);
        }
        /// <summary>Generated.</summary>
        private static BcfProject DataSetTableWpfContextFunctionBcf(
            BcfWorkspace workspace,
            string[] namespaces,
            BcfProject result)
        {
            // Builds the WPF type context with TypeContextKey.WPF; apart from the key it matches
            // the three context methods above.
            return Util.TypeContext(TypeContextKey.WPF, workspace, namespaces, result);
        }
        /// <summary>Generated.</summary>
        private static BcfType DataSetTableFormsViewManagerBaseClassParserResultFunctionBcf(
            BcfProject context,
            string csCode)
        {
            // compile the result.
            return Util.CompileOpenGenericType(context, csCode);
        }
        /// <summary>Generated.</summary>
        private static BcfType DataSetTableFormsTableViewBaseClassParserResultFunctionBcf(
            BcfProject context,
            string csCode)
        {
            // compile the result.
            return Util.CompileOpenGenericType(context, csCode);
        }
        /// <summary>Generated.</summary>
        private static string DataSetTableFormsTableViewBaseClassCsCodeFunctionBcf(
            BcfType obj)
        {
            // convert the object to a string.
            return (obj == null) ? null : obj.ToCsCode();
        }
        /// <summary>Generated.</summary>
        private static BcfType DataSetTableFormsRowViewBaseClassParserResultFunctionBcf(
            BcfProject context,
            string csCode)
        {
            // compile the result.
            return Util.CompileOpenGenericType(context, csCode);
        }
        /// <summary>Generated.</summary>
        private static string DataSetTableFormsRowViewBaseClassCsCodeFunctionBcf(
            BcfType obj)
        {
            // convert the object to a string.
            return (obj == null) ? null : obj.ToCsCode();
        }
        /// <summary>Generated.</summary>
        private static BcfType DataSetTableWpfTableViewBaseClassParserResultFunctionBcf(
            BcfProject context,
            string csCode)
        {
            // compile the result.
            return Util.CompileOpenGenericType(context, csCode);
        }
        /// <summary>Generated.</summary>
        private static string DataSetTableWpfTableViewBaseClassCsCodeFunctionBcf(
            BcfType obj)
        {
            // convert the object to a string.
            return (obj == null) ? null : obj.ToCsCode();
        }
        /// <summary>Generated.</summary>
        private static BcfType DataSetTableWpfRowViewBaseClassParserResultFunctionBcf(
            BcfProject context,
            string csCode)
        {
            // compile the result.
            return Util.CompileOpenGenericType(context, csCode);
        }
        /// <summary>Generated.</summary>
        private static string DataSetTableWpfRowViewBaseClassCsCodeFunctionBcf(
            BcfType obj)
        {
            // convert the object to a string.
            return (obj == null) ? null : obj.ToCsCode();
        }
        /// <summary>Generated.</summary>
        private static BcfType DataSetTableWpfViewManagerBaseClassParserResultFunctionBcf(
            BcfProject context,
            string csCode)
        {
            // compile the result.
            return Util.CompileOpenGenericType(context, csCode);
        }
        /// <summary>Generated.</summary>
        private static BcfWorkspace DataSetTableWorkspaceFunctionBcf(
            BcfCell cell,
            BcfWorkspaceSetup setup)
        {
            // The parameters arrive as cell then setup, but Util.Workspace2 takes them as setup
            // then cell, so the order is swapped here.
            return Util.Workspace2(setup, cell);
        }
        /// <summary>Generated.</summary>
        private static BcfWorkspaceSetup DataSetTableWorkspaceSetupFunctionBcf(
            string coreProjectFileFullname,
            bool createDataSet,
            bool dataSetSameAsCore,
            string dataSetProjectFileFullname,
            bool createForms,
            bool formsSameAsDataSet,
            string formsProjectFileFullname,
            bool createWpf,
            bool wpfSameAsDataSet,
            string wpfProjectFileFullname)
        {
            // All ten values pass through in the order received. Each create flag and same-as flag
            // sits next to the project file name it qualifies, so moving any argument would pair a
            // flag with the wrong project.
            return Util.WorkspaceSetup(coreProjectFileFullname, createDataSet, dataSetSameAsCore, dataSetProjectFileFullname, createForms, formsSameAsDataSet, formsProjectFileFullname, createWpf, wpfSameAsDataSet, wpfProjectFileFullname);
        }
        /// <summary>Generated.</summary>
        private static BcfType DataSetTableFaultMessageBaseTypeFunctionBcf(
            BcfProject context,
            string csCode)
        {
            // compile the result.
            return Util.CompileOpenGenericType(context, csCode);
        }
        /// <summary>Generated.</summary>
        private static HashSet<string> DataSetTableDataSetBaseClassMemberNamesFunctionBcf(
            BcfType baseType)
        {
            // The compiled data set base type goes to Util.BaseClassMemberNames; its result is the
            // set that other name checks here can be built from.
            return Util.BaseClassMemberNames(baseType);
        }
        /// <summary>Generated.</summary>
        private static HashSet<string> DataSetTableTableBaseClassMemberNamesFunctionBcf(
            BcfType baseType)
        {
            // Collects member names for the table base type the same way as for the data set base
            // type.
            return Util.BaseClassMemberNames(baseType);
        }
        /// <summary>Generated.</summary>
        private static HashSet<string> DataSetTableRowBaseClassMemberNamesFunctionBcf(
            BcfType baseType)
        {
            // Collects member names for the row base type via the same helper.
            return Util.BaseClassMemberNames(baseType);
        }
        /// <summary>Generated.</summary>
        private static HashSet<string> DataSetTableFormsViewManagerBaseClassMemberNamesFunctionBcf(
            BcfType baseType)
        {
            // Collects member names for the Forms view manager base type.
            return Util.BaseClassMemberNames(baseType);
        }
        /// <summary>Generated.</summary>
        private static HashSet<string> DataSetTableFormsTableViewBaseClassMemberNamesFunctionBcf(
            BcfType baseType)
        {
            // Collects member names for the Forms table view base type.
            return Util.BaseClassMemberNames(baseType);
        }
        /// <summary>Generated.</summary>
        private static HashSet<string> DataSetTableFormsRowViewBaseClassMemberNamesFunctionBcf(
            BcfType baseType)
        {
            // Collects member names for the Forms row view base type.
            return Util.BaseClassMemberNames(baseType);
        }
        /// <summary>Generated.</summary>
        private static HashSet<string> DataSetTableWpfTableViewBaseClassMemberNamesFunctionBcf(
            BcfType baseType)
        {
            // Collects member names for the WPF table view base type.
            return Util.BaseClassMemberNames(baseType);
        }
        /// <summary>Generated.</summary>
        private static HashSet<string> DataSetTableWpfRowViewBaseClassMemberNamesFunctionBcf(
            BcfType baseType)
        {
            // Collects member names for the WPF row view base type.
            return Util.BaseClassMemberNames(baseType);
        }
        /// <summary>Generated.</summary>
        private static HashSet<string> DataSetTableWpfViewManagerBaseClassMemberNamesFunctionBcf(
            BcfType baseType)
        {
            // Collects member names for the WPF view manager base type, the last of the nine base
            // class member lookups.
            return Util.BaseClassMemberNames(baseType);
        }
        /// <summary>Generated.</summary>
        private static HashSet<string> DataSetTableNonUniqueMemberNamesFunctionBcf(
            IEnumerable<string> items2,
            IEnumerable<string> items1,
            HashSet<string> previousValue,
            bool enabled)
        {
            // check if disabled.
            if (!enabled) return null;
            // items1 goes ahead of items2 even though items2 is the first parameter, and ToArray
            // copies the joined names into an array before Util.NonUniqueItems is called. Disabled
            // returns null, as in the view manager check.
            return Util.NonUniqueItems(items1.Concat(items2).ToArray(), previousValue);
        }
        /// <summary>Generated.</summary>
        private static List<int> DataSetTableSortedColumnOptionsPropertySequencesFunctionBcf(
            IEnumerable<int> items,
            List<int> previousValue)
        {
            // Sorts column option property sequence numbers, passing the previous list along.
            return Util.SortedList(items, previousValue);
        }
        /// <summary>Generated.</summary>
        private static CustomOptions DataSetTableColumnOptionsExtFunctionBcf(
            BcfType[] optionTypes,
            string[] defaultValueCode,
            string[] lowerNames,
            string[] upperNames,
            string[] summary)
        {
            // The parameters list defaultValueCode second, but Util.ColumnOptionsExt3 takes lower
            // names, upper names, default value code, then summary, so the arrays are reordered
            // here; each array is meant to line up by position with optionTypes.
            return Util.ColumnOptionsExt3(optionTypes, lowerNames, upperNames, defaultValueCode, summary);
        }
        /// <summary>Generated.</summary>
        private static List<int> DataSetTableSortedColumnOptionTypeInfoSequencesFunctionBcf(
            IEnumerable<int> items,
            List<int> previousValue)
        {
            // Sorts column option type info sequence numbers with the previous list.
            return Util.SortedList(items, previousValue);
        }
        /// <summary>Generated.</summary>
        private static CustomOptions DataSetTableTableOptionsExtFunctionBcf(
            BcfType[] optionTypes,
            string[] lowerNames,
            string[] upperNames,
            string[] defaultValueCode,
            string[] summary)
        {
            // These parameters already follow the helper's order (lower names, upper names,
            // default value code, summary), so no reordering is needed, unlike the column, rule
            // and relation variants.
            return Util.ColumnOptionsExt3(optionTypes, lowerNames, upperNames, defaultValueCode, summary);
        }
        /// <summary>Generated.</summary>
        private static List<int> DataSetTableSortedTableOptionTypeInfoSequencesFunctionBcf(
            IEnumerable<int> items,
            List<int> previousValue)
        {
            // Sorts table option type info sequence numbers with the previous list.
            return Util.SortedList(items, previousValue);
        }
        /// <summary>Generated.</summary>
        private static Dictionary<BcfType, BcfTypeInfo> DataSetTableTypeInfoDictionaryFunctionBcf(
            BcfType[] types,
            BcfTypeInfo[] data)
        {
            // The types array and the info array both go to Util.CreateTypeInfoDictionary, which
            // builds the type-to-info map; this method does no pairing or checking itself.
            return Util.CreateTypeInfoDictionary(types, data);
        }
        /// <summary>Generated.</summary>
        private static HashSet<string> DataSetTableNonUniqueTypeInfoCsCodeFunctionBcf(
            IEnumerable<string> items,
            HashSet<string> previousValue)
        {
            // Type info C# code strings are passed to Util.NonUniqueItems with the previous set.
            return Util.NonUniqueItems(items, previousValue);
        }
        /// <summary>Generated.</summary>
        private static List<int> DataSetTableSortedRuleOptionsPropertySequencesFunctionBcf(
            IEnumerable<int> items,
            List<int> previousValue)
        {
            // Sorts rule option property sequence numbers with the previous list.
            return Util.SortedList(items, previousValue);
        }
        /// <summary>Generated.</summary>
        private static List<int> DataSetTableSortedRelationOptionsPropertySequencesFunctionBcf(
            IEnumerable<int> items,
            List<int> previousValue)
        {
            // Sorts relation option property sequence numbers with the previous list.
            return Util.SortedList(items, previousValue);
        }
        /// <summary>Generated.</summary>
        private static CustomOptions DataSetTableRuleOptionsExtFunctionBcf(
            BcfType[] optionTypes,
            string[] defaultValueCode,
            string[] lowerNames,
            string[] upperNames,
            string[] summary)
        {
            // Same reordering as the column options: defaultValueCode moves from second place to
            // fourth in the call.
            return Util.ColumnOptionsExt3(optionTypes, lowerNames, upperNames, defaultValueCode, summary);
        }
        /// <summary>Generated.</summary>
        private static CustomOptions DataSetTableRelationOptionsExtFunctionBcf(
            BcfType[] optionTypes,
            string[] defaultValueCode,
            string[] lowerNames,
            string[] upperNames,
            string[] summary)
        {
            // Relation options use the same parameter layout and the same reordering as column and
            // rule options.
            return Util.ColumnOptionsExt3(optionTypes, lowerNames, upperNames, defaultValueCode, summary);
        }
        /// <summary>Generated.</summary>
        private static int TableTablePositionFunctionBcf(
            List<int> sortedList,
            int key)
        {
            // The table's own sequence key and the sorted list of all table sequences go to
            // Util.Position, which places the table within that list.
            return Util.Position(sortedList, key);
        }
        /// <summary>Generated.</summary>
        private static List<int> TableTableSortedColumnSequencesFunctionBcf(
            IEnumerable<int> items,
            List<int> previousValue)
        {
            // Sorts the table's column sequence numbers with the previous list.
            return Util.SortedList(items, previousValue);
        }
        /// <summary>Generated.</summary>
        private static HashSet<string> TableTableNonUniqueColumnNamesFunctionBcf(
            IEnumerable<string> items,
            HashSet<string> previousValue)
        {
            // Column names within one table are checked through Util.NonUniqueItems with the
            // previous set.
            return Util.NonUniqueItems(items, previousValue);
        }
        /// <summary>Generated.</summary>
        private static List<int> TableTableSortedValidatorSequencesFunctionBcf(
            IEnumerable<int> items,
            List<int> previousValue)
        {
            // Sorts the table's validator sequence numbers with the previous list.
            return Util.SortedList(items, previousValue);
        }
        /// <summary>Generated.</summary>
        private static bool TableTableAddPocoFunctionBcf(
            bool man)
        {
            // Returns the manual flag unchanged; the value has no other input.
            return man;
        }
        /// <summary>Generated.</summary>
        private static string TableTableObjectModelCollectionClassNameFunctionBcf(
            string name,
            string formatString,
            string nameOverride)
        {
            // The arguments are reordered so the override comes second and the format string
            // third; "{0}Table" is the built-in default pattern, where string.Format would turn a
            // name of Order into OrderTable.
            return Util.NameOverride(name, nameOverride, formatString, "{0}Table");
        }
        /// <summary>Generated.</summary>
        private static bool TableTableObjectModelCollectionClassNameIsDefaultFunctionBcf(
            string value)
        {
            // Counts as default only when no override text is set: null and "" give true, while "
            // " gives false because whitespace is not empty.
            return string.IsNullOrEmpty(value);
        }
        /// <summary>Generated.</summary>
        private static string TableTableObjectModelItemClassNameFunctionBcf(
            string name,
            string formatString,
            string nameOverride)
        {
            // Same override call for the item class, with "{0}Row" as the fallback pattern.
            return Util.NameOverride(name, nameOverride, formatString, "{0}Row");
        }
        /// <summary>Generated.</summary>
        private static bool TableTableObjectModelItemClassNameIsDefaultFunctionBcf(
            string value)
        {
            // Same null-or-empty test, here for the item class name override.
            return string.IsNullOrEmpty(value);
        }
        /// <summary>Generated.</summary>
        private static string TableTableViewModelCollectionClassNameFunctionBcf(
            string name,
            string formatString,
            string nameOverride)
        {
            // Fallback pattern for the view model collection class is "{0}TableViewModel".
            return Util.NameOverride(name, nameOverride, formatString, "{0}TableViewModel");
        }
        /// <summary>Generated.</summary>
        private static bool TableTableViewModelCollectionClassNameIsDefaultFunctionBcf(
            string value)
        {
            // Null or empty override means the view model collection class name is default.
            return string.IsNullOrEmpty(value);
        }
        /// <summary>Generated.</summary>
        private static string TableTableViewModelItemClassNameFunctionBcf(
            string name,
            string formatString,
            string nameOverride)
        {
            // Fallback pattern for the view model item class is "{0}RowViewModel".
            return Util.NameOverride(name, nameOverride, formatString, "{0}RowViewModel");
        }
        /// <summary>Generated.</summary>
        private static bool TableTableViewModelItemClassNameIsDefaultFunctionBcf(
            string value)
        {
            // Null or empty override means the view model item class name is default.
            return string.IsNullOrEmpty(value);
        }
        /// <summary>Generated.</summary>
        private static string TableTableObjectModelCollectionPropertyNameFunctionBcf(
            string name,
            string formatString,
            string nameOverride)
        {
            // The collection property shares the "{0}Table" fallback with the collection class, so
            // with no override and no format the two default patterns match.
            return Util.NameOverride(name, nameOverride, formatString, "{0}Table");
        }
        /// <summary>Generated.</summary>
        private static bool TableTableObjectModelCollectionPropertyNameIsDefaultFunctionBcf(
            string value)
        {
            // Null or empty override means the collection property name is default.
            return string.IsNullOrEmpty(value);
        }
        /// <summary>Generated.</summary>
        private static string TableTableViewModelCollectionPropertyNameFunctionBcf(
            string name,
            string formatString,
            string nameOverride)
        {
            // Fallback pattern for the view model collection property is "{0}TableView".
            return Util.NameOverride(name, nameOverride, formatString, "{0}TableView");
        }
        /// <summary>Generated.</summary>
        private static bool TableTableViewModelCollectionPropertyNameIsDefaultFunctionBcf(
            string value)
        {
            // Null or empty override means the view model collection property name is default.
            return string.IsNullOrEmpty(value);
        }
        /// <summary>Generated.</summary>
        private static bool TableTableAddTableFunctionBcf(
            bool generateTypedDataSet,
            bool man)
        {
            // A table is added only when both typed data set generation and the manual flag are
            // on; false for either gives false.
            return generateTypedDataSet && man;
        }
        /// <summary>Generated.</summary>
        private static bool TableTableAddViewFunctionBcf(
            bool generateViewManager,
            bool man,
            bool generateTypedTable)
        {
            // All three flags must be true. For example, generateViewManager = true,
            // generateTypedTable = false and man = true gives false.
            return generateViewManager && generateTypedTable && man;
        }
        /// <summary>Generated.</summary>
        private static HashSet<string> TableTableNonUniqueTableMemberNamesFunctionBcf(
            IEnumerable<string> items,
            HashSet<string> previousValue,
            bool genEnabled,
            IEnumerable<string> items2)
        {
            // check if disabled.
            if (!genEnabled) return null;
            // Both name sequences and the previous set go to Util.NonUniqueItems2 without being
            // joined first. Returns null rather than a set when generation is off.
            return Util.NonUniqueItems2(items, items2, previousValue);
        }
        /// <summary>Generated.</summary>
        private static string[] TableTableRowValueMemberNamesFunctionBcf(
            string[] name,
            bool[] add)
        {
            // Keeps each name whose flag at the same index is true, so add must be at least as
            // long as name. For example, name {A, B, C} with add {true, false, true} gives {A, C}.
            return name.Where((n, i) => add[i]).ToArray();
        }
        /// <summary>Generated.</summary>
        private static string[] TableTableParentRowMemberNamesFunctionBcf(
            string[] name,
            Modifier[] modif)
        {
            // Keeps names whose modifier at the same index is anything but Modifier.OmitMember.
            // For example, modifiers {None-like, OmitMember} keep only the first name; modif must
            // be at least as long as name.
            return name.Where((n, i) => modif[i] != Modifier.OmitMember).ToArray();
        }
        /// <summary>Generated.</summary>
        private static string[] TableTableAddChildRowMemberNameFunctionBcf(
            string[] name,
            Modifier[] modif)
        {
            // Same index-matched filter as the parent row members: entries marked OmitMember are
            // dropped.
            return name.Where((n, i) => modif[i] != Modifier.OmitMember).ToArray();
        }
        /// <summary>Generated.</summary>
        private static string[] TableTableGetChildRowMemberNameFunctionBcf(
            string[] name,
            Modifier[] modif)
        {
            // Same OmitMember filter, for the child row getter names.
            return name.Where((n, i) => modif[i] != Modifier.OmitMember).ToArray();
        }
        /// <summary>Generated.</summary>
        private static HashSet<string> TableTableNonUniqueRowMemberNamesFunctionBcf(
            string[] items1,
            string[] items2,
            string[] items3,
            string[] items4,
            HashSet<string> previousValue,
            bool genEnabled,
            string rowClassName)
        {
            // check if disabled.
            if (!genEnabled) return null;
            // The four arrays are joined in order and the row class name is added last, so the
            // class name is checked together with the member names. Returns null when generation
            // is off.
            return Util.NonUniqueItems(items1.Concat(items2).Concat(items3).Concat(items4).Concat(new[] { rowClassName }).ToArray(), previousValue);
        }
        /// <summary>Generated.</summary>
        private static HashSet<string> TableTableNonUniqueRowViewMemberNamesFunctionBcf(
            bool genEnabled,
            string[] items3,
            string[] items2,
            string[] items1,
            HashSet<string> previousValue,
            string rowViewClassName)
        {
            // check if disabled.
            if (!genEnabled) return null;
            // The arrays are joined as items1, items2, items3 — the reverse of their parameter
            // order — and the row view class name goes last, before Util.NonUniqueItems is called.
            return Util.NonUniqueItems(items1.Concat(items2).Concat(items3).Concat(new[] { rowViewClassName }).ToArray(), previousValue);
        }
        /// <summary>Generated.</summary>
        private static string[] TableTableRowViewValueMemberNamesFunctionBcf(
            string[] name,
            bool[] add)
        {
            // Index-matched filter on the add flags, as for the row value members; add must cover
            // every index of name.
            return name.Where((n, i) => add[i]).ToArray();
        }
        /// <summary>Generated.</summary>
        private static string[] TableTableParentRowViewMemberNamesFunctionBcf(
            string[] name,
            bool[] add)
        {
            // Keeps the parent row view names whose flag at the same index is true.
            return name.Where((n, i) => add[i]).ToArray();
        }
        /// <summary>Generated.</summary>
        private static string[] TableTableChildRowViewMemberNamesFunctionBcf(
            string[] name,
            bool[] add)
        {
            // Keeps the child row view names whose flag at the same index is true.
            return name.Where((n, i) => add[i]).ToArray();
        }
        /// <summary>Generated.</summary>
        private static HashSet<string> TableTableNonUniqueRuleKeysFunctionBcf(
            IEnumerable<string> items,
            HashSet<string> previousValue)
        {
            // Rule keys are passed to Util.NonUniqueItems with the previous set.
            return Util.NonUniqueItems(items, previousValue);
        }
        /// <summary>Generated.</summary>
        private static int TableTablePrimarKeyColumnCountFunctionBcf(
            IEnumerable<bool> isKeyColumn)
        {
            // Counts only the true entries. For example, {true, false, true} gives 2, and an empty
            // sequence gives 0.
            return isKeyColumn.Count(b => b);
        }
        /// <summary>Generated.</summary>
        private static int ColumnTablePositionFunctionBcf(
            List<int> sortedList,
            int key)
        {
            // Places the column within its table's sorted column sequence list via Util.Position,
            // the same way tables are placed.
            return Util.Position(sortedList, key);
        }
        /// <summary>Generated.</summary>
        private static string ColumnTableDefaultValueCodeFunctionBcf(
            string defaultValueStringMan,
            BcfType propertyType,
            bool allowNull)
        {
            // A fixed 0 leads the arguments, followed by the manual default text, the property
            // type and the allow-null flag.
            return Util.DefaultValueCode2(0, defaultValueStringMan, propertyType, allowNull);
        }
        /// <summary>Generated.</summary>
        private static bool ColumnTableHasFunctionFunctionBcf(
            BcfExpression ref2)
        {
            // True whenever any compiled expression is present; its content is not inspected.
            return ref2 != null;
        }
        /// <summary>Generated.</summary>
        private static List<int> ColumnTableSortedParameterSequencesFunctionBcf(
            IEnumerable<int> items,
            List<int> previousValue)
        {
            return Util.SortedList(items, previousValue);
        }
        /// <summary>Generated.</summary>
        private static HashSet<string> ColumnTableNonUniqueParameterNamesFunctionBcf(
            IEnumerable<string> items,
            HashSet<string> previousValue)
        {
            return Util.NonUniqueItems(items, previousValue);
        }
        /// <summary>Generated.</summary>
        private static bool ColumnTableIsReadOnlyFunctionBcf(
            bool readOnlyMan,
            bool hasFunction,
            string triggerCode)
        {
            // The manual read-only flag, whether a function exists and the trigger code are all
            // combined inside Util.GetColumnIsReadOnly; nothing is decided here.
            return Util.GetColumnIsReadOnly(readOnlyMan, hasFunction, triggerCode);
        }
        /// <summary>Generated.</summary>
        private static bool ColumnTableManageViewPropertyFunctionBcf(
            bool CreateProperty,
            bool ManagePropertyMan,
            bool CreateObject)
        {
            // The object flag gates everything. For example, CreateObject = true, CreateProperty =
            // false and ManagePropertyMan = true gives true, but CreateObject = false always gives
            // false.
            return CreateObject && (CreateProperty || ManagePropertyMan);
        }
        /// <summary>Generated.</summary>
        private static BcfType ColumnTablePropertyTypeFunctionBcf(
            BcfProject context,
            string csCode)
        {
            // compile the result.
            return Util.CompileOpenGenericType(context, csCode);
        }
        /// <summary>Generated.</summary>
        private static string ColumnTablePropertyTypeCsCodeFunctionBcf(
            BcfType obj)
        {
            // convert the object to a string.
            return (obj == null) ? null : obj.ToCsCode();
        }
        /// <summary>Generated.</summary>
        private static BcfType ColumnTableDataTypeFunctionBcf(
            BcfType propertyType)
        {
            // The data type is derived only from the property type, through Util.DataType.
            return Util.DataType(propertyType);
        }
        /// <summary>Generated.</summary>
        private static string ColumnTableDataTypeCsCodeFunctionBcf(
            BcfType obj)
        {
            // convert the object to a string.
            return (obj == null) ? null : obj.ToCsCode();
        }
        /// <summary>Generated.</summary>
        private static int ColumnTableParentRelationCountFunctionBcf(
            IEnumerable<Guid> items)
        {
            // Counts the parent relation ids; duplicates are each counted and an empty sequence
            // gives 0.
            return items.Count();
        }
        /// <summary>Generated.</summary>
        private static int ColumnTableChildRelationCountFunctionBcf(
            IEnumerable<Guid> items)
        {
            // Counts the child relation ids the same way.
            return items.Count();
        }
        /// <summary>Generated.</summary>
        private static int ColumnTableParameterReferenceCountFunctionBcf(
            IEnumerable<Guid> columnIds,
            IEnumerable<Guid> validatorIds,
            Guid columnId)
        {
            // Column references to this column itself are left out, but every validator id counts.
            // For example, column ids {A, B, self} and validators {V} give 2 + 1 = 3.
            return columnIds.Where(c => c != columnId).Count() + validatorIds.Count();
        }
        /// <summary>Generated.</summary>
        private static bool ColumnTableIsParentKeyColumnFunctionBcf(
            IEnumerable<Guid> Elements)
        {
            // True as soon as at least one element exists; an empty sequence gives false.
            return Elements.Any();
        }
        /// <summary>Generated.</summary>
        private static bool ColumnTableIsChildKeyColumnFunctionBcf(
            IEnumerable<Guid> Elements)
        {
            // Same any-element test, for child key membership.
            return Elements.Any();
        }
        /// <summary>Generated.</summary>
        private static bool ColumnTableIsKeyColumnFunctionBcf(
            bool A,
            bool B,
            bool C)
        {
            // A column counts as a key column if any one of the three flags is set; all three
            // false gives false.
            return A || B || C;
        }
        /// <summary>Generated.</summary>
        /// <returns>
        /// Returns the result of the function.
        /// </returns>
        private static string ColumnTableColumnPropertyNameFunctionBcf(
            string name,
            string formatString,
            string nameOverride)
        {
            // Column property names fall back to the "{0}Column" pattern; arguments are reordered
            // the same way as for the table names.
            return Util.NameOverride(name, nameOverride, formatString, "{0}Column");
        }
        /// <summary>Generated.</summary>
        /// <returns>
        /// Returns the result of the function.
        /// </returns>
        private static bool ColumnTableColumnPropertyNameAutoFunctionBcf(
            string value)
        {
            // True when the override is null or empty, so the name is then produced automatically.
            return string.IsNullOrEmpty(value);
        }
        /// <summary>Generated.</summary>
        /// <returns>
        /// Returns the result of the function.
        /// </returns>
        private static int ColumnTableTablePositionFunctionBcf(
            int SchemaReference)
        {
            // Returns the referenced position unchanged.
            return SchemaReference;
        }
        /// <summary>Generated.</summary>
        /// <returns>
        /// Returns the result of the function.
        /// </returns>
        private static string ColumnTableTableNameFunctionBcf(
            string SchemaReference)
        {
            // Returns the referenced table name unchanged.
            return SchemaReference;
        }
        /// <summary>Generated.</summary>
        private static bool ColumnTableViewManagerPanelEnabledFunctionBcf(
            bool reference)
        {
            // Passes the referenced enabled flag through unchanged.
            return reference;
        }
        /// <summary>Generated.</summary>
        private static bool ColumnTableIncludeInUndoFunctionBcf(
            bool man)
        {
            // Returns the manual undo flag unchanged.
            return man;
        }
        /// <summary>Generated.</summary>
        private static bool ColumnTableIncludeInUndoEnabledFunctionBcf()
        {
            // Takes no input and returns true in every case.
            return true;
        }
        /// <summary>Generated.</summary>
        private static BcfExpression ColumnTableAltFunctionCompiledFunctionBcf(
            BcfProject context,
            BcfType returnType,
            string csCode,
            string[] parameterNames,
            BcfType[] parameterTypes)
        {
            // csCode moves from third argument to last so that it follows the parameter names and
            // types in the order Util.CompileExpression takes.
            return Util.CompileExpression(context, returnType, parameterNames, parameterTypes, csCode);
        }
        /// <summary>Generated.</summary>
        private static string ColumnTableSignatureCodeFunctionBcf(
            BcfType propType,
            string[] names,
            BcfType[] types)
        {
            // The null-conditional operator passes null instead of throwing when no property type
            // has been compiled; names and types go to Util.SignatureCode unchanged.
            return Util.SignatureCode(propType?.TypeSymbol, names, types);
        }
        /// <summary>Generated.</summary>
        private static bool ColumnTableTableTypingFunctionBcf(
            bool reference)
        {
            // Passes the referenced typing flag through unchanged.
            return reference;
        }
        /// <summary>Generated.</summary>
        private static BcfExpression ColumnTableConverterExpressionFunctionBcf(
            BcfProject context,
            string code,
            BcfType propertyType)
        {
            // code and propertyType are swapped here so the property type comes before the code,
            // as the helper takes them.
            return Util.CompileConvertValueExpression(context, propertyType, code);
        }
        /// <summary>Generated.</summary>
        private static BcfExpression ColumnTableFormatterExpressionFunctionBcf(
            BcfProject context,
            BcfType propertyType,
            string code)
        {
            // Parameters already follow the helper's order, so the formatter code goes straight to
            // Util.CompileFormatValueExpression.
            return Util.CompileFormatValueExpression(context, propertyType, code);
        }
        /// <summary>Generated.</summary>
        private static BcfExpression ColumnTableSetterExpressionFunctionBcf(
            BcfProject context,
            BcfType propertyType,
            string code)
        {
            // Compiles the setter code through Util.CompileTriggerExpression against the property
            // type in the given context.
            return Util.CompileTriggerExpression(context, propertyType, code);
        }
        #endregion
    }
}
