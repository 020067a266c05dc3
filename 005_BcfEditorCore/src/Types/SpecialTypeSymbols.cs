/*
 * Resolves, once per Compilation, the named type symbols for types of the MelbeBex business model
 * and view model libraries, some framework collection and LINQ types, and System.Object. The
 * constructor is internal and assigns every property once; they are read-only afterwards. An
 * instance stays tied to the compilation it was built from, and a project lacking a library simply
 * gets nulls for that library's types instead of an error.
 */
using Microsoft.CodeAnalysis;

namespace BcfEditor.Core.Types {
    /// <summary>
    /// The framework and library types the editor recognizes in a project, looked up once by
    /// metadata name. A type the project does not reference is null.
    /// </summary>
    public class SpecialTypeSymbols {
        /// <summary>
        /// Lookups run down a fixed list with no checks, so a missing library leaves a whole group
        /// of properties null rather than failing. Callers test each property they use.
        /// </summary>
        internal SpecialTypeSymbols(Compilation compilation) {
            // Symbols found here belong to this compilation. Comparing them with symbols from
            // another compilation of the same project finds no match, so a new compilation needs a
            // new instance.
            INamedTypeSymbol Get(string metadataName) => compilation.GetTypeByMetadataName(metadataName);

            SerializableAttribute = Get("System.SerializableAttribute");
            DataSet = Get("MelbeBex.BusinessModel.BcfDataSet");
            DataSetSetup = Get("MelbeBex.BusinessModel.Design.BcfDataSetSetup");
            TableFactory = Get("MelbeBex.BusinessModel.BcfTableFactory");
            Table = Get("MelbeBex.BusinessModel.BcfTable");
            // A backtick and digit give the generic arity. BcfTable`2 is the definition with two
            // type parameters, a different symbol from the non-generic BcfTable above, and a
            // constructed type must be compared through its OriginalDefinition to match it.
            TableOf = Get("MelbeBex.BusinessModel.BcfTable`2");
            TableBuilder = Get("MelbeBex.BusinessModel.BcfTableBuilder");
            Row = Get("MelbeBex.BusinessModel.BcfRow");
            RowBuilder = Get("MelbeBex.BusinessModel.BcfRowBuilder");
            // Forms and WPF view types share simple names such as BcfViewManager and differ only
            // by namespace, so the full metadata name is what tells them apart.
            FormsViewManager = Get("MelbeBex.ViewModel.Forms.BcfViewManager");
            FormsTableViewBuilder = Get("MelbeBex.ViewModel.Forms.BcfTableViewBuilder");
            FormsTableViewBase = Get("MelbeBex.ViewModel.Forms.BcfTableViewBase");
            FormsTableViewBaseOf = Get("MelbeBex.ViewModel.Forms.BcfTableViewBase`1");
            // Property names need not match the metadata names: this one holds BcfRowView, so
            // search by the quoted string when tracing a type.
            FormsRowViewBase = Get("MelbeBex.ViewModel.Forms.BcfRowView");
            FormsRowViewBuilder = Get("MelbeBex.ViewModel.Forms.BcfRowViewBuilder");
            WpfViewManager = Get("MelbeBex.ViewModel.Windows.BcfViewManager");
            WpfTableViewBuilder = Get("MelbeBex.ViewModel.Windows.BcfTableViewBuilder");
            WpfTableViewBase = Get("MelbeBex.ViewModel.Windows.BcfTableViewBase");
            WpfTableViewBaseOf = Get("MelbeBex.ViewModel.Windows.BcfTableViewBase`1");
            WpfRowViewBase = Get("MelbeBex.ViewModel.Windows.BcfRowView");
            WpfRowViewBuilder = Get("MelbeBex.ViewModel.Windows.BcfRowViewBuilder");
            // This property and BcfSurrogateConverter below name the same generic type at arities
            // 2 and 1, which are separate symbols.
            BcfColumnUndoPersistenceSurrogateT2 = Get("MelbeBex.BusinessModel.BcfSurrogateConverter`2");
            FaultMessage = Get("MelbeBex.BusinessModel.BcfFaultMessage");
            BcfParameterSetup = Get("MelbeBex.BusinessModel.Design.BcfParameterSetup");
            BcfColumnSetup = Get("MelbeBex.BusinessModel.Design.BcfColumnSetup");
            BcfTableSetup = Get("MelbeBex.BusinessModel.Design.BcfTableSetup");
            BcfRelationSetup = Get("MelbeBex.BusinessModel.Design.BcfRelationSetup");
            BcfRuleSetup = Get("MelbeBex.BusinessModel.Design.BcfRuleSetup");
            BcfConvertDelegate = Get("MelbeBex.BusinessModel.BcfConvert`1");
            BcfFormatDelegate = Get("MelbeBex.BusinessModel.BcfFormat`1");
            BcfDiscardDelegate = Get("MelbeBex.BusinessModel.BcfDiscard`1");
            BcfTriggerDelegate = Get("MelbeBex.BusinessModel.BcfTrigger`1");
            BcfTypeConstraint = Get("MelbeBex.BusinessModel.BcfValueConstraint`1");
            // Framework types resolve only through the project's references. ImmutableArrayT, for
            // one, is null unless some referenced assembly defines ImmutableArray`1.
            IEqualityComparer = Get("System.Collections.Generic.IEqualityComparer`1");
            BcfSurrogateConverter = Get("MelbeBex.BusinessModel.BcfSurrogateConverter`1");
            BcfUpdateCurrentCellDelegate = Get("MelbeBex.BusinessModel.BcfUpdateCurrentCell");
            BcfColumnT = Get("MelbeBex.BusinessModel.BcfColumn`1");
            BcfCellT = Get("MelbeBex.BusinessModel.BcfCell`1");
            ISequence = Get("MelbeBex.BusinessModel.IBcfSequence`1");
            BcfCalculator = Get("MelbeBex.BusinessModel.BcfCalculator");
            BcfFunction = Get("MelbeBex.BusinessModel.BcfFunction");
            BcfRule = Get("MelbeBex.BusinessModel.BcfRule");
            BcfChildRelationCellT = Get("MelbeBex.BusinessModel.BcfChildRelationCell`1");
            BcfFunc = Get("MelbeBex.BusinessModel.BcfFunc`1");
            BcfParameterAccessPath = Get("MelbeBex.BusinessModel.Design.BcfParameterAccessPath");
            BcfRelationStep = Get("MelbeBex.BusinessModel.Design.BcfRelationStep");
            BcfArrayHelper = Get("MelbeBex.BusinessModel.BcfArrayHelper");
            ISetT = Get("System.Collections.Generic.ISet`1");
            IListT = Get("System.Collections.Generic.IList`1");
            IReadOnlyListT = Get("System.Collections.Generic.IReadOnlyList`1");
            IDictionaryT2 = Get("System.Collections.Generic.IDictionary`2");
            IReadOnlyDictionaryT2 = Get("System.Collections.Generic.IReadOnlyDictionary`2");
            ImmutableArrayT = Get("System.Collections.Immutable.ImmutableArray`1");
            BcfReadOnlyArrayListT = Get("MelbeBex.BusinessModel.BcfReadOnlyArrayList`1");
            BcfParameter = Get("MelbeBex.BusinessModel.BcfParameter");
            // The namespace in this metadata name is System.Linq, so the lookup matches only a
            // type declared there.
            BcfReadOnlyArrayListExtensions = Get("System.Linq.BcfReadOnlyArrayListExtensions");
            // Unlike the other lookups, GetSpecialType does not return null. When System.Object is
            // missing, it gives a symbol whose TypeKind is Error.
            SystemObject = compilation.GetSpecialType(SpecialType.System_Object);
            Enumerable = Get("System.Linq.Enumerable");
            BcfTupleFunc = Get("MelbeBex.BusinessModel.BcfTupleFunc`1");
        }

        /// <summary>
        /// Null wherever its lookup failed, with SystemObject as the exception.
        /// </summary>
        public INamedTypeSymbol SerializableAttribute { get; }
        public INamedTypeSymbol DataSet { get; }
        public INamedTypeSymbol DataSetSetup { get; }
        public INamedTypeSymbol TableFactory { get; }
        public INamedTypeSymbol Table { get; }
        public INamedTypeSymbol TableOf { get; }
        public INamedTypeSymbol TableBuilder { get; }
        public INamedTypeSymbol Row { get; }
        public INamedTypeSymbol RowBuilder { get; }
        public INamedTypeSymbol FormsViewManager { get; }
        public INamedTypeSymbol FormsTableViewBuilder { get; }
        public INamedTypeSymbol FormsTableViewBase { get; }
        public INamedTypeSymbol FormsTableViewBaseOf { get; }
        public INamedTypeSymbol FormsRowViewBase { get; }
        public INamedTypeSymbol FormsRowViewBuilder { get; }
        public INamedTypeSymbol WpfViewManager { get; }
        public INamedTypeSymbol WpfTableViewBuilder { get; }
        public INamedTypeSymbol WpfTableViewBase { get; }
        public INamedTypeSymbol WpfTableViewBaseOf { get; }
        public INamedTypeSymbol WpfRowViewBase { get; }
        public INamedTypeSymbol WpfRowViewBuilder { get; }
        public INamedTypeSymbol BcfColumnUndoPersistenceSurrogateT2 { get; }
        public INamedTypeSymbol FaultMessage { get; }
        public INamedTypeSymbol BcfParameterSetup { get; }
        public INamedTypeSymbol BcfColumnSetup { get; }
        public INamedTypeSymbol BcfTableSetup { get; }
        public INamedTypeSymbol BcfRelationSetup { get; }
        public INamedTypeSymbol BcfRuleSetup { get; }
        public INamedTypeSymbol BcfConvertDelegate { get; }
        public INamedTypeSymbol BcfFormatDelegate { get; }
        public INamedTypeSymbol BcfDiscardDelegate { get; }
        public INamedTypeSymbol BcfTriggerDelegate { get; }
        public INamedTypeSymbol BcfTypeConstraint { get; }
        public INamedTypeSymbol IEqualityComparer { get; }
        public INamedTypeSymbol BcfSurrogateConverter { get; }
        public INamedTypeSymbol BcfUpdateCurrentCellDelegate { get; }
        public INamedTypeSymbol BcfColumnT { get; }
        public INamedTypeSymbol BcfCellT { get; }
        public INamedTypeSymbol ISequence { get; }
        public INamedTypeSymbol BcfCalculator { get; }
        public INamedTypeSymbol BcfFunction { get; }
        public INamedTypeSymbol BcfRule { get; }
        public INamedTypeSymbol BcfChildRelationCellT { get; }
        public INamedTypeSymbol BcfFunc { get; }
        public INamedTypeSymbol BcfParameterAccessPath { get; }
        public INamedTypeSymbol BcfRelationStep { get; }
        public INamedTypeSymbol BcfArrayHelper { get; }
        public INamedTypeSymbol ISetT { get; }
        public INamedTypeSymbol IListT { get; }
        public INamedTypeSymbol IReadOnlyListT { get; }
        public INamedTypeSymbol IDictionaryT2 { get; }
        public INamedTypeSymbol IReadOnlyDictionaryT2 { get; }
        public INamedTypeSymbol ImmutableArrayT { get; }
        public INamedTypeSymbol BcfReadOnlyArrayListT { get; }
        public INamedTypeSymbol BcfParameter { get; }
        public INamedTypeSymbol BcfReadOnlyArrayListExtensions { get; }
        public INamedTypeSymbol SystemObject { get; }
        public INamedTypeSymbol Enumerable { get; }
        public INamedTypeSymbol BcfTupleFunc { get; }
    }
}
