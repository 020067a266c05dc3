/*
 * Recomputes each queued row in list order within one transaction; the first BcfException stops
 * the loop and is rethrown wrapped in an AggregateException inside a BcfCalculationException.
 */
using System;
using System.Collections.Generic;

namespace MelbeBex.BusinessModel.Internals
{
	internal static class CalculationHelper
	{
		public static void ComputeBucket(LinkedList<NotificationSink> bucket, BcfTransaction transaction)
		{
			try
			{
				foreach (var notification in bucket)
				{
					notification.Calculator.ComputeInternal(notification.Row, false, transaction);
				}
			}
			catch (BcfException exception)
			{
				throw new BcfCalculationException(Sr.ExMsgCalculationErrorsOccurred(),
					new AggregateException(exception));
			}
		}
	}
}
