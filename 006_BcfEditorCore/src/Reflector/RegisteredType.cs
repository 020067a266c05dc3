/*
 * Models a reflected .NET type as a node in a graph of RegisteredType objects, linked to its base,
 * declaring, element and generic definition types, its generic arguments, interfaces and
 * constraints. Every link is held twice: as an object reference that is not serialized and as a
 * serialized Guid id. After construction, Init fills the references and InitIds derives the ids
 * from them; after deserialization, InitRefs looks each id up in a register of all types to
 * rebuild the references. GetFullName yields reflection-style names, the ToString overloads yield
 * C# notation, and BasesOn and Is walk base types and interfaces.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace BcfEditor.Core.Reflector
{
    [DataContract]
    public class RegisteredType
    {
        /// <summary>
        /// Each new instance gets a fresh Guid and starts uninitialized; deserialization bypasses
        /// this constructor and restores idField from the data instead.
        /// </summary>
        public RegisteredType()
        {
            initializedField = false;
            idField = Guid.NewGuid();
        }

        /// <summary>
        /// Fills every field from a reflected type. Referenced types need only have been
        /// constructed, because InitIds reads just their Id, so types that refer to each other can
        /// be set up in any order.
        /// </summary>
        public void Init(
            RegisteredType declaringType,
            RegisteredType baseType,
            RegisteredType genericTypeDefinition,
            RegisteredType[] genericArguments,
            int arrayRank,
            RegisteredType elementType,
            bool isEnum,
            bool isValueType,
            string ns,
            string basicName,
            RegisteredType[] interfaces,
            bool isInterface,
            bool isStatic,
            TypeData typeData,
            RegisteredType[] genericParameterConstraints,
            bool hasDefaultConstructor,
            bool isBcfType,
            bool isConstructed,
            bool isGenericTypeParameter,
            bool isSealed,
            bool isAbstract)
        {
            this.declaringTypeField = declaringType;
            this.baseTypeField = baseType;
            this.genericTypeDefinitionField = genericTypeDefinition;
            this.genericArgumentsField = genericArguments;
            this.arrayRankField = arrayRank;
            this.elementTypeField = elementType;
            this.isEnumField = isEnum;
            this.isValueTypeField = isValueType;
            this.nsField = ns;
            this.basicNameField = basicName;
            this.interfacesField = interfaces;
            this.isInterfaceField = isInterface;
            this.isStaticField = isStatic;
            this.typeDataField = typeData;
            this.genericParameterConstraintsField = genericParameterConstraints;
            this.hasDefaultConstructorField = hasDefaultConstructor;
            this.isBcfTypeField = isBcfType;
            this.isAbstractField = isAbstract;

            // Runs after the references are stored because it derives the serialized ids from
            // them.
            InitIds();

            initializedField = true;

            IsConstructed = isConstructed;
            this.isGenericTypeParameterField = isGenericTypeParameter;
            // HasAlias depends only on the namespace and basic name set above; it is not
            // serialized, so InitRefs computes it again.
            this.HasAlias = IsAlias(this);
            this.isSealedField = isSealed;
        }

        /// <summary>
        /// A null reference leaves its id unset (a null Guid? or a null array), which tells
        /// InitRefs to skip that link.
        /// </summary>
        private void InitIds()
        {
            if (declaringTypeField != null)
                declaringTypeIdField = declaringTypeField.Id;
            if (baseTypeField != null)
                this.baseTypeIdField = baseTypeField.Id;
            if (genericTypeDefinitionField != null)
                this.genericTypeDefinitionIdField = genericTypeDefinitionField.Id;
            if (genericArgumentsField != null)
                this.genericArgumentIdsField = genericArgumentsField.Select(arg => arg.Id).ToArray();
            if (elementTypeField != null)
                this.elementTypeIdField = elementTypeField.Id;
            if (interfacesField != null)
                this.interfaceIdsField = interfacesField.Select(i => i.Id).ToArray();
            if (this.genericParameterConstraintsField != null)
                genericParameterConstraintsIdsField = genericParameterConstraintsField.Select(c => c.Id).ToArray();
        }

        /// <summary>
        /// Rebuilds the object references from the stored ids after deserialization. The register
        /// must map every id this type refers to, or the indexer throws KeyNotFoundException.
        /// Loading every type into it before calling InitRefs on any lets the graph close,
        /// including a generic definition that points to itself.
        /// </summary>
        public void InitRefs(System.Collections.Generic.Dictionary<Guid, RegisteredType> register)
        {
            if (declaringTypeIdField.HasValue)
                declaringTypeField = register[declaringTypeIdField.Value];
            if (baseTypeIdField.HasValue)
                baseTypeField = register[baseTypeIdField.Value];
            if (genericTypeDefinitionIdField.HasValue)
                genericTypeDefinitionField = register[genericTypeDefinitionIdField.Value];
            if (genericArgumentIdsField != null)
                genericArgumentsField = genericArgumentIdsField.Select(argId => register[argId]).ToArray();
            if (elementTypeIdField.HasValue)
                elementTypeField = register[elementTypeIdField.Value];
            if (interfaceIdsField != null)
                interfacesField = interfaceIdsField.Select(i => register[i]).ToArray();
            if (genericParameterConstraintsIdsField != null)
                genericParameterConstraintsField = genericParameterConstraintsIdsField.Select(c => register[c]).ToArray();
            // Cascades to the TypeData, which resolves its return type and property types from the
            // same register.
            if (typeDataField != null)
                typeDataField.InitRefs(register);

            initializedField = true;

            // HasAlias has no DataMember, so it is recomputed from the restored namespace and
            // name.
            this.HasAlias = IsAlias(this);
        }

        [Conditional("DEBUGHELPER")]
        private void CheckIsInitialized()
        {
        }

        /// <summary>
        /// Gets the fully qualified type name of this <see cref="T:System.Type"/>.
        /// </summary>
        /// <returns>
        /// The fully qualified type name of this <see cref="T:System.Type"/>.
        /// </returns>
        public string GetFullName()
        {
            // Arrays recurse into the element type and add rank minus one commas: a rank-2 array
            // of System.Int32 yields System.Int32[,], and a rank-1 array yields [].
            if (IsArray)
            {
                return ElementType.GetFullName() + "[" + new string(',', ArrayRank - 1) + "]";
            }

            StringBuilder sb = new StringBuilder();

            // Nested types are joined to their declaring type with '+'. A generic declaring type
            // is named through its definition, so its arguments are not repeated in the prefix.
            if (DeclaringType != null)
            {
                if (DeclaringType.IsGenericType)
                {
                    sb.Append(DeclaringType.GenericTypeDefinition.GetFullName() + '+');
                }
                else
                {
                    sb.Append(DeclaringType.GetFullName() + '+');
                }
            }
            else
            {
                sb.Append(Namespace + ".");
            }
            sb.Append(BasicName);

            if (IsGenericType)
            {
                // A nested type's GenericArguments include those of a generic declaring type, so
                // only the difference counts toward the arity. For an Inner with 2 arguments
                // declared in an Outer with 1, the suffix is `1; with equal counts it is omitted.
                int amount = GenericArguments.Length;
                if (HasGenericDeclaringType())
                {
                    amount = amount - DeclaringType.GenericArguments.Length;
                }
                if (amount != 0)
                {
                    sb.Append("`" + amount);
                }

                // Only non-definitions list their arguments, each wrapped in brackets and
                // full-named recursively: a type with basic name List in
                // System.Collections.Generic and one System.Int32 argument gives
                // System.Collections.Generic.List`1[[System.Int32]].
                if (!IsGenericTypeDefinition)
                {
                    var args = GenericArguments;
                    if (args.Length > 0)
                    {
                        sb.Append('[');
                        sb.Append(string.Join(",", GenericArguments.Select(arg => "[" + arg.GetFullName() + "]").ToArray()));
                        sb.Append(']');
                    }
                }
            }

            return sb.ToString();
        }

        private bool HasGenericDeclaringType()
        {
            return DeclaringType != null && DeclaringType.IsGenericType;
        }

        /// <summary>
        /// Gets the base element of the array type
        /// </summary>
        /// <returns>
        /// The base element of the array type.
        /// </returns>
        private RegisteredType GetArrayBaseElement()
        {
            // Unwraps nested array element types until a non-array type remains.
            if (IsArray)
            {
                return ElementType.GetArrayBaseElement();
            }
            return this;
        }

        /// <summary>
        /// Builds the cs array definition.
        /// </summary>
        private void BuildCsArrayDefinition(StringBuilder sb)
        {
            // Writes this array's brackets first, then those of each nested element array: a
            // rank-1 array whose element is a rank-2 array produces [][,].
            sb.Append("[" + new string(',', ArrayRank - 1) + "]");
            if (ElementType.IsArray)
            {
                ElementType.BuildCsArrayDefinition(sb);
            }
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Type"/>.
        /// </summary>
        /// <returns>
        /// The type name of this <see cref="T:System.Type"/> in C# notation.
        /// </returns>
        public override string ToString()
        {
            // An uninitialized type renders as an empty string rather than failing on null fields.
            if (!Initialized)
            {
                return String.Empty;
            }
            if (IsArray)
            {
                StringBuilder arrayNotation = new StringBuilder();
                BuildCsArrayDefinition(arrayNotation);

                // The base element is rendered once and all bracket groups are appended after it,
                // so the example above over System.Int32 gives int[][,].
                return GetArrayBaseElement().ToString() + arrayNotation.ToString();
            }


            StringBuilder sb = new StringBuilder();

            // Nested types are joined with '.' after the declaring type's own C# rendering, so a
            // constructed declaring type shows its arguments in the prefix.
            if (DeclaringType != null)
            {
                sb.Append(DeclaringType.ToString() + ".");
            }
            else
            {
                sb.Append(Namespace + ".");
            }

            // For an aliased System type the builder is replaced, which drops the namespace prefix
            // just written: System.Int32 becomes int.
            if (HasAlias)
            {
                sb = new StringBuilder(ToAlias("System." + BasicName));
            }
            else
            {
                sb.Append(BasicName);
            }

            if (IsGenericType)
            {
                // When the declaring type is a generic definition, only placeholders for this
                // type's own parameters are written, with argsToPrint minus one commas between
                // angle brackets. Two own parameters give <,>, and none give nothing.
                if (
                    DeclaringType != null
                    && DeclaringType.IsGenericTypeDefinition
                    && DeclaringType.GenericArguments != null
                    )
                {
                    int argsToPrint = GenericArguments.Length - DeclaringType.GenericArguments.Length;
                    if (argsToPrint != 0)
                    {
                        sb.Append('<' + new string(',', argsToPrint - 1) + '>');
                    }
                }

                else if (!IsGenericTypeDefinition)
                {
                    // For a constructed type, arguments already shown in the declaring type's
                    // prefix are skipped, and the rest are rendered recursively in C# notation.
                    var generic_args = GenericArguments;
                    if (DeclaringType != null && DeclaringType.GenericArguments != null)
                    {
                        generic_args = generic_args.Skip(DeclaringType.GenericArguments.Length).ToArray();
                    }

                    if (generic_args.Length > 0)
                    {
                        sb.Append('<');

                        sb.Append(string.Join(",", generic_args.Select(arg => arg.ToString()).ToArray()));

                        sb.Append('>');
                    }
                }
                else
                {
                    // A generic definition prints empty placeholders: a top-level definition with
                    // two parameters renders as its basic name followed by <,>.
                    int argsToPrint = GenericArguments.Length;
                    if (DeclaringType != null && DeclaringType.GenericArguments != null)
                    {
                        argsToPrint -= DeclaringType.GenericArguments.Length;
                    }
                    if (argsToPrint != 0)
                    {
                        sb.Append('<' + new string(',', argsToPrint - 1) + '>');
                    }
                }
            }

            // A Nullable of a value type overrides everything built so far with its argument plus
            // '?': a Nullable over System.Int32 renders as int?.
            if (IsNullable())
            {
                sb = new StringBuilder();
                sb.Append(GenericArguments[0].ToString() + "?");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Maps a System type name to its C# keyword. Any name not in the table comes back
        /// unchanged, which IsAlias relies on.
        /// </summary>
        private static string ToAlias(string rv)
        {
            switch (rv)
            {
                case "System.String":
                    rv = "string";
                    break;
                case "System.Object":
                    rv = "object";
                    break;
                case "System.Int32":
                    rv = "int";
                    break;
                case "System.Byte":
                    rv = "byte";
                    break;
                case "System.Int64":
                    rv = "long";
                    break;
                case "System.Int16":
                    rv = "short";
                    break;
                case "System.Double":
                    rv = "double";
                    break;
                case "System.Decimal":
                    rv = "decimal";
                    break;
                case "System.Boolean":
                    rv = "bool";
                    break;
                case "System.UInt32":
                    rv = "uint";
                    break;
                case "System.UInt64":
                    rv = "ulong";
                    break;
                case "System.UInt16":
                    rv = "ushort";
                    break;
            }
            return rv;
        }

        /// <summary>
        /// True only for types in namespace System whose name ToAlias changes, such as String or
        /// Int32.
        /// </summary>
        private static bool IsAlias(RegisteredType t)
        {
            if (t.Namespace == "System")
            {
                string fullname = "System." + t.BasicName;
                string alias = ToAlias(fullname);
                return (alias != fullname);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Matches only a top-level System.Nullable constructed with exactly one value-type
        /// argument; the generic definition itself does not count.
        /// </summary>
        public bool IsNullable()
        {
            return DeclaringType == null && Namespace == "System" && BasicName == "Nullable" && IsGenericType &&
                   !IsGenericTypeDefinition && GenericArguments.Length == 1 && GenericArguments[0].IsValueType;
        }

        /// <summary>
        /// Renders like ToString(), except that a top-level type whose namespace appears in
        /// importedNamespaces is written without it, and every recursive call passes the list on.
        /// importedNamespaces must be non-null whenever that namespace check runs, or
        /// Enumerable.Contains throws ArgumentNullException.
        /// </summary>
        public string ToString(string[] importedNamespaces)
        {
            if (!Initialized)
            {
                return String.Empty;
            }

            if (IsArray)
            {
                StringBuilder arrayNotation = new StringBuilder();
                BuildCsArrayDefinition(arrayNotation);

                return GetArrayBaseElement().ToString(importedNamespaces) + arrayNotation.ToString();
            }

            StringBuilder sb = new StringBuilder();

            if (DeclaringType != null)
            {
                // Declaring types are rendered with the same import list, so only the top-level
                // type's namespace can be dropped.
                sb.Append(DeclaringType.ToString(importedNamespaces) + ".");
            }
            else if (Namespace != null && !importedNamespaces.Contains(Namespace))
            {
                sb.Append(Namespace + ".");
            }

            if (HasAlias)
            {
                sb = new StringBuilder(ToAlias("System." + BasicName));
            }
            else
            {
                sb.Append(BasicName);
            }

            if (IsGenericType)
            {
                if (
                    DeclaringType != null
                    && DeclaringType.IsGenericTypeDefinition
                    && DeclaringType.GenericArguments != null
                    )
                {
                    int argsToPrint = GenericArguments.Length - DeclaringType.GenericArguments.Length;
                    if (argsToPrint != 0)
                    {
                        sb.Append('<' + new string(',', argsToPrint - 1) + '>');
                    }
                }

                else if (!IsGenericTypeDefinition)
                {
                    var generic_args = GenericArguments;
                    if (DeclaringType != null && DeclaringType.GenericArguments != null)
                    {
                        generic_args = generic_args.Skip(DeclaringType.GenericArguments.Length).ToArray();
                    }

                    if (generic_args.Length > 0)
                    {
                        sb.Append('<');

                        sb.Append(string.Join(",", generic_args.Select(arg => arg.ToString(importedNamespaces)).ToArray()));

                        sb.Append('>');
                    }
                }
                else
                {
                    int argsToPrint = GenericArguments.Length;
                    if (DeclaringType != null && DeclaringType.GenericArguments != null)
                    {
                        argsToPrint -= DeclaringType.GenericArguments.Length;
                    }
                    if (argsToPrint != 0)
                    {
                        sb.Append('<' + new string(',', argsToPrint - 1) + '>');
                    }
                }
            }

            if (IsNullable())
            {
                sb = new StringBuilder();
                sb.Append(GenericArguments[0].ToString(importedNamespaces) + "?");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Builds a dot-joined name from the outermost declaring type down, with no namespace:
        /// Inner nested in Outer gives Outer.Inner.
        /// </summary>
        public string ToNameRegisterKey()
        {
            if (DeclaringType != null)
                return DeclaringType.ToNameRegisterKey() + '.' + BasicName;
            return BasicName;
        }

        public string BasicName
        {
            get
            {
                return basicNameField;
            }
        }

        public RegisteredType BaseType
        {
            get
            {
                return baseTypeField;
            }
        }

        public RegisteredType[] GenericArguments
        {
            get
            {
                return genericArgumentsField;
            }
        }

        public bool IsStatic
        {
            get
            {
                return isStaticField;
            }
        }

        public bool IsEnum
        {
            get
            {
                return isEnumField;
            }
        }

        public bool IsValueType
        {
            get
            {
                return isValueTypeField;
            }
        }

        public bool IsGenericType
        {
            get
            {
                // Any non-null argument array, even an empty one, makes a type generic;
                // definitions and constructed types both carry one.
                return GenericArguments != null;
            }
        }

        public bool IsGenericTypeDefinition
        {
            get
            {
                // Uses reference equality. A definition's GenericTypeDefinition points back to
                // itself, which holds after deserialization only if InitRefs resolved that id to
                // this same instance.
                return GenericTypeDefinition == this;
            }
        }

        public string Namespace
        {
            get
            {
                return nsField;
            }
        }

        public int ArrayRank
        {
            get
            {
                return arrayRankField;
            }
        }

        public bool IsArray
        {
            get
            {
                // Rank 0 marks a non-array type.
                return ArrayRank != 0;
            }
        }

        public RegisteredType ElementType
        {
            get
            {
                return elementTypeField;
            }
        }

        public RegisteredType DeclaringType
        {
            get
            {
                return declaringTypeField;
            }
        }

        public RegisteredType GenericTypeDefinition
        {
            get
            {
                return genericTypeDefinitionField;
            }
        }

        public bool Initialized
        {
            get
            {
                return initializedField;
            }
        }

        public RegisteredType TopLevelType
        {
            get
            {
                // Follows DeclaringType links up to the outermost type; a top-level type returns
                // itself.
                if (DeclaringType == null)
                {
                    return this;
                }

                return DeclaringType.TopLevelType;
            }
        }

        public RegisteredType[] Interfaces
        {
            get
            {
                return interfacesField;
            }
        }

        public bool IsInterface
        {
            get
            {
                return isInterfaceField;
            }
        }

        public TypeData TypeData
        {
            get
            {
                return typeDataField;
            }
        }

        public Guid Id
        {
            get
            {
                // Identity used for all serialized cross-references and as the key in the register
                // passed to InitRefs.
                return idField;
            }
        }

        public RegisteredType[] GenericParameterConstraints
        {
            get { return genericParameterConstraintsField; }
        }

        public bool HasDefaultConstructor
        {
            get { return hasDefaultConstructorField; }
        }

        public bool IsBcfType
        {
            get
            {
                return isBcfTypeField;
            }
        }

        public bool IsSealed
        {
            get
            {
                return isSealedField;
            }
        }

        public bool IsConstructed
        {
            get;
            private set;
        }

        public bool IsGenericTypeParameter
        {
            get
            {
                return isGenericTypeParameterField;
            }
        }

        public bool HasAlias
        {
            get;
            private set;
        }

        public bool IsAbstract
        {
            get { return isAbstractField; }
        }

        /// <summary>
        /// Checks identity, then the base chain, then interfaces, so a type BasesOn itself. Only
        /// interfaces listed directly on this type are checked here; those of base types are
        /// reached through the recursive BaseType call.
        /// </summary>
        public bool BasesOn(RegisteredType other)
        {
            if (this == other)
            {
                return true;
            }

            if (BaseType != null && BaseType.BasesOn(other))
            {
                return true;
            }

            if (other.IsInterface)
            {
                // When both are generic and other is constructed, the implemented interface is
                // found by matching generic definitions. Then every type argument of other must
                // appear among this type's own GenericArguments. A generic interface definition
                // passed as other reaches the final false.
                if (other.IsGenericType && IsGenericType)
                {
                    if (!other.IsGenericTypeDefinition)
                    {
                        var interfaceImpl = Interfaces.Where(i => i.IsGenericType).FirstOrDefault(i => i.GenericTypeDefinition == other.GenericTypeDefinition);
                        if (interfaceImpl != null)
                        {
                            return other.GenericArguments.All(otherTypeArg => GenericArguments.Contains(otherTypeArg));
                        }
                    }

                }
                else
                {
                    // Otherwise membership is tested by reference in Interfaces, which must be
                    // non-null here.
                    return Interfaces.Contains(other);
                }
            }
            return false;
        }

        /// <summary>
        /// Does the same walk by name, comparing the C# rendering from ToString(), so names must be
        /// given in that form, for example int rather than System.Int32. Generic interfaces match
        /// only by their exact rendering.
        /// </summary>
        public bool BasesOn(string othersFullName)
        {
            if (ToString() == othersFullName)
            {
                return true;
            }

            if (BaseType != null && BaseType.BasesOn(othersFullName))
            {
                return true;
            }
            return Interfaces.Select(i => i.ToString()).Contains(othersFullName);
        }

        /// <summary>
        /// Like BasesOn(string), but a generic type also matches through its generic definition.
        /// For example, a constructed List over System.Int32 in System.Collections.Generic is
        /// System.Collections.Generic.List&lt;&gt;, because its definition renders with an empty
        /// placeholder. A null name throws ArgumentNullException.
        /// </summary>
        public bool Is(string othersFullName)
        {
            if (othersFullName == null)
                throw new ArgumentNullException("othersFullName");

            if (ToString() == othersFullName)
            {
                return true;
            }

            // A definition, whose GenericTypeDefinition is itself, recurses into its base type
            // instead, which keeps Is from calling itself forever.
            if (IsGenericType)
            {
                if (GenericTypeDefinition == this)
                {
                    if (BaseType != null && BaseType.Is(othersFullName))
                    {
                        return true;
                    }
                }
                else
                {
                    if (GenericTypeDefinition.Is(othersFullName))
                    {
                        return true;
                    }
                }
                if (GenericTypeDefinition != this && GenericTypeDefinition.Is(othersFullName))
                {
                    return true;
                }
            }

            // Finally the base chain is checked, along with the interfaces listed on this type;
            // through recursion the interfaces of each base type are checked too.
            if (BaseType != null && BaseType.Is(othersFullName))
            {
                return true;
            }
            return Interfaces.Select(i => i.ToString()).Contains(othersFullName);
        }

        /// <summary>
        /// Compares the single argument by reference, so ofType must be the registered instance
        /// itself.
        /// </summary>
        public bool IsNullable(RegisteredType ofType)
        {
            return IsNullable() && GenericArguments[0] == ofType;
        }

        /// <summary>
        /// Restored as is by deserialization, which keeps cross-references stable across a save and
        /// load.
        /// </summary>
        [DataMember] private Guid idField;
        [DataMember] private bool isStaticField;
        /// <summary>
        /// Serialized, yet InitRefs sets it again after rebuilding the references.
        /// </summary>
        [DataMember] private bool initializedField;
        [DataMember] private string basicNameField;

        /// <summary>
        /// Each reference below is paired with a Guid or Guid-array data member. Only the id is
        /// serialized, and the reference stays null after deserialization until InitRefs runs.
        /// </summary>
        [DataMember]
        private Guid? baseTypeIdField;
        private RegisteredType baseTypeField;

        [DataMember]
        private Guid[] genericArgumentIdsField;
        private RegisteredType[] genericArgumentsField;

        [DataMember]
        private Guid[] interfaceIdsField;
        private RegisteredType[] interfacesField;

        [DataMember] private bool isEnumField;

        [DataMember] private bool isValueTypeField;

        [DataMember] private bool isInterfaceField;

        [DataMember] private bool hasDefaultConstructorField;

        [DataMember] private bool isBcfTypeField;

        [DataMember] private bool isSealedField;

        [DataMember] private string nsField;

        [DataMember] private int arrayRankField;

        [DataMember] private Guid? elementTypeIdField;
        private RegisteredType elementTypeField;

        [DataMember] private Guid? declaringTypeIdField;
        private RegisteredType declaringTypeField;

        [DataMember] private Guid? genericTypeDefinitionIdField;
        private RegisteredType genericTypeDefinitionField;

        [DataMember] private TypeData typeDataField;

        [DataMember] private Guid[] genericParameterConstraintsIdsField;
        private RegisteredType[] genericParameterConstraintsField;

        [DataMember] private bool isGenericTypeParameterField;

        [DataMember] private bool isAbstractField;
    }
}
