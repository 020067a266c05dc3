/*
 * A struct wrapping one calculator. It forwards rule checks and change notifications to that
 * calculator, and pairs it with a row as a notification sink.
 */
using System.Diagnostics;

namespace MelbeBex.BusinessModel.Internals
{
	[ DebuggerDisplay( "{Calculator}" ) ]
    internal struct ReverseStep
    {
	    internal readonly BcfCalculator Calculator;

	    public ReverseStep(BcfCalculator calculator)
		{
			Calculator = calculator;
	    }

	    public bool IsRule => Calculator.IsRule;

		public void ObservedChanged( BcfRow row, BcfTransaction transaction )
	    {
			Calculator.ObservedChanged( row, transaction );
	    }

		public NotificationSink ToObserving( BcfRow row )
		{
			return new NotificationSink( Calculator, row );
		}
	}
}
