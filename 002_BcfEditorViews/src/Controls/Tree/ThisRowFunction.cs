/*
 * Returns the row now being calculated as a NodeRow; the cast throws if that row is not one.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Views.Controls.Tree {
    /// <summary>
    /// この行
    /// </summary>
    public class ThisRowFunction : BcfFunctionBase<NodeRow> {
        public override NodeRow Compute() {
            return (NodeRow)(object)CurrentRow;
        }
    }
}
