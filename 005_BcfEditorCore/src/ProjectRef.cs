/*
 * Wraps the absolute path of a referenced C# or VB project file. The path doubles as its model
 * name and its text, and tuple equality compares projects by it.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core {
    public class ProjectRef : System.Tuple<string>, IProjectReferenceItem, IBcfModelObject {
        public ProjectRef(string projFileFullname) : base(projFileFullname) { }

        public string ProjectFileFullname {
            get { return Item1; }
        }

        string IBcfModelObject.Name {
            get { return ProjectFileFullname; }
        }

        public override string ToString() {
            return ProjectFileFullname;
        }
    }
}
