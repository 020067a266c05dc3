/*
 * Roslyn symbol extensions that decide whether a type can be treated as a data contract.
 * IsDataContract runs a chain of checks in order and returns true at the first one that matches.
 * It recurses into array element types and uses the project's primitive type sets and its
 * compilation. Attribute and interface tests compare names built by GetMetadataFullName with the
 * reflection full names of the framework types.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using System.Xml.Serialization;
using BcfEditor.Core.Types;
using Microsoft.CodeAnalysis;

namespace BcfEditor.Core {
    internal static class TypeSymbolExtensions {
        public static bool IsSerializable(this ITypeSymbol ts) {
            if(ts == null) return false;
            return ts.GetAttributes().Any(d => d.AttributeClass.GetMetadataFullName() == typeof(SerializableAttribute).FullName);
        }
        public static bool IsPublic(this INamedTypeSymbol nts) {
            if(nts == null) return false;
            if(nts.DeclaredAccessibility != Accessibility.Public) return false;
            // Recurses, so a nested type counts as public only if every enclosing type is also
            // public.
            if(nts.ContainingType != null && !IsPublic(nts.ContainingType)) return false;
            return true;
        }
        /// <summary>
        ///  do not support IEnumerable. because it can be unexpected type. ex: ImmuetableList indenfied as List. Interface declartion can be broken..
        /// </summary>
        public static bool IsDataContract(this ITypeSymbol ts, BcfProject ctx) {
            if(ts == null) return false;
            // Arrays are judged by their element type, so int[][] recurses twice and ends at int.
            if(ts.TypeKind == TypeKind.Array) return ((IArrayTypeSymbol)ts).ElementType.IsDataContract(ctx);
            if(ts.TypeKind == TypeKind.Enum) return true;
            var nts = ts as INamedTypeSymbol;
            if(nts == null) return false;
            if(ctx.PrimitveTypeSymbols.Contains(nts)) return true;
            if(ctx.DataContractPrimitveTypesSymbols.Contains(nts)) return true;
            // Any public type with a parameterless instance constructor is accepted here, before
            // any attribute check runs.
            if(nts.IsPublic() && nts.Constructors.Any(c=>!c.IsStatic && c.Parameters.Length==0)) {
                return true;
            }
            // Needs the attribute on both the type and its base. HasDataContractAttribute counts
            // null, value types, object and ValueType as satisfying, so a [DataContract] class
            // deriving directly from object passes.
            if(ts.HasDataContractAttribute() && ts.BaseType.HasDataContractAttribute())return true;
            if(ts.GetAttributes().Any(d => d.AttributeClass.GetMetadataFullName() == typeof(CollectionDataContractAttribute).FullName)) {
                return true;
            }
            if(ts.IsSerializable()) return true;
            if(nts.AllInterfaces.Any(i=>i.GetMetadataFullName()== typeof(IXmlSerializable).FullName)) return true;
            if(nts.IsOrInherits(ctx.Compilation.GetTypeByMetadataName(typeof(XDocument).FullName))) return true;
            if(nts.IsOrInherits(ctx.Compilation.GetTypeByMetadataName(typeof(XElement).FullName))) return true;
            return false;
        }
        static bool HasDataContractAttribute(this ITypeSymbol ts) {
            if(ts == null || ts.IsValueType) {
                return true;
            }
            if(ts.SpecialType == SpecialType.System_Object || ts.SpecialType == SpecialType.System_ValueType) return true;
            return ts.GetAttributes().Any(d => d.AttributeClass.GetMetadataFullName() == typeof(DataContractAttribute).FullName);
        }
        public static string GetMetadataFullName(this ISymbol ts) {
            if(ts.ContainingType != null) {
                // A nested symbol gets only its direct containing type's metadata name as a
                // prefix, with no namespace, so Inner inside Outer yields Outer.Inner.
                return ts.ContainingType.MetadataName + "." + ts.MetadataName;
            } else if(ts.ContainingNamespace != null && !ts.ContainingNamespace.IsGlobalNamespace) {
                return ts.ContainingNamespace.GetMetadataFullName() + "." + ts.MetadataName;
            }

            return ts.MetadataName;
        }
    }
}
