/*
 * Compiles a type name from the project file against a TypeSystem and packages the resulting
 * RegisteredType with the compiler's error messages in a ParserResult. The BasesOn filter is
 * applied after compilation and turns an otherwise valid type into a null type with an added
 * error. A missing type system or a blank name yields null instead of a ParserResult.
 */
using BcfEditor.Core.Models;
using BcfEditor.Core.Reflector;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;
using System.Collections.Generic;
using System.Linq;


namespace BcfEditor.Core.Functions
{
	/// <summary>
	/// This function is used to compile a type, by a parserFunction.
	/// It also contains filters like 'BasesOn' which act as constraints on the parser.
	/// </summary>
	sealed class ParserResultFunction : BcfFunctionBase<ParserResult>
	{
		/// <summary>
		/// A class realted to our environment which has all information known about our related assemblies.
		/// </summary>
		[BcfMandatory()]
		public TypeSystem TypeSystem { get; set; }

		/// <summary>
		/// Input from the project file, the plain text to parse from.
		/// </summary>
		[BcfMandatory()]
		public string TypeName { get; set; }

		/// <summary>
		/// Optional type base.
		/// </summary>
		[BcfProperty()]
		public string BasesOn { get; set; }

		/// <summary>
		/// Optional flag with default value false.
		/// Determines if the (right operant) side of the left associated operator is optional, or not.
		/// </summary>
		[BcfProperty()]
		public bool AllowEmptyTypeArgument { get; set; }

		/// <summary>
		/// Executes the parser function, and compiles a type.
		/// </summary>
		public override ParserResult Compute()
		{
			if (TypeSystem == null)
				return null;

			if (string.IsNullOrWhiteSpace(TypeName))
				return null;

			List<string> outErrors;
			// AllowEmptyTypeArgument goes straight to Compile. The errors list is used below even
			// when a type was found, so messages Compile reported are kept for a successful type
			// as well.
			RegisteredType type = TypeSystem.Compile(TypeName, out outErrors, AllowEmptyTypeArgument);

			if (type != null)
			{
				// Checks for inadequate type, which means we have a 'basesOn' and we didn't fulfill it.
				if (BasesOn != null && !type.Is(BasesOn))
				{
					type = null;
					// Example: TypeName "Foo" with BasesOn "Bar" that fails type.Is gives a null
					// type and adds the message type mismatch: 'Foo' is not 'Bar'.
					outErrors.Add(string.Format("type mismatch: '{0}' is not '{1}'", TypeName, BasesOn));
				}
			}

			return new ParserResult()
				{
					RegisteredType = type,
                    ErrorMessages = outErrors.ToArray()                    
                };
		}
	}
}
