/*
 * Resolves C# type names that a user types into Cecil type references and lists type names for
 * pickers. The constructor indexes every type from the open namespaces by its short C# text, and
 * then compiles the well-known framework and business-model types that callers read from its
 * properties. Compile parses the text and turns nullable shorthand into its generic form. It then
 * resolves the innermost nested type, first by full name through TypeSystem and then through the
 * short-name index. Generic arguments are resolved recursively into one shared error list, so any
 * error anywhere aborts the outer resolution. Results are cached per input string and per
 * empty-argument mode.
 */
namespace BcfEditor.Core.Types
{
    using BcfEditor.Core.Resolver;
    using MelbeBex.BusinessModel;
    using MelbeBex.BusinessModel.Behaviors;
    using MelbeBex.ViewModel.Forms;
    using JetBrains.Annotations;
    using Mono.Cecil;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public sealed class CompilerContext
    {
        public HashSet<string> Namespaces { get; } = new HashSet<string>();

        /// <summary>
        /// Maps the C# text of each type in an open namespace to every definition that produces
        /// that text. Two types with the same short name in different open namespaces therefore
        /// share one bucket.
        /// </summary>
        private Dictionary<string, RegisterBucket<TypeDefinition>> NameRegister { get; } = new Dictionary<string, RegisterBucket<TypeDefinition>>();

        public TypeSystem2 TypeSystem { get; }

        /// <summary>
        /// Cached results in the two resolved-type dictionaries are kept. After clearing, new
        /// lookups that miss the TypeSystem full-name lookup report the type as not recognized.
        /// </summary>
        public void ClearNameRegister()
        {
            this.NameRegister.Clear();
        }

        /// <summary>
        /// Compile keeps two separate caches because the same text can succeed in one mode and fail
        /// in the other. For example, "System.Nullable&lt;&gt;" resolves only when empty type
        /// arguments are allowed.
        /// </summary>
        private readonly Dictionary<string, CompiledType> ResolvedTypesWithEmptyTypeParameters = new Dictionary<string, CompiledType>();

        private readonly Dictionary<string, CompiledType> ResolvedTypesWithoutEmptyTypeParameters = new Dictionary<string, CompiledType>();

        public CompilerContext(TypeSystem2 typeSystem, string[] namespaces)
        {
            this.TypeSystem = typeSystem;
            // A null array keeps the empty set from the property initializer, so no short names
            // get registered.
            if (namespaces != null)
            {
                this.Namespaces = new HashSet<string>(namespaces);
            }

            foreach (var td in typeSystem.FullNameRegister.Values)
            {
                // Only types whose namespace is open are indexed, which keeps short-name lookups
                // limited to what the user has imported.
                if (this.Namespaces.Contains(td.GetNamespace()))
                {
                    string name = td.ToCsCode(this.Namespaces, false);
                    RegisterBucket<TypeDefinition> bucket;
                    if (this.NameRegister.TryGetValue(name, out bucket))
                    {
                       bucket.Add(td);
                    }
                    else
                    {
                       this.NameRegister.Add(name, new RegisterBucket<TypeDefinition>(td));
                    }
                }
            }

            // These run after NameRegister is filled because the private Compile falls back to it.
            // Any of them can carry errors if the loaded assemblies lack the type.
            this.TypeIEnumerableNonGeneric = this.Compile(typeof(IEnumerable).FullName);
            this.TypeIEnumerableGeneric = this.Compile("System.Collections.Generic.IEnumerable<>", true);
            this.TypeArray = this.Compile(typeof(Array).FullName);
            this.TypeNullableGeneric = this.Compile("System.Nullable<>", true);
            this.TypeObject = this.Compile(typeof(object).FullName);
            this.ParameterBehaviorItemBase = this.Compile(typeof(BcfParameterBehaviorItemBase).FullName);
            this.IBcfParameterArraySource = this.Compile(typeof(IBcfParameterArraySource).FullName);
            this.IBcfParameterSetter = this.Compile(typeof(IBcfParameterSetter).FullName);
            this.BcfFunctionBaseInternal = this.Compile(typeof(BcfFunctionBaseInternal).FullName);
            this.BcfDataSet = this.Compile(typeof(BcfDataSet).FullName);
            this.BcfTable = this.Compile(typeof(BcfTable).FullName);
            this.BcfRow = this.Compile(typeof(BcfRow).FullName);

            this.FormsViewManager = this.Compile(typeof(BcfViewManager).FullName);
            this.FormsView = this.Compile(typeof(BcfTableViewBase).FullName);
            this.FormsRowView = this.Compile(typeof(BcfRowView).FullName);

            this.WpfViewManager = this.Compile(typeof(MelbeBex.ViewModel.Windows.BcfViewManager).FullName);
            this.WpfView = this.Compile(typeof(MelbeBex.ViewModel.Windows.BcfTableViewBase).FullName);
            this.WpfRowView = this.Compile(typeof(MelbeBex.ViewModel.Windows.BcfRowView).FullName);
        }

        public CompiledType TypeIEnumerableNonGeneric { get; private set; }

        public CompiledType TypeIEnumerableGeneric { get; private set; }

        public CompiledType TypeArray { get; private set; }

        public CompiledType TypeNullableGeneric { get; private set; }

        public CompiledType TypeObject { get; private set; }

        public CompiledType ParameterBehaviorItemBase { get; private set; }

        public CompiledType IBcfParameterArraySource { get; private set; }

        public CompiledType BcfDataSet { get; private set; }

        public CompiledType BcfTable { get; private set; }

        public CompiledType BcfRow { get; private set; }

        public CompiledType IBcfParameterSetter { get; private set; }

        public CompiledType BcfFunctionBaseInternal { get; private set; }
        
        public CompiledType FormsViewManager { get; private set; }

        public CompiledType FormsView { get; private set; }

        public CompiledType FormsRowView { get; private set; }

        public CompiledType WpfViewManager { get; private set; }

        public CompiledType WpfView { get; private set; }

        public CompiledType WpfRowView { get; private set; }

        [NotNull]
        public CompiledType Compile(string csCode, bool allowEmptyTypeArguments = false)
        {
            if (csCode == null)
            {
                throw new ArgumentNullException("csCode");
            }

            // The cache key is the raw input text, so "List<int>" and "List< int >" are resolved
            // and stored separately.
            var output = allowEmptyTypeArguments ? this.ResolvedTypesWithEmptyTypeParameters : this.ResolvedTypesWithoutEmptyTypeParameters;

            CompiledType compiledType;
            if (output.TryGetValue(csCode, out compiledType))
            {
               return compiledType;
            }

            var errors = new List<string>();

            var parsed = TypeParser.Parse(csCode, allowEmptyTypeArguments);
            // Parse failures return before the cache is written, so the same bad text is parsed
            // again on every call. Resolution failures below are cached along with their errors.
            if (parsed.HasErrors)
            {
                errors.AddRange(parsed.Errors);
                return new CompiledType(null, errors, this);
            }

            var nullResolved = parsed.ParsedType.ResolveNullable();
            var cecilResolved = this.Compile(nullResolved, errors, allowEmptyTypeArguments);

            compiledType = new CompiledType(cecilResolved, errors, this);
            output[csCode] = compiledType;
            return compiledType;
        }

        /// <summary>
        /// Resolves one parsed type, recording problems in the shared error list. It returns null
        /// only after adding at least one error, which lets callers treat a nonempty list as the
        /// signal to stop.
        /// </summary>
        [CanBeNull]
        private TypeReference Compile(ParsedType nullResolved, List<string> errors, bool allowEmptyTypeArguments)
        {
            // Only the innermost nested type is resolved. Its register key is looked up directly,
            // so nesting does not change the lookup path.
            var cause = nullResolved.GetLastNestedType();

            TypeReference td = null;

            string registerKey = cause.ToFullNameRegisterKey();

            TypeDefinition typeDefinition = this.TypeSystem.GetTypeDefinition(registerKey);
            if (typeDefinition == null)
            {
                RegisterBucket<TypeDefinition> bucket;
                if (!this.NameRegister.TryGetValue(registerKey, out bucket))
                {
                    errors.Add($"type '{registerKey}' not recognized.");
                    return null;
                }

                // An ambiguous short name is reported but still resolved to the first definition
                // registered. The caller gets a result together with the error.
                if (bucket.HasMany)
                {
                    errors.Add($"typename '{registerKey}' not unique in open namespaces");
                }

                typeDefinition = bucket.First;
            }

            bool hasEmptyArguments = false;
            if (cause.HasTypeArguments)
            {
                var typeArguments = cause.GetTypeArguments();

                // An empty argument name becomes the definition's own generic parameter at the
                // same position. For example, "IEnumerable<>" yields the definition's first
                // generic parameter, which makes every argument a generic parameter.
                var args = typeArguments.Select((arg, i) =>
                        string.IsNullOrEmpty(arg.Name)
                            ? typeDefinition.GenericParameters[i]
                            : this.Compile(arg, errors, allowEmptyTypeArguments)).ToArray();

                // This check also prevents null arguments from reaching the IsGenericParameter
                // tests below. Because the list is shared, an earlier ambiguity error aborts here
                // as well.
                if (errors.Count > 0)
                {
                    return null;
                }

                hasEmptyArguments = args.All(arg => arg.IsGenericParameter);
                bool hasArguments = args.All(arg => !arg.IsGenericParameter);

                if (!allowEmptyTypeArguments)
                {
                    if (args.Any(arg => arg.IsGenericParameter))
                    {
                        errors.Add("generic argument missing");
                        return null;
                    }
                }

                // Mixed input such as "Dictionary<string,>" has one concrete argument and one
                // empty argument. It is neither all-empty nor all-filled, so it is rejected.
                if (!hasEmptyArguments && !hasArguments)
                {
                    errors.Add("specify none or all generic parameters");
                    return null;
                }

                // With all arguments empty, the open generic definition itself is the result
                // rather than a generic instance.
                if (hasEmptyArguments)
                {
                    td = typeDefinition;
                }
                else 
                {
                    td = typeDefinition.MakeGenericInstanceType(args, errors, this);
                }

                if (errors.Count > 0)
                {
                    return null;
                }
            }
            else
            {
               td = typeDefinition;
            }

            if (cause.IsArray)
            {
                // An open generic definition cannot be an array element, so "List<>[]" is rejected
                // even when empty arguments are allowed.
                if (hasEmptyArguments)
                {
                    errors.Add("can not define array of generic definition without type arguments");
                    return null;
                }

                if (td == null)
                {
                    if (errors.Count == 0)
                    {
                        errors.Add("element type unresolved");
                    }

                    return null;
                }
                
                td = td.MakeArrayType(cause.ArrayDimensions);
            }

            if (td == null)
            {
                if (errors.Count == 0)
                {
                    throw new Exception();
                }
            }
            else
            {
                var definition = td.ResolveSave();
                // In metadata a C# static class is both abstract and sealed. Such a type is still
                // returned, but with an error attached.
                if (definition != null && definition.IsAbstract && definition.IsSealed)
                {
                    errors.Add($"{definition.ToCsCode(this.Namespaces, true)} - static types cannot be used as data type");
                }
            }

            return td;
        }

        /// <summary>
        /// Collects the distinct namespaces of every loaded type, not only the open ones, and skips
        /// types that have no namespace.
        /// </summary>
        public IEnumerable<string> GetKnownNamespaces()
        {
            HashSet<string> ns = new HashSet<string>();
            foreach (var key in this.TypeSystem.FullNameRegister.Values)
            {
                string term = key.Namespace;
                if (!string.IsNullOrEmpty(term))
                {
                    ns.Add(term);
                }
            }

            return ns;
        }

        /// <summary>
        /// The name filter is a case-insensitive substring match, and a null or empty filter keeps
        /// every name. In open-namespace mode the short names are listed, and a name qualifies when
        /// any definition in its bucket passes Matches. Otherwise full register keys are listed,
        /// one type each.
        /// </summary>
        public IEnumerable<string> GetTypeNames(TypeFilterSettings filter)
        {
            List<string> names = new List<string>();
            string lowerName = filter.NameFilter != null ? filter.NameFilter.ToLower() : null;
            if (filter.OpenNamespacesOnly)
            {
                foreach (var key in this.NameRegister)
                {
                    if (string.IsNullOrEmpty(lowerName) || key.Key.ToLower().Contains(lowerName))
                    {
                        if (key.Value.All.Any(t => CompilerContext.Matches(filter, t)))
                        {
                            names.Add(key.Key);
                        }
                    }
                }
            }
            else
            {
                foreach (var pair in this.TypeSystem.FullNameRegister)
                {
                    if (string.IsNullOrEmpty(lowerName) || pair.Key.ToLower().Contains(lowerName))
                    {
                        if (CompilerContext.Matches(filter, pair.Value))
                        {
                            names.Add(pair.Key);
                        }
                    }
                }
            }

            return names;
        }

        /// <summary>
        /// Every flag that is set must hold, so the checks combine as AND. The type constraints
        /// instead need only one valid constraint to match. A non-null but empty constraint array
        /// rejects every type.
        /// </summary>
        internal static bool Matches(TypeFilterSettings filter, TypeDefinition td)
        {
            if (filter.Specials != null)
            {
                if (MatchesSpecials(filter, td))
                {
                    return true;
                }
            }

            if (filter.NonAbstract)
            {
                if (td.IsAbstract)
                {
                    return false;
                }
            }

            if (filter.NonSealed)
            {
                if (td.IsSealed)
                {
                    return false;
                }
            }

            if (filter.DefaultConstructor)
            {
                if (!td.HasDefaultConstructor())
                {
                    return false;
                }
            }

            if (filter.TypeConstraints != null)
            {
                if (!filter.TypeConstraints.Any(c => c.IsValid() && td.Is(c.CecilType, c.Context)))
                {
                    return false;
                }
            }

            return true;
        }

        private static bool MatchesSpecials(TypeFilterSettings filter, TypeDefinition td)
        {
            return false;
        }
    }
}
