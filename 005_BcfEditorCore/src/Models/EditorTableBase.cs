/*
 * Abstract base for editor tables whose rows derive from EditorRowBase; each subclass must define
 * GetRowsOrdered.
 */
using System.Collections.Generic;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Models {
	public abstract class EditorTableBase<TRow, TOptions> : BcfTable<TRow, TOptions> where TRow : EditorRowBase {

		public abstract IEnumerable<TRow> GetRowsOrdered();

		protected EditorTableBase(BcfTableBuilder builder) : base(builder) { }
	}
}
