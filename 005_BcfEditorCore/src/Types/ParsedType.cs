/*
 * Represents a parsed type expression as linked objects. An enclosing type points down to its
 * nested type, and the nested type points back up to its declaring type; each link has its own
 * name, type arguments, array ranks and nullable flag. String forms and register keys are built
 * from the innermost type by walking up through declaring types. ResolveNullable rewrites nullable
 * forms, including those inside type arguments, as System.Nullable<...> and reparses the result
 * with TypeParser. It also replaces the type arguments stored in this tree.
 */
using System;
using System.Linq;
using System.Text;

namespace BcfEditor.Core.Types
{
    /// <summary>
    ///     The parsed result of a type expression.
    /// </summary>
    public class ParsedType
    {
        private string nameField;
        private readonly int[] arrayDimensionsField;
        /// <summary>
        /// Not readonly because ApplyTypeArgs replaces it with resolved arguments.
        /// </summary>
        private ParsedType[] typeArgumentsField;
        /// <summary>
        /// Set by the enclosing type's constructor, which is why it is not readonly.
        /// </summary>
        private ParsedType declaringTypeField;
        private readonly ParsedType nestedTypeField;
        private readonly bool nullableField;

        /// <summary />
        public ParsedType(string name, ParsedType[] typeArguments, int[] arrayDimensions, ParsedType nestedType,
            bool nullable)
        {
            nameField = name;
            typeArgumentsField = typeArguments;
            arrayDimensionsField = arrayDimensions;
            nestedTypeField = nestedType;
            nullableField = nullable;
            if(nestedType != null)
            {
                // Wiring the back link here is what lets the nested type walk upward in ToString,
                // GetTypeArguments and the register keys.
                nestedType.declaringTypeField = this;
            }
        }

        /// <summary>
        ///     The name of the type
        /// </summary>
        public string Name
        {
            get { return nameField; }
        }

        /// <summary>
        ///     Null if this type is not an array, otherwise the number of elements in
        ///     this array is the array rank and the values are the dimensions.
        /// </summary>
        public int[] ArrayDimensions
        {
            get { return arrayDimensionsField; }
        }

        /// <summary>
        ///     Returns true if the type is an array.
        /// </summary>
        public bool IsArray
        {
            get { return ArrayDimensions != null; }
        }

        /// <summary>
        ///     Type arguments of the type. Null if non.
        /// </summary>
        public ParsedType[] TypeArguments
        {
            get { return typeArgumentsField; }
        }

        /// <summary>
        ///     Returns true if this type has type arguments or (recursively) if there's a declaring
        ///     type that has type arguments.
        /// </summary>
        public bool HasTypeArguments
        {
            get
            {
                if(DeclaringType != null)
                {
                    // For example, the innermost type of Outer<T>.Inner reports true through
                    // Outer.
                    return DeclaringType.HasTypeArguments || TypeArguments != null;
                }
                return TypeArguments != null;
            }
        }

        /// <summary>
        ///     If you need all type arguments of this type use this method instead of TypeArguments,
        ///     since this method also considers on functions for exampl that have no type own type arguments
        ///     but rely on the declaring type.
        /// </summary>
        public ParsedType[] GetTypeArguments()
        {
            if(DeclaringType == null)
            {
                // A top-level type with no arguments gives an empty array, never null.
                return TypeArguments ?? Enumerable.Empty<ParsedType>().ToArray();
            }
            if(TypeArguments != null)
            {
                // Declaring type arguments come first, so Outer<int>.Inner<string> gives int,
                // string.
                return DeclaringType.GetTypeArguments().Concat(TypeArguments).ToArray();
            }
            return DeclaringType.GetTypeArguments();
        }

        /// <summary>
        ///     Declaring type of the type. In case of nested types the declaring type
        ///     is the type of the enclosing type. Example: Enum_1.Enum_2 is of type
        ///     Enum_1 which lives in namespace System.
        /// </summary>
        public ParsedType DeclaringType
        {
            get { return declaringTypeField; }
        }

        /// <summary>
        ///     Nested type of the type. In case of nested types the nested type
        ///     is the type which is defined in the enclosing type. Example:
        ///     Enum_1.Enum_2's nested type would be Enum_1.
        /// </summary>
        public ParsedType NestedType
        {
            get { return nestedTypeField; }
        }

        /// <summary>
        ///     True if the type is nullable. Example: Nullable&lt;int&gt;
        /// </summary>
        public bool Nullable
        {
            get { return nullableField; }
        }

        /// <summary>
        ///     Returns the last nested type (going up) the last to be defined.
        /// </summary>
        public ParsedType GetLastNestedType()
        {
            if(NestedType == null)
            {
                return this;
            }
            // Follows the nested links down to the innermost type, the one whose ToString covers
            // the whole chain.
            return NestedType.GetLastNestedType();
        }

        /// <summary>
        ///     Returns the first type (going up) defined where this type is nested to.
        /// </summary>
        public ParsedType GetFirstDeclaringType()
        {
            if(DeclaringType == null)
            {
                return this;
            }
            return DeclaringType.GetFirstDeclaringType();
        }

        /// <summary>
        ///     Identifier in registers without any type arguments
        /// </summary>
        public string ToNameRegisterKey()
        {
            if(DeclaringType != null)
            {
                // Example: Outer.Inner<T> gives Outer.Inner.
                return DeclaringType.ToNameRegisterKey() + "." + Name;
            }
            return Name;
        }

        /// <summary>
        ///     Identifier in registers with empty type arguments
        /// </summary>
        public string ToFullNameRegisterKey()
        {
            if(DeclaringType != null)
            {
                // Example: Outer<T>.Inner<U,V> gives Outer<>.Inner<,>.
                return DeclaringType.ToFullNameRegisterKey() + "." + Name + GetEmptyTypeArgumentString();
            }
            return Name + GetEmptyTypeArgumentString();
        }

        /// <summary>
        ///     Returns a string representing the parsed type in its original form.
        /// </summary>
        public override string ToString()
        {
            // Only meaningful on the innermost type; called on an enclosing type it omits
            // everything nested below it.
            return string.Concat(
                GetDeclaringTypeString(),
                Name,
                GetTypeArgumentString(),
                GetNullableString(),
                GetArrayDimensionsString());
        }

        /// <summary>
        ///     Returns the nullable postfix string (?)
        /// </summary>
        public string GetNullableString()
        {
            if(!Nullable)
            {
                return string.Empty;
            }
            return "?";
        }

        /// <summary>
        ///     Returns the <see cref="DeclaringType" /> in its orginal string representation
        ///     including closening dot or empty string if <see cref="DeclaringType" /> is null.
        /// </summary>
        public string GetDeclaringTypeString()
        {
            if(DeclaringType == null)
            {
                return string.Empty;
            }
            // Uses the declaring type's full ToString, so its own arguments, nullable mark and
            // arrays appear before the dot.
            return DeclaringType + ".";
        }

        /// <summary>
        ///     Returns the <see cref="TypeArguments" /> in its orginal string representation.
        /// </summary>
        public string GetTypeArgumentString()
        {
            if(TypeArguments == null)
            {
                return string.Empty;
            }
            // Each argument is stored as its outermost link, so printing goes through its
            // innermost type to get the full name.
            return "<" + string.Join(",", TypeArguments.Select(tn => tn.GetLastNestedType().ToString())) + ">";
        }

        /// <summary>
        ///     Returns the <see cref="TypeArguments" /> as comma list like this:
        ///     int, Type, DateTime ==> ,,
        /// </summary>
        public string GetEmptyTypeArgumentString()
        {
            if(TypeArguments == null)
            {
                return string.Empty;
            }
            // One comma fewer than the number of arguments: three arguments give <,,>.
            return "<" + new string(',', TypeArguments.Length - 1) + ">";
        }

        /// <summary>
        ///     Returns the <see cref="ArrayDimensions" /> in its orginal string representation.
        /// </summary>
        public string GetArrayDimensionsString()
        {
            if(!IsArray)
            {
                return string.Empty;
            }
            var sb = new StringBuilder();
            // Ranks are written in reverse of their stored order: {1, 2} prints as [,][].
            foreach(var dim in Enumerable.Reverse(ArrayDimensions))
            {
                sb.Append(FormatArrayDimension(dim));
            }
            return sb.ToString();
        }

        /// <summary>
        ///     Transforms an int representing an array dimension into a string.
        /// </summary>
        /// <param name="dimension">
        ///     Dimension of array as int: an int value representing a dimension like this:
        ///     1 ==> [], 2 ==> [,], 3 ==> [,,]
        /// </param>
        public static string FormatArrayDimension(int dimension)
        {
            if(dimension == 0)
            {
                return string.Empty;
            }
            // A rank of 0 writes nothing, 1 writes [] and 3 writes [,,].
            return "[" + new string(',', dimension - 1) + "]";
        }

        /// <summary>
        ///     Resolves a nullable type. For example Nullable&lt;int&gt; is resolved to int?
        /// </summary>
        public ParsedType ResolveNullable()
        {
            // Works on the innermost type so that arguments inherited from declaring types are
            // handled too.
            var inner = GetLastNestedType();
            if(inner.HasTypeArguments)
            {
                var results =
                    GetLastNestedType().GetTypeArguments().Select(a => a.ResolveNullable()).ToArray();
                // Writes the resolved arguments back into this tree, changing this instance.
                inner.ApplyTypeArgs(results);
            }
            if(inner.Nullable)
            {
                // Example: int? becomes System.Nullable<int>, and with ArrayDimensions {1} it
                // becomes System.Nullable<int>[].
                return TypeParser.Parse("System.Nullable<" + inner.GetDeclaringTypeString() + inner.Name + inner.GetTypeArgumentString() + ">" + inner.GetArrayDimensionsString(), true).ParsedType;
            }
            // A non-nullable type is reparsed from its rebuilt text. For example, List<int?> has
            // its argument resolved first and becomes List<System.Nullable<int>>.
            return TypeParser.Parse(inner.ToString(), true).ParsedType;
        }

        /// <summary />
        private void ApplyTypeArgs(ParsedType[] newTypeArgs)
        {
            if(TypeArguments != null)
            {
                // Each link takes the last arguments matching its own count and passes the rest
                // up. For Outer<A>.Inner<B,C> given A', B', C', Inner takes B', C' and Outer gets
                // A'.
                typeArgumentsField = newTypeArgs.Skip(newTypeArgs.Length - TypeArguments.Length).ToArray();
                newTypeArgs = newTypeArgs.Take(newTypeArgs.Length - TypeArguments.Length).ToArray();
            }
            if(DeclaringType != null)
            {
                DeclaringType.ApplyTypeArgs(newTypeArgs);
            }
        }
    }
}
