/*
 * Declares shared editor contracts: a serialization kind choice, callbacks for undone and redone
 * transactions, the shape of an autocomplete entry, and grid operations for selection, row
 * deletion, scrolling to a cell and hidden-column visibility.
 */
using System.Windows.Forms;
using MelbeBex.ViewModel.Forms;
using MelbeBex.BusinessModel;
using BcfEditor.Core.Types;

namespace BcfEditor.Core {
	public enum SerializationKind {
		NetDataContract,
		Binary
	}

	public interface IViewManager {
		void Undone(MelbeBex.BusinessModel.UndoRedo.IBcfTransactionData transaction);
		void Redone(MelbeBex.BusinessModel.UndoRedo.IBcfTransactionData transaction);
	}

    public interface IAutoCompleteListItem {
        string ToCodeString(bool addParameters);
        string ToFilterString();
        bool IsParameter { get; }
        bool IsStaticOrType { get; }
    }

	public interface IBcfGridView {
		void DeleteSelectedRowViews();
		BcfRowView[] GetRowViewsFromSelection();
		bool SelectCellAndScrollInto(BcfCell cell, Form projectForm);
		void GetSelected(out int[] rowViewIds, out GridCellId[] cellIds, out GridCellId currentCellId);
		/// <summary>
		/// Both cell arguments default to null, so a caller can pass row ids alone; the three out
		/// values of GetSelected match these parameters one for one.
		/// </summary>
		void SetSelected(int[] rowViewIds, GridCellId[] cellIds = null, GridCellId stateCurrentCellId = null);
		void SetCurrentColumn(string columnName);
        bool HiddenColumnsVisible { get; set; }
	}
}
