/*
 * Wraps the absolute path of a referenced C# or VB project file. The path doubles as its
 * text, and tuple equality compares projects by it.
 */
namespace BcfEditor.Core {
    public class ProjectRef : System.Tuple<string>, IProjectReferenceItem {
        public ProjectRef(string projFileFullname) : base(projFileFullname) { }

        public string ProjectFileFullname {
            get { return Item1; }
        }

        public override string ToString() {
            return ProjectFileFullname;
        }
    }
}
