/*
 * Gives every string column in a data set setup that has no formatter one that trims proposed
 * values and turns blank input into null where the column allows null.
 */
using System;
using System.Linq;
using BcfEditor.Core.Models;
using JetBrains.Annotations;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Design;

namespace BcfEditor.Core.Models
{
	public static class SetupHelper
	{
		#region Public Methods

		public static void AddStringTrimming([NotNull] BcfDataSetSetup setup)
		{
			foreach (var column in setup.Tables.Where(t => t.Columns != null).SelectMany(t => t.Columns).OfType<BcfColumnSetup<string>>())
			{
				// Existing formatters are kept, not replaced.
				if (column.HasFormatter) continue;
				column.Formatter = StringColumnFormatter;
			}
		}

		#endregion

		#region Non-Public Methods

		private static string StringColumnFormatter(BcfColumn<string> column, string proposedValue)
		{
			var result = proposedValue?.Trim();
			// For example, "  " trims to empty and becomes null on a nullable column but stays
			// empty otherwise; null input stays null.
			return column.AllowNull && result == string.Empty ? null : result;
		}

		#endregion
	}
}
