/*
 * Abstract base row, built from a row builder, whose subclasses must supply a UI name.
 */
using MelbeBex.BusinessModel;
using BcfEditor.Core.Pocos;

namespace BcfEditor.Core.Models {
	public abstract class EditorRowBase : BcfRow {

		public abstract string ToUiName();

		protected EditorRowBase(BcfRowBuilder builder) : base(builder) {}
	}
}
