/*
 * Builds a TypeSystem from the loaded types and marks each of its namespaces as in use exactly
 * when its name appears in Namespaces. With no loader output it returns an empty system.
 */
using BcfEditor.Core.Reflector;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;
using System.Linq;

namespace BcfEditor.Core.Functions
{
	/// <summary>
	/// Builds the type system from the loaded types and marks which namespaces are in use.
	/// </summary>
	sealed class TypeSystemFunction : BcfFunctionBase<TypeSystem>
	{
		/// <summary>
		/// The types loaded from the assemblies.
		/// </summary>
		[BcfMandatory()]
		public TypeLoaderOutput TypeLoaderResult { get; set; }

		/// <summary>
		/// The namespaces that are in use.
		/// </summary>
		[BcfMandatory()]
		public string[] Namespaces { get; set; }

		/// <summary>
		/// Creates the type system.
		/// </summary>
		public override TypeSystem Compute()
		{
			if (TypeLoaderResult == null)
				return new TypeSystem(Enumerable.Empty<RegisteredType>());

			TypeSystem typeSystem = new TypeSystem(TypeLoaderResult.Types);

			if (Namespaces != null)
			{
				// Keys are copied first because assigning through the indexer while enumerating
				// the key collection would invalidate the enumeration.
				foreach (string ns in typeSystem.Namespaces.Keys.ToArray())
					typeSystem.Namespaces[ns] = Namespaces.Contains(ns);
			}

			// The name register is refreshed after the flags are set, whether or not Namespaces
			// was supplied.
			typeSystem.RefreshNameRegister();
			return typeSystem;
		}
	}
}
