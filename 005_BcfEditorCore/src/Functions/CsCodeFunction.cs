/*
 * Turns a ParserResult into the text of its registered type, returning null when the parser result
 * or its RegisteredType is missing.
 */
using BcfEditor.Core.Models;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
	 /// <summary>
	/// This is a function which can retun the plain C# type name from a Parser result.
	/// The function is just to simplify the output of the parser, for debugging purposes.
	/// </summary>
	sealed class CsCodeFunction : BcfFunctionBase<string>
	{
		/// <summary>
		/// Parser result to compile from.
		/// </summary>
		[BcfMandatory()]
		public ParserResult ParserResult { get; set; }

		/// <summary>
		/// Returns the plain C# type name from a Parser result.
		/// </summary>
		public override string Compute()
		{
			if (ParserResult == null)
				return null;

			// A BasesOn mismatch in ParserResultFunction leaves RegisteredType null, so such
			// results give null here too.
			if (ParserResult.RegisteredType == null)
				return null;

			return ParserResult.RegisteredType.ToString();
		}
	}
}
