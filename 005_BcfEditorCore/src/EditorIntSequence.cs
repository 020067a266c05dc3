/*
 * Issues rising integers from 1, ignoring the column; Accept lifts the counter past seen values.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core {
	public sealed class EditorIntSequence : IBcfSequence<int> {
		public EditorIntSequence() {
			Reset();
		}

		public int Last { get; set; }

		public int Next(BcfColumn<int> column) {
			return ++Last;
		}

		public void Accept(BcfColumn<int> column, int value) {
			// Accepting 7 makes the next issued value 8; smaller values change nothing.
			if (value > Last) Last = value;
		}

		public void Reset() {
			Last = 0;
		}
	}
}
