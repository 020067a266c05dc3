using System.ComponentModel;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Windows {
	/// <summary>
	/// Represents common row-view description; user don't need to derive from this class in typical scenarios.
	/// </summary>
	public class BcfCommonRowView : BcfRowView, IDataErrorInfo, INotifyPropertyChanged {
		/// <summary>
		/// .ctor.
		/// </summary>
		/// <param name="builder">Row-view-builder to use.</param>
		public BcfCommonRowView([NotNull] BcfRowViewBuilder builder) : base(builder) {
		}


		/// <summary>
		/// Gets error message for specified column or property name.
		/// </summary>
		string IDataErrorInfo.this[string columnName] => base.GetColumnError(columnName);

		/// <summary>
		/// Gets error message for entire row (empty string).
		/// </summary>
		string IDataErrorInfo.Error => string.Empty;
	}

	/// <summary>
	/// Represents common table-view description; user don't need to derive from this class in typical scenarios.
	/// </summary>
	[ToolboxItem(false)]
	public sealed class BcfCommonTableView : BcfTableViewBase<BcfCommonRowView> {
		/// <summary>
		/// Creates rowview using BcfRowViewBuilder.
		/// </summary>
		protected override BcfCommonRowView CreateRowView(BcfRowViewBuilder rowViewBuilder) {
			// This table view always creates BcfCommonRowView instances, whatever the row.
			return new BcfCommonRowView(rowViewBuilder);
		}

		/// <summary>
		/// .ctor
		/// </summary>
		/// <param name="builder">Table-view-builder.</param>
		public BcfCommonTableView([NotNull] BcfTableViewBuilder builder) : base(builder) {
		}
	}
}
