/*
 * Subclasses BcfTransactionBuilder with no members of its own, giving the editor a distinct
 * builder type.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Behaviors {
    public class EditorTransactionBuilder : BcfTransactionBuilder {
    }
}
