/*
 * Extension methods over Mono.Cecil type references answer questions a compiler asks about types
 * read from assembly metadata, and render those types as C# or XML documentation text. The
 * relationship checks (Inherits, Implements, Is, CanAssignTo) rest on GetBaseType and
 * GetInterfacesResolved. These walk the base chain recursively and use MapGenericType to
 * substitute a generic instance's arguments for the parameters of its definition. ResolvePreserve
 * and ResolveSave turn plain references into definitions; on a resolution failure they fall back
 * to the assemblies the BcfAssemblyResolver has already loaded. Member listing, generic instance
 * construction with constraint messages, and Visitor- or DocVisitor-driven rendering all build on
 * these. The only state shared within one call is the visitor's StringBuilder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BcfEditor.Core.Types;
using JetBrains.Annotations;
using Mono.Cecil;
using MelbeBex.BusinessModel;
using Mono.Collections.Generic;
using BcfEditor.Core.Resolver;
using System.Globalization;

namespace BcfEditor.Core
{
    /// <summary>
    /// The class has no fields, so every result depends only on the arguments and the
    /// CompilerContext passed in, and the methods can be called in any order.
    /// </summary>
    internal static class CecilHelper
    {
        /// <summary>
        /// does that type implement a given Type.
        /// </summary>
        /// <param name="self">The self.</param>
        /// <param name="target">Type from the BusinessModel</param>
        /// <returns></returns>
        public static bool Implements([NotNull]this TypeReference self, [NotNull]TypeReference target, [NotNull]CompilerContext context)
        {
            // Only the interfaces of self and its base chain are compared, not self itself, so an
            // interface type does not implement itself here. The comparison is by FullName after
            // generic substitution, so for List<int> the target must be the closed
            // IEnumerable`1<System.Int32>; the open IEnumerable`1 definition has a different
            // FullName and does not match.
            if (self == null)
                throw new ArgumentNullException(nameof(self));
            if (target == null)
                throw new ArgumentNullException(nameof(target));

            return self.GetInterfacesResolved(context).Any(i => i.FullName == target.FullName);
        }

        /// <summary>
        /// This is a prefix match, so "System.Collections.Generic.IEnumerable`1" matches every
        /// closed IEnumerable`1&lt;...&gt;. A prefix without the arity suffix, such as
        /// "System.IComparable", also matches "System.IComparable`1&lt;System.Int32&gt;".
        /// </summary>
        public static bool Implements([NotNull]this TypeReference self, [NotNull]string targetFullName, [NotNull]CompilerContext context)
        {
            if (self == null)
                throw new ArgumentNullException(nameof(self));
            if (targetFullName == null)
                throw new ArgumentNullException(nameof(targetFullName));

            return self.GetInterfacesResolved(context).Any(i => i.FullName.StartsWith(targetFullName));
        }

        #region IEnumerable Generics

        public static TypeReference GetImplementedIEnumerableGenericTypeArgument([NotNull]this TypeReference self, [NotNull]CompilerContext context)
        {
            if (self == null)
                throw new ArgumentNullException(nameof(self));

            // Only closed generic instances are kept, and self is not among its own interfaces. So
            // an IEnumerable<int> instance yields null, while List<int> yields System.Int32
            // through the mapped IEnumerable`1<System.Int32>.
            var ienm = self.GetInterfacesResolved(context).Where(i => i.FullName.StartsWith("System.Collections.Generic.IEnumerable`1") && i.IsGenericInstance);
            // When several IEnumerable<X> are implemented, the first one in enumeration order
            // wins; a type's own interfaces come before those of its base types. If none is found,
            // the result is null.
            return ienm.Select(i => ((GenericInstanceType)i).GenericArguments.First()).FirstOrDefault();
        }

        #endregion

        /// <summary>
        /// does this type inherit from target type
        /// </summary>
        /// <param name="self">The self.</param>
        /// <param name="target">The target.</param>
        /// <returns></returns>
        public static bool Inherits([CanBeNull]this TypeReference self, [NotNull]TypeReference target, CompilerContext context)
        {
            // The walk starts with self, so every type inherits from itself. Later steps compare
            // the resolved definitions of the base types, so a base written as List<int> is
            // compared as the open List`1 definition.
            var name = target.FullName;
            // A null self skips the loop and gives false. The loop ends when GetBaseType returns
            // null, for example after System.Object.
            while (self != null)
            {
                if (self.FullName == name)
                    return true;

                var baseType = self.GetBaseType(context);
                // possible because we extend impotrted modules with referenced assemblies
                self = baseType?.ResolveSave();
            }

            // Reached at the end of the chain, or when a base type cannot be resolved, because
            // ResolveSave then yields null instead of throwing.
            return false;
        }

        [CanBeNull]
        public static TypeReference GetBaseType([NotNull]this TypeReference self, [NotNull]CompilerContext context)
        {
            if (self == null)
                throw new ArgumentNullException(nameof(self));

            // Each kind of reference has its own idea of a base. Plain references are not resolved
            // here and fall through to null, so callers resolve them first, as Inherits does.
            if (self.IsDefinition)
            {
                TypeReference rv = null;
                try
                {
                    // A NotSupportedException from reading BaseType is swallowed, and the type is
                    // then treated as having no base.
                    rv = ((TypeDefinition)self).BaseType;
                }
                catch (NotSupportedException)
                {
                }
                // A base type from a Windows Runtime assembly is swapped for the type with the
                // same full name in the mscorlib module of the context's type system. If no such
                // type exists there, the result is null.
                if (rv != null && rv.Module.Assembly.Name.Attributes.HasFlag(AssemblyAttributes.WindowsRuntime))
                {
                    return context.TypeSystem.MscorlibModule.Types.FirstOrDefault(t => t.FullName == rv.FullName);
                }
                return rv;
            }
            // A generic parameter uses its first constraint as its base, so an unconstrained T
            // ends the chain with null.
            if (self.IsGenericParameter)
            {
                return ((GenericParameter)self).Constraints.FirstOrDefault();
            }
            if (self.IsArray)
            {
                return context.TypeArray.CecilType;
            }
            // A generic instance steps to its open element type, not to the base of the
            // definition. So List<int> goes to List`1, and only from there to System.Object.
            if (self.IsGenericInstance)
            {
                return ((GenericInstanceType)self).ElementType;
            }
            return null;
        }

        /// <summary>
        /// Checks run in order: identical name, base chain, interfaces, then open generics are
        /// rejected, then System.Object, then nullable lifting. There are no numeric conversions:
        /// Int32 to Int64 is false because neither name, base chain nor interfaces match.
        /// </summary>
        public static bool CanAssignTo([NotNull]this TypeReference self, [NotNull]TypeReference target, bool setNullToDefault, CompilerContext context)
        {
            if (self == null)
                throw new ArgumentNullException(nameof(self));
            if (target == null)
                throw new ArgumentNullException(nameof(target));

            if (self.FullName == target.FullName)
                return true;
            if (self.Inherits(target, context))
                return true; // subclass
            if (self.Implements(target, context))
                return true; // is interface

            // Open generic types and generic parameters pass only through the three structural
            // checks above; the System.Object and nullable rules never apply to them.
            if (self.IsGenericParameter || (self.IsDefinition && ((TypeDefinition)self).HasGenericParameters))
                return false;
            if (target.IsGenericParameter || (target.IsDefinition && ((TypeDefinition)target).HasGenericParameters))
                return false;

            // This covers types whose base chain never reaches System.Object, such as interfaces,
            // whose definitions have a null base type.
            if (target.FullName == "System.Object")
                return true; // everything is an object

            if (target.IsNullable())
            {
                var targetValue = target.GetNullableValueArgument();
                // Example: Int32 to Nullable`1<System.Int32>. The target is unwrapped to
                // System.Int32, and the recursive call matches by name. The flag is forced to
                // true, so Int32? to Int64? ends in the unwrapped Int32 to Int64 check, which is
                // false.
                if (self.CanAssignTo(targetValue, setNullToDefault: true, context: context)) // allow setting T to T?
                    return true;
            }
            if (self.IsNullable())
            {
                // With setNullToDefault false, Int32? to Int32 is refused. With true, the value
                // argument Int32 is checked against Int32 and passes. The recursive call passes
                // false so that the unwrapping happens only once.
                if (setNullToDefault)
                {
                    var value = self.GetNullableValueArgument();
                    if (value.CanAssignTo(target, setNullToDefault: false, context: context)) // allow setting T? to T (implicitly null to default(T) when null)
                        return true;
                }
            }

            return false;
        }

        public static bool IsNullable([CanBeNull]this TypeReference self)
        {
            if (self == null)
                return false;
            // An open definition counts only when it is exactly System.Nullable`1.
            if (self.IsDefinition)
            {
                return self.FullName == "System.Nullable`1";
            }
            else if (self.IsGenericInstance)
            {
                // A closed instance such as Int32? is recognised by its element type
                // System.Nullable`1.
                return ((GenericInstanceType)self).ElementType.FullName == "System.Nullable`1";
            }
            var resolved = self.ResolvePreserve();
            // Only plain references are resolved. The self != resolved guard stops the recursion
            // when ResolvePreserve returns the same object, so arrays, by-ref types and generic
            // parameters report false.
            return self != resolved && resolved != null && resolved.IsNullable();
        }

        public static bool IsIEnumerableGeneric([CanBeNull]this TypeReference self)
        {
            if (self == null)
                return false;
            // Resolving first lets a plain reference to the open IEnumerable`1 be recognised. A
            // type that merely implements it, such as List<int>, gives false; Implements covers
            // that case.
            self = self.ResolvePreserve();
            if (self == null)
                return false;
            if (self.IsDefinition)
            {
                return self.FullName == "System.Collections.Generic.IEnumerable`1";
            }
            return self.IsGenericInstance && ((GenericInstanceType)self).ElementType.FullName == "System.Collections.Generic.IEnumerable`1";
        }

        /// <summary>
        /// returns <code>X</code> from <code>IEnumerable&lt;X&gt;</code>.
        /// in all other cases returns <code>null</code>
        /// </summary>
        /// <param name="self">The self.</param>
        /// <returns></returns>
        [CanBeNull]
        public static TypeReference GetEnumerableValueArgument([NotNull]this TypeReference self)
        {
            if (self == null)
                throw new ArgumentNullException(nameof(self));

            // Like IsIEnumerableGeneric, this accepts only IEnumerable`1 itself, so List<int>
            // yields null, not its element type.
            self = self.ResolvePreserve();
            if (self == null || !self.IsIEnumerableGeneric())
                return null;

            if (self.IsGenericInstance)
            {
                var t0 = ((GenericInstanceType)self).GenericArguments[0];
                // A plain argument reference is resolved, so callers receive the System.Int32
                // definition. Other kinds, such as a nested generic instance, come back unchanged,
                // and the original reference is kept when resolution fails.
                var gd0 = t0.ResolvePreserve();
                return gd0 ?? t0;
            }
            else
            {
                // For the open definition, the result is its own generic parameter T, because
                // ResolvePreserve returns generic parameters unchanged.
                var t0 = ((TypeDefinition)self).GenericParameters[0];
                var gd0 = t0.ResolvePreserve();
                return gd0 ?? t0;
            }
        }

        /// <summary>
        /// returns <code>T</code> from <code>Nullable&lt;T&gt;</code> or <code>T?</code>.
        /// otherwise throws exception (use <see cref="IsNullable"/> first)
        /// </summary>
        /// <param name="self">The self.</param>
        /// <returns></returns>
        [NotNull]
        public static TypeReference GetNullableValueArgument([NotNull]this TypeReference self)
        {
            if (self == null)
                throw new ArgumentNullException(nameof(self));

            // Unlike the enumerable variant, a non-nullable input throws ArgumentException instead
            // of returning null, so callers test IsNullable first, as CanAssignTo does.
            self = self.ResolvePreserve();
            if (self == null || !self.IsNullable())
                throw new ArgumentException("not a nullable type");

            if (self.IsGenericInstance)
            {
                // Example: Int32? yields the resolved System.Int32 definition. The open Nullable`1
                // definition yields its parameter T.
                var t0 = ((GenericInstanceType)self).GenericArguments[0];
                var gd0 = t0.ResolvePreserve();
                return gd0 ?? t0;
            }
            else
            {
                var t0 = ((TypeDefinition)self).GenericParameters[0];
                var gd0 = t0.ResolvePreserve();
                return gd0 ?? t0;
            }
        }

        /// <summary>
        /// does this type is target
        /// </summary>
        /// <param name="type">The self.</param>
        /// <param name="other">The target.</param>
        /// <returns></returns>
        public static bool Is([NotNull]this TypeReference type, [NotNull]TypeReference other, CompilerContext context)
        {
            if (type == null)
                throw new ArgumentNullException(nameof(type));
            if (other == null)
                throw new ArgumentNullException(nameof(other));

            // These are the same three checks that CanAssignTo starts with, without the
            // open-generic, object and nullable rules. Int32 is System.Object through
            // System.ValueType, but Int32 is not Int32?.
            if (type.FullName == other.FullName)
                return true;
            if (type.Inherits(other, context))
                return true;
            if (type.Implements(other, context))
                return true;
            return false;
        }

        public static void AddAll<T>([NotNull]this Collection<T> self, [CanBeNull]IEnumerable<T> items)
        {
            // A null sequence is a no-op. Items are appended in enumeration order and duplicates
            // are kept.
            if (items != null)
                foreach (var itm in items)
                    self.Add(itm);
        }

        /// <summary>
        /// returns an ArrayType from the given TypeReference
        /// </summary>
        [NotNull]
        public static ArrayType MakeArrayType([NotNull]this TypeReference self, [NotNull]int[] dimensions)
        {
            // An empty dimensions array leaves self unwrapped, and the cast to ArrayType then
            // throws InvalidCastException unless self was already an array.
            if (dimensions == null)
                throw new ArgumentNullException(nameof(dimensions));

            // Each rank wraps the previous result, so the last rank becomes the outermost array.
            // For Int32 and {1, 2}, the result is a rank-2 array whose elements are Int32[].
            foreach (var rank in dimensions)
                self = self.MakeArrayType(rank);

            return (ArrayType)self;
        }

        /// <summary>
        /// returns an ArrayType from the given TypeReference
        /// </summary>
        [NotNull]
        public static ArrayType MakeArrayType([NotNull]this TypeReference self, int rank)
        {
            // Only zero is rejected. A negative rank skips the loop below and yields a rank-1
            // array.
            if (rank == 0)
                throw new ArgumentOutOfRangeException(nameof(rank));

            var rv = new ArrayType(self);
            // Rank 3 adds two dimensions to the single one given by the constructor and renders as
            // [,,].
            for (int i = 1; i < rank; i++) // ArrayType(elementType) already has rank=1
                rv.Dimensions.Add(new ArrayDimension());

            return rv;
        }

        /// <summary>
        /// Determines whether the specified self is supported. Properties must be visible for serialization so no privated allowed.
        /// </summary>
        /// <param name="self">The self.</param>
        /// <returns><c>true</c> if the specified self is supported; otherwise, <c>false</c>.</returns>
        public static bool IsSupported([NotNull]this PropertyDefinition self)
        {
            // Only instance properties with public getters and setters, no index parameters, and a
            // type accepted by IsSupported(TypeReference) qualify. Static, read-only and
            // private-set properties are excluded.
            return self.HasThis
                && self.GetMethod != null && self.GetMethod.IsPublic
                && self.SetMethod != null && self.SetMethod.IsPublic
                && !self.HasParameters // no indexers
                && self.PropertyType.IsSupported();
        }

        public static PropertyDefinition GetPropertyResolved([NotNull]this TypeReference self, string name)
        {
            // Properties are enumerated with the type's own first and base types after, so a
            // derived property hides a base property of the same name. The result is null when
            // nothing matches.
            return self.GetPropertiesResolved(p => p.Name == name && p.IsSupported()).FirstOrDefault();
        }

        /// <summary>
        /// retrieves all instance properties of optional custom implementation attributes
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        public static IEnumerable<PropertyDefinition> GetBcfPropertiesResolved([NotNull]this TypeReference self, bool includeMandatory, bool includeNonMandatory)
        {
            // Attributes are matched by short class name only, so an attribute named
            // BcfPropertyAttribute from any namespace counts. With both flags false nothing is
            // returned. Grouping by name keeps the first occurrence, which is the most derived
            // declaration.
            return self
                .GetPropertiesResolved(p => p.IsSupported() && p.CustomAttributes.Any(a
                    => includeMandatory && a.AttributeType.Name == typeof(BcfMandatoryAttribute).Name
                    || includeNonMandatory && a.AttributeType.Name == typeof(BcfPropertyAttribute).Name))
                .GroupBy(p => p.Name).Select(g => g.First());
        }
        
        /// <summary>
        /// determines whether this instance is generic type definition
        /// </summary>
        /// <param name="self">The self.</param>
        /// <returns></returns>
        public static bool IsGenericTypeDefinition([CanBeNull]this TypeReference self)
        {
            // A GenericParameter always reports IsGenericParameter, so this is true when the type
            // has at least one generic parameter; null gives false.
            return self?.GenericParameters.Any(p => p.IsGenericParameter) == true;
        }

        /// <summary>
        /// all properties including base types and generic type substitution
        /// </summary>
        /// <param name="self">The self.</param>
        /// <param name="filter">The filter.</param>
        /// <returns></returns>
        [NotNull]
        public static IEnumerable<PropertyDefinition> GetPropertiesResolved([NotNull]this TypeReference self, [NotNull]Func<PropertyDefinition, bool> filter)
        {
            // This is an iterator, so nothing, not even the filter, runs until the result is
            // enumerated. A generic instance reuses the properties of its element type and
            // rewrites those whose type mentions a generic parameter.
            if (self.IsGenericInstance)
            {
                var rv = (GenericInstanceType)self;
                foreach (var pd in rv.ElementType.GetPropertiesResolved(filter))
                {
                    if (pd.PropertyType.ContainsGenericParameter || pd.Parameters.Any(p => p.ParameterType.ContainsGenericParameter))
                    {
                        var parameters = pd.Parameters.ToArray();
                        for (var i = 0; i < parameters.Length; i++)
                        {
                            var pm = parameters[i];
                            var pmType = MapGenericType(rv, pm.ParameterType);
                            if (pm.ParameterType != pmType)
                                parameters[i] = new ParameterDefinition(pm.Name, pm.Attributes, pmType);
                        }
                        var pt = pd.PropertyType;
                        pt = MapGenericType(rv, pt);
                        // The copy gets the substituted property type and the original accessors
                        // and attributes. Example: class Box<T> { public T Value { get; set; } }
                        // seen as Box<int> yields Value with type System.Int32, while its
                        // accessors still use T.
                        var pdNew = new PropertyDefinition(pd.Name, pd.Attributes, pt);
                        pdNew.GetMethod = pd.GetMethod;
                        pdNew.SetMethod = pd.SetMethod;
                        pdNew.CustomAttributes.AddAll(pd.CustomAttributes);
                        yield return pdNew;
                    }
                    else yield return pd;
                }
            }
            else if (self.IsDefinition)
            {
                var type = (TypeDefinition)self;
                foreach (var p in type.Properties)
                {
                    // Own properties come first, and only here is IsSupported enforced before the
                    // filter.
                    if (p.IsSupported() && filter(p))
                        yield return p;
                }
                // The base type may itself be a generic instance and is then handled by the branch
                // above. So class IntBox : Box<int> reports Value as System.Int32.
                if (type.BaseType != null)
                {
                    foreach (var p in type.BaseType.GetPropertiesResolved(filter))
                    {
                        if (filter(p))
                            yield return p;
                    }
                }
            }
            else if (self.GetType() == typeof(TypeReference))
            {
                // A plain reference is resolved and listed as its definition. Arrays, generic
                // parameters and unresolvable references yield no properties.
                var resolved = self.ResolvePreserve();
                if (resolved != null)
                {
                    foreach (var p in resolved.GetPropertiesResolved(filter))
                    {
                        yield return p;
                    }
                }
            }
        }

        /// <summary>
        /// all interfaces including base types and generic type substitution
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [NotNull]
        public static IEnumerable<TypeReference> GetInterfacesResolved([NotNull]this TypeReference self, [NotNull]CompilerContext context)
        {
            // Because this is an iterator, the null check throws only when enumeration starts, not
            // at the call.
            if (self == null)
                throw new ArgumentNullException(nameof(self));

            if (self.IsGenericInstance)
            {
                var gi = (GenericInstanceType)self;
                // The open definition's interfaces are collected recursively and then closed with
                // this instance's arguments. For List<int>, IEnumerable`1<T> becomes
                // IEnumerable`1<System.Int32>.
                var type = (TypeDefinition)gi.ElementType.ResolvePreserve(); // generic type on loaded assemblies
                if (type != null)
                {
                    foreach (var i in type.GetInterfacesResolved(context))
                    {
                        if (i.ContainsGenericParameter)
                        {
                            yield return MapGenericType(gi, i);
                        }
                        else yield return i;
                    }
                }
            }
            else if (self.IsDefinition)
            {
                var type = (TypeDefinition)self;
                // Declared interfaces come before those of the base chain. The same interface can
                // appear more than once when both a type and its base declare it; callers only
                // test with Any.
                foreach (var i in type.Interfaces)
                {
                    yield return i;
                }
                if (type.BaseType != null)
                {
                    foreach (var i in type.BaseType.GetInterfacesResolved(context))
                    {
                        yield return i;
                    }
                }
            }
            else if (self.IsArray)
            {
                // Arrays get only the interfaces the context knows: IEnumerable<T> closed over the
                // element type, and the non-generic IEnumerable. Each is added only when the
                // context's IsType() reports it available.
                var cecilTypeArray = (ArrayType)self;
                // on loaded types arrays will have also ICollection & IList interfaces:
                if (context.TypeIEnumerableGeneric.IsType())
                {
                    var ienumType = context.TypeIEnumerableGeneric.CecilType;
                    yield return ienumType.MakeGenericInstanceType(new[] { cecilTypeArray.ElementType }); // IEnumerable<T>
                }
                if (context.TypeIEnumerableNonGeneric.IsType())
                {
                    var ienumType = context.TypeIEnumerableNonGeneric.CecilType;
                    yield return ienumType;
                }
            }
            else if (self.GetType() == typeof(TypeReference))
            {
                var resolved = self.ResolvePreserve();
                if (resolved != null)
                {
                    foreach (var i in resolved.GetInterfacesResolved(context))
                    {
                        yield return i;
                    }
                }
            }
        }

        /// <summary>
        /// all methods including base types and generic type substitution
        /// </summary>
        /// <param name="self">The self.</param>
        /// <param name="filter">The filter.</param>
        /// <returns></returns>
        [NotNull]
        public static IEnumerable<MethodDefinition> GetMethodsResolved([NotNull]this TypeReference self, [NotNull]Func<MethodDefinition, bool> filter)
        {
            // Because this is an iterator, the null check fires only when enumeration begins.
            // Generic parameters and unresolvable plain references fall through every branch and
            // yield no methods.
            if (self == null)
                throw new ArgumentNullException(nameof(self));

            if (self.IsGenericInstance)
            {
                var rv = (GenericInstanceType)self;
                foreach (var md in rv.ElementType.GetMethodsResolved(filter))
                {
                    // Only generic methods, or methods whose return type mentions a generic
                    // parameter, are copied; the rest are returned as they are. On List<int>,
                    // get_Item is reported returning System.Int32.
                    if (md.HasGenericParameters || md.ReturnType.ContainsGenericParameter)
                    {
                        var parameters = md.Parameters.ToArray();
                        for (var i = 0; i < parameters.Length; i++)
                        {
                            var pm = parameters[i];
                            var pmType = MapGenericType(rv, pm.ParameterType);
                            if (pm.ParameterType != pmType)
                                parameters[i] = new ParameterDefinition(pm.Name, pm.Attributes, pmType);
                        }
                        var pt = md.ReturnType;
                        pt = MapGenericType(rv, pt);
                        // The copy carries the name, attributes, substituted return and
                        // parameter types and custom attributes, but no declaring type or body.
                        var pd = new MethodDefinition(md.Name, md.Attributes, pt);
                        foreach (var prm in parameters)
                            pd.Parameters.Add(new ParameterDefinition(prm.Name, prm.Attributes, prm.ParameterType));
                        pd.CustomAttributes.AddAll(md.CustomAttributes);
                        yield return pd;
                    }
                    else yield return md;
                }
            }
            else if (self.IsDefinition)
            {
                var type = (TypeDefinition)self;
                // Constructors, accessors and static members of every type in the base chain are
                // included whenever the filter accepts them. The type's own methods come first.
                foreach (var m in type.Methods)
                {
                    if (filter(m))
                        yield return m;
                }
                if (type.BaseType != null)
                {
                    foreach (var m in type.BaseType.GetMethodsResolved(filter))
                    {
                        if (filter(m))
                            yield return m;
                    }
                }
            }
            else if (self.GetType() == typeof(TypeReference))
            {
                // A plain reference is resolved first. Arrays and generic parameters produce no
                // methods.
                var resolved = self.ResolvePreserve();
                if (resolved != null)
                {
                    foreach (var m in resolved.GetMethodsResolved(filter))
                    {
                        yield return m;
                    }
                }
            }
        }

        /// <summary>
        /// all instance methods that are public and compatible to the BMRead-API
        /// </summary>
        /// <param name="self">The self.</param>
        /// <returns></returns>
        [NotNull]
        public static IEnumerable<MethodDefinition> GetPublicStaticMethodsResolved([NotNull]this TypeReference self)
        {
            // Instance methods, non-public methods and special-name members such as property
            // accessors and operators like op_Addition are dropped. Pointer or by-ref types in the
            // return type or parameters exclude a method.
            return self.GetMethodsResolved(m =>
            {
                if (!m.IsPublic || !m.IsStatic)
                    return false;
                if (m.IsSpecialName && !m.IsConstructor) // no getter / setter
                    return false;
                if (!m.ReturnType.IsSupported())
                    return false;
                return m.Parameters.All(p => p.ParameterType.IsSupported());
            })
            .GroupBy(m => m.FullName)
            .Select(m => m.First()); // implicit overridings (MethodDefinitions like 'Object.ToString')
        }

        /// <summary>
        /// checks whether the specified <paramref name="self"/> is supported for serialization
        /// </summary>
        /// <param name="self">The self.</param>
        /// <returns><c>true</c> if the specified self is supported; otherwise, <c>false</c>.</returns>
        public static bool IsSupported([CanBeNull]this TypeReference self)
        {
            if (self == null)
                return false;
            // Pointers such as int* and by-reference types such as ref int are rejected. Arrays
            // and generic instances are accepted without looking at their elements or arguments.
            if (self.IsPointer)
                return false;
            if (self.IsByReference)
                return false;
            if (self.IsDefinition)
            {
                // Only a definition's own generic parameters are run through this same check.
                if (!self.GenericParameters.All(p => p.IsSupported()))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// determines whether [the specified self] has a static Parse(string, IFormatProvider) method.
        /// </summary>
        /// <param name="self">The self.</param>
        /// <returns><c>true</c> if [the specified self] [has method]; otherwise, <c>false</c>.</returns>
        public static bool CanParse([CanBeNull]this TypeReference self)
        {
            if (self == null)
                return false;
            // Generic instances and arrays are left as they are by ResolvePreserve and fail the
            // definition test below, so Int32? is never reported as parseable.
            self = self.ResolvePreserve();
            if (self == null)
                return false;

            if (self.IsDefinition)
            {
                var type = (TypeDefinition)self;
                foreach (var m in type.Methods)
                {
                    // Only the type's own methods are searched, not inherited ones. nameof yields
                    // "Parse". The return type is compared by object identity with the resolved
                    // definition, which holds for System.Int32.Parse(string, IFormatProvider)
                    // returning System.Int32.
                    if (m.IsStatic && m.Name == nameof(ItemBase.Parse) && m.MethodReturnType != null && m.MethodReturnType.ReturnType == self &&
                        m.Parameters.Count == 2 && m.Parameters[0].ParameterType.FullName == typeof(string).FullName &&
                        m.Parameters[1].ParameterType.FullName == typeof(IFormatProvider).FullName)
                    {
                        return true;
                    }
                }

            }

            return false;
        }

        /// <summary>
        /// determines whether [the specified self] has a static Parse(string) method.
        /// </summary>
        /// <param name="self">The self.</param>
        /// <returns><c>true</c> if [the specified self] [has method]; otherwise, <c>false</c>.</returns>
        public static bool CanParseSimple([CanBeNull]this TypeReference self)
        {
            if (self == null)
                return false;
            self = self.ResolvePreserve();
            if (self == null)
                return false;

            if (self.IsDefinition)
            {
                var type = (TypeDefinition)self;
                foreach (var m in type.Methods)
                {
                    // This matches CanParse, but requires exactly one string parameter, as in
                    // System.Int32.Parse(string).
                    if (m.IsStatic && m.Name == nameof(ItemBase.Parse) && m.MethodReturnType != null && m.MethodReturnType.ReturnType == self &&
                        m.Parameters.Count == 1 && m.Parameters[0].ParameterType.FullName == typeof(string).FullName)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// used to access the unknown type.
        /// </summary>
        /// <param name="self">The self.</param>
        /// <returns>TypeReference.</returns>
        [CanBeNull]
        public static TypeReference ResolvePreserve([NotNull]this TypeReference self)
        {
            // Only objects whose runtime type is exactly TypeReference are resolved. Definitions,
            // generic instances, arrays, by-ref types and generic parameters come back unchanged,
            // so their type arguments and shape are kept.
            if (self.GetType() != typeof(TypeReference))
                return self;
            return self.ResolveSave();
        }

        /// <summary>
        /// works around Cecil bugs (load clr assemblies)
        /// </summary>
        /// <param name="self">The self.</param>
        /// <returns>TypeDefinition.</returns>
        [CanBeNull]
        public static TypeDefinition ResolveSave([NotNull]this TypeReference self)
        {
            // The result is the definition on success, or null on the two caught failures. Cecil
            // resolves a generic instance or array to the definition of its element type, so
            // List<int> resolves to List`1.
            try
            {
                // Workaround to TypeResolver bug: iteration 'until find mscorlib' throws exception in that framework assembly 
                return self.Resolve();
            }
            catch (AssemblyResolutionException)
            {
                // The fallback works only with a BcfAssemblyResolver. It scans the main module of
                // every assembly that resolver has already recorded, and takes the first type with
                // the same full name.
                var assemblyResolver = self.Module.AssemblyResolver as BcfAssemblyResolver;
                if (assemblyResolver != null)
                {
                    var resolved = assemblyResolver.ResolvedShortNames.ToArray();
                    foreach (var item in resolved)
                    {
                        // Module.Types lists only top-level types, so nested types cannot be found
                        // by this fallback.
                        var td = item.Asm.MainModule.Types.FirstOrDefault(t => t.FullName == self.FullName);
                        if (td != null)
                            return td;
                    }
                }
                return null;
            }
            catch (NotSupportedException)
            {
                return null;
            }
        }

        /// <summary>
        /// Maps TypeReference to resolved GenericDefinition type.
        /// </summary>
        /// <param name="genericInstance"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        [NotNull]
        private static TypeReference MapGenericType([NotNull]GenericInstanceType genericInstance, [NotNull]TypeReference type)
        {
            if (genericInstance == null)
                throw new ArgumentNullException(nameof(genericInstance));
            if (type == null)
                throw new ArgumentNullException(nameof(type));

            // A type with no generic parameter is returned as the same object, which lets callers
            // detect a change by comparing references.
            if (!type.ContainsGenericParameter)
                return type;
            if (type.IsGenericParameter) // search inside
            {
                var generic = (GenericParameter)type;
                // Owners are compared by full name, and the argument is picked by the parameter's
                // Position. For Dictionary<string,int>, TValue at position 1 maps to System.Int32.
                if (generic.DeclaringType != null && generic.DeclaringType.FullName == genericInstance.ElementType.FullName) // is mapping for genericInstance
                    return genericInstance.GenericArguments[generic.Position];
                else // mapping for other generic type: just return the GenericParameter
                    return type;
            }
            if (type.IsGenericInstance) // recurse type's generic arguments
            {
                var gi = (GenericInstanceType)type;
                var args = gi.GenericArguments.ToArray();
                var dirty = false;
                for (var i = 0; i < args.Length; i++)
                {
                    var arg = args[i];
                    var mapped = MapGenericType(genericInstance, arg);
                    if (mapped != arg)
                    {
                        args[i] = mapped;
                        dirty = true;
                    }
                }
                // The instance is rebuilt only when at least one argument changed; otherwise the
                // original object is returned.
                if (dirty) // something changed
                {
                    return gi.ElementType.MakeGenericInstanceType(args);
                }

                return type;
            }
            if (type.IsArray)
            {
                var arrayType = (ArrayType)type;
                // Arrays keep their rank and get the substituted element type.
                var rv = new ArrayType(MapGenericType(genericInstance, arrayType.ElementType), arrayType.Rank);
                return rv;
            }

            // Any other shape that contains a generic parameter, such as a by-reference type, ends
            // in a general Exception.
            throw new Exception();
        }

        public static GenericInstanceType MakeGenericInstanceType([NotNull]this TypeReference self, [NotNull]TypeReference[] arguments)
        {
            if (self == null)
                throw new ArgumentNullException(nameof(self));
            if (arguments == null)
                throw new ArgumentNullException(nameof(arguments));

            if (arguments.Length == 0)
                throw new ArgumentException();

            // No constraints are checked here. For a type nested in a generic type, the count
            // includes the outer type's parameters, because in metadata the nested type repeats
            // them.
            if (self.GenericParameters.Count != arguments.Length)
                throw new ArgumentException();

            var newType = new GenericInstanceType(self);
            foreach (var arg in arguments)
                newType.GenericArguments.Add(arg);
            return newType;
        }

        [CanBeNull]
        public static GenericInstanceType MakeGenericInstanceType([NotNull]this TypeDefinition self, [NotNull]TypeReference[] arguments, [NotNull]List<string> errors, [NotNull]CompilerContext context)
        {
            if (self == null)
                throw new ArgumentNullException(nameof(self));
            if (arguments == null)
                throw new ArgumentNullException(nameof(arguments));

            if (arguments.Length == 0)
            {
                errors.Add("not type arguments specified");
                return null;
            }

            if (self.GenericParameters.Count != arguments.Length)
            {
                errors.Add($"count of generic parameters ({self.GenericParameters.Count}) and arguments ({arguments.Length}) must be equal");
                return null;
            }

            // The cast to TypeReference selects the overload above, which builds the instance
            // without checks, instead of recursing into this one.
            var newType = (TypeReference)self;
            var newGenericType = newType.MakeGenericInstanceType(arguments);
            CheckGenericConstrains(newGenericType, errors, context);
            // The test is on the whole list, so messages already present on entry also make this
            // return null. Callers pass an empty list to get a result.
            if (errors.Count != 0)
                return null;

            return newGenericType;
        }

        private static void CheckGenericConstrains([NotNull]GenericInstanceType newType, [NotNull]List<string> errors, [NotNull]CompilerContext context)
        {
            // Arguments and parameters are paired by position; the count check in the caller
            // guarantees both lists have the same length.
            var tDef = newType.ElementType.GenericParameters;
            var tGen = newType.GenericArguments;
            for (var i = 0; i < tGen.Count; i++)
            {
                var arg = tGen[i];
                var gInst = tDef[i];
                CheckIsAssignable(newType, gInst, arg, errors, context);
            }
        }

        private static void CheckIsAssignable([NotNull]GenericInstanceType newType, [NotNull]GenericParameter parameter, [NotNull]TypeReference typeReference, [NotNull]List<string> errors, [NotNull]CompilerContext context)
        {
            // Built lazily so the 1-based number and the C# name are computed only when a message
            // is written. The parameter at index 0 is reported as "generic parameter 1".
            Func<int> getNo = () => parameter.DeclaringType.GenericParameters.IndexOf(parameter) + 1;
            Func<string> getResolvedType = () => ((TypeDefinition)parameter.DeclaringType).ToCsCode(true);

            var resolved = typeReference.ResolveSave();
            if (resolved == null)
            {
                // An unresolvable argument is reported, but its type constraints are still checked
                // below.
                errors.Add($"failed to resolve '{typeReference.FullName}'");
            }
            else
            {
                // Value types always count as having a default constructor, so int satisfies
                // new().
                if (parameter.HasDefaultConstructorConstraint && !resolved.HasDefaultConstructor())
                {
                    errors.Add($"generic parameter {getNo()} of '{getResolvedType()}' requires a default constructor");
                }
                if (parameter.HasNotNullableValueTypeConstraint && !resolved.IsValueType)
                {
                    errors.Add($"generic parameter {getNo()} of '{getResolvedType()}' requires a value type");
                }
            }


            foreach (var constraint in parameter.Constraints)
            {
                var gc = constraint;
                // Constraints that refer to other parameters are closed first. For "where T :
                // IComparable<T>" with argument Int32, the check becomes Int32 is
                // IComparable`1<System.Int32>.
                if (gc.ContainsGenericParameter)
                    gc = MapGenericType(newType, gc);
                if (!typeReference.Is(gc, context))
                {
                    errors.Add($"generic parameter {getNo()} of '{getResolvedType()}' must be '{gc.ToCsCode(true)}'");
                }
            }

        }

        /// <summary>
        /// determines whether this instance has default constructor
        /// </summary>
        /// <param name="self">The self.</param>
        /// <returns><c>true</c> if [has default constructor] [the specified self]; otherwise, <c>false</c>.</returns>
        public static bool HasDefaultConstructor([NotNull]this TypeDefinition self)
        {
            // Value types always qualify. Other types need a public, non-static constructor
            // without parameters.
            return self.IsValueType || self.Methods.Any(m => m.IsConstructor && !m.IsStatic && m.IsPublic && !m.HasParameters); // const() or const(void), no static
        }

        /// <summary>
        /// determines whether this instance has default constructor
        /// </summary>
        /// <param name="self">The self.</param>
        /// <returns><c>true</c> if [has default constructor] [the specified self]; otherwise, <c>false</c>.</returns>
        public static bool HasDefaultConstructor([NotNull]this TypeReference self)
        {
            // The reference is resolved first, so List<int> is judged by the constructors of
            // List`1. An unresolvable type gives false.
            var typeDef = self.ResolveSave();
            if (typeDef != null)
                return typeDef.IsValueType || typeDef.Methods.Any(m => m.IsConstructor && !m.IsStatic && m.IsPublic && !m.HasParameters); // const() or const(void), no static
            return false;
        }


        /// <summary>
        /// returns constructors of the type
        /// </summary>
        /// <param name="self">The self.</param>
        /// <returns>the constructors of the type.</returns>
        [NotNull]
        public static IEnumerable<MethodDefinition> GetConstructors([NotNull]this TypeDefinition self)
        {
            if (self == null)
                throw new ArgumentNullException(nameof(self));

            // Only IsConstructor is tested, so the result includes any static constructor along
            // with instance constructors of every visibility.
            return self.HasMethods ? self.Methods.Where(method => method.IsConstructor) : EmptyArray<MethodDefinition>.Default;
        }

        /// <summary>
        /// determines whether this instance has a single parameter constructor. Not implicit parameter-less constructor is allowed.
        /// </summary>
        /// <param name="self">The self.</param>
        /// <returns><c>true</c> if [has single parameter constructor] [the specified self]; otherwise, <c>false</c>.</returns>
        public static bool HasParameterSetterConstructor([NotNull]this TypeDefinition self)
        {
            // Any constructor with exactly one parameter counts, whatever its visibility or
            // parameter type.
            foreach (var method in self.GetConstructors())
            {
                if (method.Parameters.Count == 1)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Creates a C# type reference.
        /// </summary>
        /// <param name="self">The self.</param>
        /// <param name="useAlias"></param>
        /// <returns>System.String.</returns>
        public static string ToCsCode([NotNull]this TypeReference self, bool useAlias)
        {
            // Without a namespace set, the Visitor alone decides which namespace prefixes are
            // written.
            return self.ToCsCode(null, useAlias);
        }

        public static string GetNamespace([NotNull]this TypeReference self)
        {
            // Walks out to the outermost declaring type, whose namespace is reported for all of
            // its nested types.
            while (self.IsNested)
                self = self.DeclaringType;
            return self.Namespace;
        }

        [NotNull]
        public static string ToCsCode([NotNull]this TypeReference self, [CanBeNull]HashSet<string> namespaces, bool useAlias)
        {
            if (self == null)
                throw new ArgumentNullException(nameof(self));

            // The namespace set goes to the Visitor, whose NamespaceRequired is consulted before a
            // namespace prefix is written. A fresh builder holds the text for this one call.
            var visitor = new Visitor
            {
                Namespaces = namespaces,
                Builder = new StringBuilder(),
                UseAlias = useAlias
            };
            self.ToCsCode(visitor);

            return visitor.Builder.ToString();
        }


        /// <summary>
        /// Creates a C# type reference.
        /// </summary>
        /// <param name="self">The self.</param>
        /// <param name="settings">navigator</param>
        private static void ToCsCode([NotNull]this TypeReference self, [NotNull]Visitor settings)
        {
            if (self == null)
                throw new ArgumentNullException(nameof(self));

            // The order matters: definitions are tested first, and generic instances and arrays
            // before the plain-reference case. A plain reference is rendered through its
            // definition, or as its raw full name when it cannot be resolved.
            if (self.IsDefinition)
                ((TypeDefinition)self).ToCsCode(settings);
            else if (self.IsGenericInstance)
                ((GenericInstanceType)self).ToCsCode(settings);
            else if (self.IsArray)
                ((ArrayType)self).ToCsCode(settings);
            else if (self.IsByReference) // not GenericInstanceType like ArrayType
                ((ByReferenceType)self).ToCsCode(settings);
            else if (self.GetType() == typeof(TypeReference)) // used to access the unknown something...
            {
                var resolved = self.ResolvePreserve();
                if (resolved != null)
                    resolved.ToCsCode(settings);
                else
                    settings.Builder.Append(self.FullName);
            }
            else if (self.IsGenericParameter)
                settings.Builder.Append(self.Name);
            else
                throw new NotImplementedException(self.GetType().Name);
        }

        public static string ToDocReference([NotNull]this TypeReference self)
        {
            // Any failure while rendering, including the NotImplementedException for pointers,
            // turns the whole result into "[unknown]".
            try
            {
                var settings = new DocVisitor
                {
                    Builder = new StringBuilder(),
                };
                self.ToDocReference(settings);
                return settings.Builder.ToString();
            }
            catch (Exception)
            {
                return "[unknown]";
            }
        }

        private static void ToDocReference([NotNull]this TypeReference self, [NotNull]DocVisitor settings, bool hackName = false)
        {
            if (self == null)
                throw new ArgumentNullException(nameof(self));

            if (self.IsDefinition)
            {
                // hackName shows the name up to the backtick as link text. List<int> becomes <see
                // cref="T:System.Collections.Generic.List`1">System.Collections.Generic.List</see>&lt;<see
                // cref="T:System.Int32"/>&gt;.
                if (hackName)
                    settings.Builder.Append(string.Format(CultureInfo.InvariantCulture, "<see cref=\"T:{0}\">{1}</see>", self.FullName, self.FullName.Substring(0, self.FullName.IndexOf("`"))));
                else
                    settings.Builder.Append(string.Format(CultureInfo.InvariantCulture, "<see cref=\"T:{0}\"/>", self.FullName));
                return;
            }

            if (self.IsGenericInstance)
            {
                var gie = (GenericInstanceType)self;
                var resolved = gie.ResolveSave();
                if (resolved != null)
                {
                    resolved.ToDocReference(settings, true);
                }
                else
                {
                    settings.Builder.Append(gie.FullName);
                }

                // The angle brackets are written escaped because the text goes into XML
                // documentation.
                settings.Builder.Append("&lt;");
                var first = true;
                for (var i = 0; i < gie.GenericArguments.Count; i++)
                {
                    var arg = gie.GenericArguments[i];
                    if (!first)
                        settings.Builder.Append(", ");
                    arg.ToDocReference(settings);
                    first = false;
                }
                settings.Builder.Append("&gt;");
                return;
            }

            if (self.IsArray)
            {
                var arrayType = (ArrayType)self;
                // An array resolves to the definition of its innermost element, and that
                // definition is written once before the rank brackets.
                var resolved = arrayType.ResolveSave();
                if (resolved != null)
                {
                    resolved.ToDocReference(settings);
                }
                else
                {
                    settings.Builder.Append(arrayType.FullName);
                }
                while (true)
                {
                    // Ranks are written from the outer array inward. An array whose element is
                    // int[,] gives "[][,]", and each rank of n contributes n − 1 commas.
                    settings.Builder.Append("[" + new string(',', arrayType.Dimensions.Count - 1) + "]");
                    if (!arrayType.ElementType.IsArray)
                        break;
                    arrayType = (ArrayType)arrayType.ElementType;
                }
                return;
            }

            if (self.IsByReference)
            {
                settings.Builder.Append("ref ");
                ((ByReferenceType)self).ElementType.ToDocReference(settings);
                return;
            }

            if (self.GetType() == typeof(TypeReference))
            {
                var resolved = self.ResolvePreserve();
                if (resolved != null)
                {
                    resolved.ToDocReference(settings);
                }
                else
                {
                    settings.Builder.Append(self.FullName);
                }
                return;
            }

            if (self.IsGenericParameter)
            {
                settings.Builder.Append(self.Name);
                return;
            }

            throw new NotImplementedException(self.GetType().Name);
        }

        private static void ToCsCode([NotNull]this ArrayType self, Visitor settings)
        {
            // if complex item[][,][] only write item before comma.
            // first times self will be []
            if (self.ElementType.IsArray)
                self.GetElementType().ToCsCode(settings);
            else
                self.ElementType.ToCsCode(settings);

            // Arrays can be multidimensional, too
            // we handle this loop inline to avoid to much method calling
            // in range loops
            self.ArrayRankToCsCode(settings);
        }

        private static void ArrayRankToCsCode([NotNull]this ArrayType self, [NotNull]Visitor settings)
        {
            while (true)
            {
                // Rank 1 writes "[]" and rank 3 writes "[,,]", matching C# array syntax.
                settings.Builder.Append("[" + new string(',', self.Dimensions.Count - 1) + "]");
                if (!self.ElementType.IsArray)
                    break;
                self = (ArrayType)self.ElementType;
            }
        }

        private static void ToCsCode([NotNull]this ByReferenceType self, [NotNull]Visitor settings)
        {
            // By-reference parameters render as "ref " followed by their element type, for example
            // "ref int".
            settings.Builder.Append("ref ");
            self.ElementType.ToCsCode(settings);
        }

        private static void ToCsCode([NotNull]this GenericInstanceType self, [NotNull]Visitor settings)
        {
            if (self == null)
                throw new ArgumentNullException(nameof(self));

            // The arguments are passed down to the open definition's renderer. An unresolvable
            // element type falls back to Cecil's full name, including the backtick notation.
            var resolved = self.ElementType.ResolveSave();
            if (resolved != null)
                resolved.ToCsCode(settings, self.GenericArguments);
            else
                settings.Builder.Append(self.FullName);
        }

        private static void ToCsCode([NotNull]this TypeDefinition self, [NotNull]Visitor settings, IEnumerable<TypeReference> genericArguments = null)
        {
            if (self == null)
                throw new ArgumentNullException(nameof(self));

            // Aliases apply only in the System namespace, so a type named String in another
            // namespace keeps its name. ToAlias returns unknown names unchanged, which is how this
            // test detects an alias.
            if (settings.UseAlias && self.Namespace == "System" && ToAlias(self.Name) != self.Name)
            {
                settings.Builder.Append(ToAlias(self.Name));
                return; // done
            }
            // Int32? becomes "int?" when aliases are on. Without aliases, or without arguments,
            // Nullable is rendered like any other generic type.
            if (settings.UseAlias && self.Namespace == "System" && self.Name == "Nullable`1" && self.GenericParameters.Count == 1 && genericArguments != null && genericArguments.Any())
            {
                genericArguments.First().ToCsCode(settings);
                settings.Builder.Append("?");
                return; // done
            }

            // use the Name from Cecil

            if (self.IsNested)
            {
                // The declaring type gets the same argument list and takes the leading arguments
                // from it. Dictionary<string,int>.Enumerator renders as Dictionary<string,int>
                // followed by ".Enumerator", with the namespace prefix written only as
                // NamespaceRequired decides.
                self.DeclaringType.ToCsCode(settings, genericArguments);
                settings.Builder.Append(".");
            }
            else if (settings.NamespaceRequired(self.Namespace))
            {
                settings.Builder.Append(self.Namespace + ".");
            }
            settings.Builder.Append(self.BasicName());

            if (genericArguments == null)
            {
                if (self.HasGenericParameters)
                {
                    // nested types will have generic aruments also
                    var params1 = self.GenericParameters.Count - (self.IsNested ? self.DeclaringType.GenericParameters.Count : 0);
                    // when typeof was done like typeof(Action<>)
                    if (params1 != 0) // gets appended by GenericInstanceType
                    {
                        settings.Builder.Append("<" + new string(',', params1 - 1) + ">");
                    }
                }
            }
            else
            {
                self.GenericDefinitionToCsCode(genericArguments, settings);
            }
        }

        private static void GenericDefinitionToCsCode([NotNull]this TypeDefinition self, [NotNull]IEnumerable<TypeReference> genericArguments, [NotNull]Visitor settings)
        {
            // nested type may have genericParameters but not own the generated type 
            if (self.HasGenericParameters)
            {
                // nested type may have own GenericParameters also
                var argsSkip = self.IsNested ? self.DeclaringType.GenericParameters.Count : 0;
                // When all parameters come from the outer type, as for Dictionary`2's Enumerator,
                // no brackets are written after the nested name.
                if (argsSkip != self.GenericParameters.Count) // open types have nested genericParams also in nested TypeDef; otherwise type<T> will be created
                {
                    settings.Builder.Append("<");
                    var first = true;
                    // The outer type's arguments are skipped so that only this type's own
                    // arguments appear. They are separated by "," without a space.
                    foreach (var aga in genericArguments.Skip(argsSkip).Take(self.GenericParameters.Count))
                    {
                        if (!first)
                            settings.Builder.Append(",");
                        else first = false;
                        aga.ToCsCode(settings);
                    }
                    settings.Builder.Append(">");
                }
            }
        }

        /// <summary>
        /// Returns name of type without 'generic-suffix'
        /// </summary>
        /// <param name="self">The self.</param>
        /// <returns>System.String.</returns>
        public static string BasicName([NotNull]this TypeDefinition self)
        {
            // "List`1" becomes "List"; names without a backtick, including nested names, are
            // returned as they are.
            var i = self.Name.IndexOf('`');
            if (i != -1)
                return self.Name.Substring(0, i);

            return self.Name;
        }

        public static string GetNamespace([NotNull]this TypeDefinition self)
        {
            // This is the same walk as the TypeReference overload, chosen at compile time when the
            // argument is a TypeDefinition.
            while (self.IsNested)
                self = self.DeclaringType;
            return self.Namespace;
        }

        private static string ToAlias(string rv)
        {
            // Only these fourteen System names have aliases. Others, such as SByte or IntPtr, are
            // returned unchanged, and the renderer then writes their full name.
            switch (rv)
            {
                case "String":
                    rv = "string";
                    break;
                case "Object":
                    rv = "object";
                    break;
                case "Int32":
                    rv = "int";
                    break;
                case "Byte":
                    rv = "byte";
                    break;
                case "Char":
                    rv = "char";
                    break;
                case "Int64":
                    rv = "long";
                    break;
                case "Int16":
                    rv = "short";
                    break;
                case "Double":
                    rv = "double";
                    break;
                case "Single":
                    rv = "float";
                    break;
                case "Decimal":
                    rv = "decimal";
                    break;
                case "Boolean":
                    rv = "bool";
                    break;
                case "UInt32":
                    rv = "uint";
                    break;
                case "UInt64":
                    rv = "ulong";
                    break;
                case "UInt16":
                    rv = "ushort";
                    break;
            }
            return rv;
        }

        public static string ResolveAlias(string rv)
        {
            // The inverse of ToAlias for the same fourteen types. Unknown names, including aliases
            // such as "sbyte", come back unchanged.
            switch (rv)
            {
                // BCF allows the C# alias notation:
                case "string":
                    rv = "System.String";
                    break;
                case "object":
                    rv = "System.Object";
                    break;
                case "int":
                    rv = "System.Int32";
                    break;
                case "byte":
                    rv = "System.Byte";
                    break;
                case "char":
                    rv = "System.Char";
                    break;
                case "long":
                    rv = "System.Int64";
                    break;
                case "short":
                    rv = "System.Int16";
                    break;
                case "double":
                    rv = "System.Double";
                    break;
                case "float":
                    rv = "System.Single";
                    break;
                case "decimal":
                    rv = "System.Decimal";
                    break;
                case "bool":
                    rv = "System.Boolean";
                    break;
                case "uint":
                    rv = "System.UInt32";
                    break;
                case "ulong":
                    rv = "System.UInt64";
                    break;
                case "ushort":
                    rv = "System.UInt16";
                    break;
            }
            return rv;
        }

        /// <summary>
        /// Creates a C# method reference.
        /// </summary>
        /// <param name="self">The self.</param>
        /// <param name="useAlias">determines whether to use alias notation, e.g. 'int' (<code>true</code>) or 'System.Int32' (<code>false</code>) </param>
        /// <returns>System.String.</returns>
        public static string ToCsCode([NotNull]this MethodDefinition self, bool useAlias)
        {
            // A fresh visitor with no namespace set, so the returned text holds only this method.
            return self.ToCsCode(new Visitor { UseAlias = useAlias, Builder = new StringBuilder() });
        }

        /// <summary>
        /// Creates a C# method reference.
        /// </summary>
        /// <param name="self">The self.</param>
        /// <param name="visitor">navigator</param>
        /// <returns>System.String.</returns>
        public static string ToCsCode([NotNull]this MethodDefinition self, [NotNull]Visitor visitor)
        {
            if (self == null)
                throw new ArgumentNullException(nameof(self));

            // The text is the return type, the name and the typed, named parameters. Object.Equals
            // with aliases renders as "bool Equals(object obj)". Method type parameters are not
            // written.
            self.ReturnType.ToCsCode(visitor);
            visitor.Builder.Append(" " + self.Name + "(");
            var first = true;
            foreach (var prm in self.Parameters)
            {
                if (first)
                    first = false;
                else
                    visitor.Builder.Append(", ");
                prm.ParameterType.ToCsCode(visitor);
                visitor.Builder.Append(" " + prm.Name);
            }
            visitor.Builder.Append(")");

            // The whole builder is returned, so a visitor reused across calls also returns the
            // text it held before this method was appended.
            return visitor.Builder.ToString();
        }
    }
}
