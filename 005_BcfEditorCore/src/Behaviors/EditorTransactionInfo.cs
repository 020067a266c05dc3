/*
 * Carries the editor's data for one undo/redo transaction: a name plus navigation states from
 * before and after it, serialized as a data contract under short member names, with ToString
 * yielding the name.
 */
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.UndoRedo;
using System.Runtime.Serialization;

namespace BcfEditor.Core.Behaviors {
    [DataContract(Namespace = "http://schema.fabrikam.example/2016/03/Bcf/Undo", Name = "EInfo")]
    public class EditorTransactionInfo : IBcfTransactionInfo {

        /// <summary>
        /// With IsRequired false, data lacking this member still deserializes and leaves the
        /// property null.
        /// </summary>
        [DataMember(Name = "SBT", IsRequired = false)]
        public NavigationStateRecord StateBeforeTransaction {get; set;}

        [DataMember(Name="SAT", IsRequired = false)]
        public NavigationStateRecord StateAfterTransaction { get; set; }

        [DataMember(Name="N", IsRequired = false)]
        public string Name {get; set;}

        public void ClearNavigationSnapshot() {
            StateBeforeTransaction = null;
            StateAfterTransaction = null;
        }

        public override string ToString() {
            return Name;
        }
    }
}
