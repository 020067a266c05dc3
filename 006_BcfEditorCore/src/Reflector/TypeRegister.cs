/*
 * Builds RegisteredType descriptions of CLR types by reflection, caches them per Type, and
 * registers related types recursively: declaring, base, interface, constraint, generic and element
 * types. Each new entry goes into the dictionary before its related types are resolved and gets
 * Init only afterwards. Recursive references therefore reach the cached entry instead of looping,
 * for example class Foo : IComparable<Foo> leads back to Foo. Classes deriving from recognised
 * bases under the prefix namespace also get TypeData built from their public settable properties.
 * A separate assembly list is filled by AddAssemblies, and the two Update methods later raise
 * LoadType; for those calls, AddAssemblies must already have recorded each assembly's name.
 */
using BcfEditor.Core.Reflector;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Versioning;

namespace BcfEditor.Core.Reflector
{
    /// <summary>
    /// Type register
    /// </summary>
    public class TypeRegister : MarshalByRefObject
    {
        #region Field members

        /// <summary>
        /// Maps each Type to its RegisteredType; an entry can be uninitialised while registration
        /// of that same type is still in progress.
        /// </summary>
        private readonly Dictionary<Type, RegisteredType> dictionaryField;

        /// <summary>
        /// Filled only by AddAssemblies, which appends without checking for an existing entry with
        /// the same name.
        /// </summary>
        private readonly List<RegisteredAssembly> assembliesField;

        #endregion

        #region Constructors

        public TypeRegister()
        {
            dictionaryField = new Dictionary<Type, RegisteredType>();
            assembliesField = new List<RegisteredAssembly>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Dictionary containing all registered types
        /// </summary>
        public Dictionary<Type, RegisteredType> Dictionary
        {
            get { return dictionaryField; }
        }

        /// <summary>
        /// Assemblies containing registered types
        /// </summary>
        public List<RegisteredAssembly> Assemblies
        {
            get { return assembliesField; }
        }

        #endregion

        /// <summary>
        /// Null-rejecting wrapper used in the Select projections, where a null would otherwise
        /// silently become a null array element.
        /// </summary>
        private RegisteredType GetRegisteredTypeSave(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            return GetRegisteredType(type);
        }

        #region Public methods

        /// <summary>
        /// Gets registered type by Type.
        /// If the type is not registered yet, it performs registration.
        /// </summary>
        public RegisteredType GetRegisteredType(Type type)
        {
            if (type == null)
            {
                return null;
            }

            RegisteredType resultType;
            // A cache hit may return an instance whose Init has not run yet, when the lookup comes
            // from inside that type's own registration.
            if (Dictionary.TryGetValue(type, out resultType))
            {
                return resultType;
            }

            resultType = new RegisteredType();

            // Must come before resolving related types; otherwise a self-referencing type would
            // recurse until the stack overflows.
            Dictionary.Add(type, resultType);

            RegisteredType declaringType = null;
            RegisteredType baseType = null;
            RegisteredType genericType = null;
            RegisteredType[] genericArgumentTypes = null;
            RegisteredType elementType = null;
            RegisteredType[] interfaceTypes = null;
            RegisteredType[] constraints = null;

            if (type.DeclaringType != null)
            {
                declaringType = RegisterDeclaringType(type);
            }

            // BaseType is null for System.Object and for interfaces, so neither gets a base entry.
            if (type.BaseType != null)
            {
                baseType = RegisterBaseType(type);
            }

            // Runs for every type, so an interface also registers the interfaces it inherits.
            interfaceTypes = type.GetInterfaces()
                .Select(GetRegisteredTypeSave)
                .ToArray();

            // GetGenericParameterConstraints throws InvalidOperationException on types that are
            // not generic parameters, hence the guard.
            if (type.IsGenericParameter)
            {
                constraints = type.GetGenericParameterConstraints()
                    .Select(GetRegisteredTypeSave)
                    .ToArray();
            }

            // True for both definitions and constructed types; for List<> the definition is the
            // type itself and hits the cache, and its arguments are generic parameters, which are
            // registered with their constraints.
            if (type.IsGenericType)
            {
                genericType = GetRegisteredTypeSave(type.GetGenericTypeDefinition());

                genericArgumentTypes = type.GetGenericArguments()
                    .Select(GetRegisteredTypeSave)
                    .ToArray();
            }

            int rank = 0;
            if (type.IsArray)
            {
                GetRegisteredTypeSave(type.GetElementType());
                // int[,] yields rank 2 and element type int; non-array types keep rank 0 and a
                // null element type.
                rank = type.GetArrayRank();

                elementType = GetRegisteredTypeSave(type.GetElementType());
            }

            // For List<int>[] GetBasicTypeName strips the array and the arity suffix, giving
            // "List".
            string basicTypeName = GetBasicTypeName(type);

            bool isBcfType = GetIsBcfType(type);

            bool isSealed = type.IsSealed;

            // Only a public parameterless instance constructor counts.
            bool hasConstructor = type.GetConstructor(Type.EmptyTypes) != null;

            TypeData bcfTypeData = CreateTypeData(type);

            // Abstract and sealed together is how static classes appear in reflection.
            resultType.Init(declaringType,
                            baseType,
                            genericType,
                            genericArgumentTypes,
                            rank,
                            elementType,
                            type.IsEnum,
                            type.IsValueType,
                            type.Namespace,
                            basicTypeName,
                            interfaceTypes, 
                            type.IsInterface,
                            type.IsAbstract && type.IsSealed,
                            bcfTypeData,
                            constraints,
                            hasConstructor,
                            isBcfType,
                            false,
                            type.IsGenericParameter,
                            isSealed,
                            type.IsAbstract);

            return resultType;
        }

        /// <summary>
        /// Walks up the base chain and is true when the type or an ancestor lives in a namespace
        /// beginning with the prefix plus a dot. The comparison is case-sensitive. Types with no
        /// base type, meaning interfaces and System.Object, give false even inside that namespace.
        /// </summary>
        private bool GetIsBcfType(Type type)
        {
            if (type.BaseType == null)
            {
                return false;
            }

            if (type.Namespace != null &&
                type.Namespace.StartsWith(Extensions.Cwns + ".", false, CultureInfo.InvariantCulture))
            {
                return true;
            }

            return GetIsBcfType(type.BaseType);
        }

        /// <summary>
        /// Checks run in order, so a type matching several categories gets the first one: function,
        /// then validator, then behavior item, then view class. Any other type gets null.
        /// </summary>
        private TypeData CreateTypeData(Type type)
        {
            if (type.IsEnum || type.IsInterface || type.IsValueType || type.BaseType == null || type.IsGenericParameter)
            {
                return null;
            }

            if (Inherits(type, Extensions.Cwns + ".BusinessModel.BcfFunctionBase"))
            {
                // Function and validator types without a public parameterless constructor get no
                // TypeData at all.
                if (type.GetConstructor(Type.EmptyTypes) == null)
                {
                    return null;
                }

                return new TypeData(true, false, CreatePropertyData(type), GetFunctionReturnType(type));
            }

            if (Inherits(type, Extensions.Cwns + ".BusinessModel.BcfValidatorBase"))
            {
                if (type.GetConstructor(Type.EmptyTypes) == null)
                {
                    return null;
                }

                return new TypeData(false, true, CreatePropertyData(type), null);
            }

            if (InheritsBehaviorItemBase(type))
            {
                return new TypeData(false, false, CreatePropertyData(type), null);
            }

            if (InheritsViewClass(type))
            {
                return new TypeData(false, false, CreatePropertyData(type), null);
            }

            return null;
        }

        /// <summary>
        /// Compares only ancestors, never the type itself, by Namespace + "." + Name. A generic
        /// base's Name carries its arity suffix, such as "Foo`1", so it never equals a plain name.
        /// </summary>
        private static bool Inherits(Type type, string typeName)
        {
            if (type.IsEnum || type.IsInterface || type.IsValueType || type.BaseType == null)
            {
                return false;
            }

            if ((type.BaseType.Namespace + "." + type.BaseType.Name) == typeName)
            {
                return true;
            }

            return Inherits(type.BaseType, typeName);
        }

        /// <summary>
        /// True when any ancestor sits exactly in the Behaviors namespace and its name ends with
        /// "BehaviorItemBase", compared case-sensitively.
        /// </summary>
        private static bool InheritsBehaviorItemBase(Type type)
        {
            if (type.IsEnum || type.IsInterface || type.IsValueType || type.BaseType == null)
            {
                return false;
            }

            if (type.BaseType.Namespace == Extensions.Cwns + ".BusinessModel.Behaviors" &&
                type.BaseType.Name.EndsWith("BehaviorItemBase", false, CultureInfo.InvariantCulture))
            {
                return true;
            }

            return InheritsBehaviorItemBase(type.BaseType);
        }

        /// <summary>
        /// Unlike Inherits, this tests the type itself before recursing, so the three named classes
        /// qualify along with their descendants, in either the Forms or the Windows namespace.
        /// </summary>
        private static bool InheritsViewClass(Type type)
        {
            if (type.IsEnum || type.IsInterface || type.IsValueType || type.BaseType == null)
            {
                return false;
            }

            if (type.Namespace == Extensions.Cwns + ".ViewModel.Forms")
            {
                if (type.Name == "BcfRowView")
                {
                    return true;
                }

                if (type.Name == "BcfTableViewBase")
                {
                    return true;
                }

                if (type.Name == "BcfViewManager")
                {
                    return true;
                }
            }

            if (type.Namespace == Extensions.Cwns + ".ViewModel.Windows")
            {
                if (type.Name == "BcfRowView")
                {
                    return true;
                }

                if (type.Name == "BcfTableViewBase")
                {
                    return true;
                }

                if (type.Name == "BcfViewManager")
                {
                    return true;
                }
            }

            return InheritsViewClass(type.BaseType);
        }

        /// <summary>
        /// Needs a public method named Compute. With none, GetMethod returns null and reading
        /// ReturnType throws; with overloads, GetMethod throws AmbiguousMatchException.
        /// </summary>
        private RegisteredType GetFunctionReturnType(Type type)
        {
            return GetRegisteredTypeSave(type.GetMethod("Compute").ReturnType);
        }

        /// <summary>
        /// Keeps only public instance properties whose setter is public. The second PropertyData
        /// flag is set by either BcfProperty or BcfMandatory, and the third only by BcfMandatory.
        /// Dictionary.Add throws ArgumentException if two returned properties share a name.
        /// </summary>
        private Dictionary<string, PropertyData> CreatePropertyData(Type type)
        {
            Dictionary<string, PropertyData> result = new Dictionary<string, PropertyData>();

            PropertyInfo[] properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);

            var bcfProperties = properties.Where(p => p.SetMethod != null && p.SetMethod.IsPublic);

            foreach (var p in bcfProperties)
            {
                bool property = p.CustomAttributes.Any(a => a.AttributeType.FullName == Extensions.Cwns + ".BusinessModel.BcfPropertyAttribute");
                bool mandatory = p.CustomAttributes.Any(a => a.AttributeType.FullName == Extensions.Cwns + ".BusinessModel.BcfMandatoryAttribute");

                // Registers each property type recursively and may reach types already in
                // progress, which then come back uninitialised.
                result.Add(p.Name, new PropertyData(GetRegisteredType(p.PropertyType), property ? true : mandatory, mandatory));
            }

            return result;
        }

        /// <summary>
        /// Vracia registrovaný typ z vlastností BaseType.
        /// Pokiaľ je BaseType generickým typom bez FullName,
        /// registruje jeho generickú definíciu typu.
        /// </summary>
        private RegisteredType RegisterBaseType(Type type)
        {
            Type baseType = type.BaseType;
            // A base such as Bar<T> in class Foo<T> : Bar<T> is built over open parameters and has
            // a null FullName, so the Bar<> definition is registered instead.
            if (baseType.IsGenericType && string.IsNullOrEmpty(baseType.FullName))
            {
                return GetRegisteredType(baseType.GetGenericTypeDefinition());
            }

            return GetRegisteredType(baseType);
        }

        /// <summary>
        /// Vracia registrovaný typ z vlastností DeclaringType.
        /// Pokiaľ je DeclaringType generickým typom definíciou
        /// pokúsi sa vytvoriť generický typ definíciu tak aby
        /// DeclaringType získal typ argumenty z type.
        /// </summary>
        private RegisteredType RegisterDeclaringType(Type type)
        {
            Type declaringType = type.DeclaringType;
            // For Outer<int>.Inner, DeclaringType is the open Outer<> definition while
            // GenericTypeArguments holds [int], so Outer<int> is rebuilt; an open nested type has
            // no arguments and falls through to the definition.
            if (declaringType.IsGenericTypeDefinition && type.GenericTypeArguments.Length > 0)
            {
                Type resultType = MakeGenericType(declaringType, type.GenericTypeArguments);
                return GetRegisteredType(resultType);
            }

            return GetRegisteredType(type.DeclaringType);
        }

        private Type MakeGenericType(Type type, Type[] typeArgs)
        {
            // A nested type's arguments list the outer type's arguments first:
            // Outer<int>.Inner<string> carries [int, string], and Outer takes one, giving
            // Outer<int>.
            return type.MakeGenericType(typeArgs.Take(type.GetGenericArguments().Length).ToArray());
        }

        /// <summary>
        /// Vracia bázový typ pre daný typ.
        /// Pre generický typ vracia jeho generickú definíciu.
        /// </summary>
        /// <returns>Vracia Type, ak Type je pole vracia
        /// bázový typ prvku poľa</returns>
        public static Type GetBasicType(Type type)
        {
            // Recurses through nested arrays: List<int>[][] becomes List<int> and then List<>.
            if (type.IsArray)
            {
                return GetBasicType(type.GetElementType());
            }

            if (type.IsGenericType)
            {
                return type.GetGenericTypeDefinition();
            }

            return type;
        }

        /// <summary>
        ///   Returns string representation of basic type name
        /// </summary>
        public static string GetBasicTypeName(Type type)
        {
            Type basicType = GetBasicType(type);

            string result = basicType.Name;
            if (basicType.IsGenericType)
            {
                // Cuts the arity suffix: "Dictionary`2" becomes "Dictionary"; a name without a
                // backtick is kept whole.
                int idx = result.IndexOf("`", StringComparison.InvariantCulture);
                if (idx != -1)
                {
                    result = result.Substring(0, idx);
                }
            }

            return result;
        }

        /// <summary>
        /// Add assemblies to list of Assemblies.
        /// </summary>
        /// <param name="assemblies">Assemblies</param>
        public void AddAssemblies(IEnumerable<Assembly> assemblies)
        {
            foreach (Assembly assembly in assemblies)
            {
                int newRank = 0;
                string version = null;
                // Only matching assemblies get an edition flag and a version; all others keep 0
                // and null.
                if (IsCwAssembly(assembly))
                {
                    try
                    {
                        // First throws when the TargetFramework attribute is absent; the catch
                        // then leaves the flag at 0.
                        string name = assembly.GetCustomAttributesData()
                            .First(ad => ad.AttributeType.FullName == typeof(TargetFrameworkAttribute).FullName)
                            .ConstructorArguments.First().Value.ToString().ToLower();
                        if (name.Contains(".netportable"))
                        {
                            // The value is 15. The framework check below runs later, so a name
                            // containing both substrings ends with 1.
                            newRank = 1 + 2 + 4 + 8;
                        }

                        if (name.Contains(".netframework"))
                        {
                            newRank = 1;
                        }
                    }
                    catch
                    {
                        // ignored
                    }

                    version = assembly.GetName().Version.ToString(2);
                }

                // This prefix is a literal and not built from Extensions.Cwns, so changing Cwns
                // does not affect this check.
                bool noc = assembly.GetExportedTypes().Any(
                    t => t.Namespace != null &&
                         t.Namespace.StartsWith(
                             "MelbeBex.NonCommercial",
                             false,
                             CultureInfo.InvariantCulture));

                // Every assembly starts as Partial; the Update methods raise it afterwards.
                Assemblies.Add(
                    new RegisteredAssembly
                    {
                        Name = assembly.GetName().Name,
                        EditionFlag = newRank,
                        Noc = noc,
                        Version = version,
                        FileName = assembly.CodeBase,
                        LoadType = AssemblyLoadType.Partial
                    });
            }
        }

        /// <summary>
        /// Tests the manifest module's file name. StartsWith without a comparison argument uses the
        /// current culture.
        /// </summary>
        private static bool IsCwAssembly(Assembly assembly)
        {
            string name = assembly.ManifestModule.Name;
            return name.StartsWith(Extensions.Cwns) && name.EndsWith(".BusinessModel.dll");
        }

        /// <summary>
        /// Matches by simple name and updates the first entry with that name; First throws
        /// InvalidOperationException when no entry matches.
        /// </summary>
        public void UpdateFullLoadedAssemblies(Assembly[] assembliesLoaded)
        {
            foreach (Assembly assembly in assembliesLoaded)
            {
                Assemblies.First(a => a.Name == assembly.GetName().Name).LoadType = AssemblyLoadType.Full;
            }
        }

        /// <summary>
        /// Same lookup as above; when both methods touch one assembly, the later call's LoadType
        /// remains.
        /// </summary>
        public void UpdateExplicitAssemblies(Assembly[] explicitLoadedAssemblies)
        {
            foreach (Assembly assembly in explicitLoadedAssemblies)
            {
                Assemblies.First(a => a.Name == assembly.GetName().Name).LoadType = AssemblyLoadType.FullInternals;
            }
        }

        #endregion
    }
}
