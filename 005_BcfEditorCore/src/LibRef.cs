/*
 * Holds a library reference as an assembly short name plus an absolute hint path, which may be
 * null; equality and hashing come from the tuple base.
 */
namespace BcfEditor.Core {
    public class LibRef : System.Tuple<string, string>, IProjectReferenceItem {
        public LibRef(string assemblyShortName, string hintPath) : base(assemblyShortName, hintPath) { }

        public string AssemblyShortName {
            get { return Item1; }
        }

        public string HintPath {
            get { return Item2; }
        }

        public override string ToString() {
            return AssemblyShortName + " -- " + HintPath;
        }
    }
}
