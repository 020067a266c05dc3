/*
 * A column step for an untyped column. Unlike the typed column step, it does not register itself
 * on the parameter.
 */
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Internals;

class OptimizerColumnStep : ColumnStep
{
	[NotNull]
	private readonly BcfColumn _column;

	public OptimizerColumnStep(BcfColumn column,
	                           BcfLinkedParameter parameter,
	                           RelationStep relationStep)
		: base(relationStep, parameter)
	{
		_column = column;
	}

	public override BcfColumn GetColumn()
		=> _column;
}
