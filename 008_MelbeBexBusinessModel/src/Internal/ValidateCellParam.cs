/*
 * Pairs a validator cell with a Parallel flag in one immutable object.
 */
namespace MelbeBex.BusinessModel.Internal {
	internal sealed class ValidateCellParam {
		internal readonly BcfValidatorCell Address;
		internal readonly bool Parallel;
		internal ValidateCellParam(BcfValidatorCell address, bool parallel) {
			Address = address;
			Parallel = parallel;
		}
	}
}
