/*
 * Exposes the RegisteredType inside a ParserResult as a function output of its own, passing null
 * through when there is no parser result.
 */
using BcfEditor.Core.Models;
using BcfEditor.Core.Reflector;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
	/// <summary>
	/// type conversion
	/// </summary>
	sealed class ParserResult2RegisteredTypeFunction : BcfFunctionBase<RegisteredType>
	{
		/// <summary>
		/// Cannot run in parallel.
		/// </summary>
		public override bool CanExecuteParallel { get { return false; } }

		/// <summary>
		/// Parser result to compile from.
		/// </summary>
		[BcfMandatory()]
		public ParserResult ParserResult { get; set; }

		/// <summary>
		/// Converts ParserResult to RegisteredType
		/// </summary>
		public override RegisteredType Compute()
		{
			if (ParserResult == null)
				return null;

			// RegisteredType is null after a BasesOn mismatch, so callers must handle null from
			// both paths.
			return ParserResult.RegisteredType;
		}
	}
}
