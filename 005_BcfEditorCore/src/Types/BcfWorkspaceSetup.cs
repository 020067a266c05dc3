/*
 * Holds four project paths fixed at construction and compares setups by those paths, ignoring
 * case. Hashing uses the same comparer, so the type can serve as a dictionary key.
 */
using System;

namespace BcfEditor.Core.Types {
    /// <summary>
    /// The project files a workspace loads: the core (setup) project, and the data set, Forms and
    /// WPF projects, each null when not created. Two setups naming the same files are equal, so an
    /// unchanged setup keeps its workspace.
    /// </summary>
    public sealed class BcfWorkspaceSetup : IEquatable<BcfWorkspaceSetup> {
        public BcfWorkspaceSetup(string coreProjectFileFullname, string dataSetProjectFileFullname, string formsProjectFileFullname, string wpfProjectFileFullname) {
            CoreProjectFileFullname = coreProjectFileFullname;
            DataSetProjectFileFullname = dataSetProjectFileFullname;
            FormsProjectFileFullname = formsProjectFileFullname;
            WpfProjectFileFullname = wpfProjectFileFullname;
        }

        public string CoreProjectFileFullname { get; }
        public string DataSetProjectFileFullname { get; }
        public string FormsProjectFileFullname { get; }
        public string WpfProjectFileFullname { get; }

        /// <summary>
        /// Paths compare ordinally without case, and two null paths count as equal, so a setup with
        /// no Forms project equals another with none.
        /// </summary>
        public bool Equals(BcfWorkspaceSetup other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }

            return string.Equals(CoreProjectFileFullname, other.CoreProjectFileFullname, StringComparison.OrdinalIgnoreCase)
                   && string.Equals(DataSetProjectFileFullname, other.DataSetProjectFileFullname, StringComparison.OrdinalIgnoreCase)
                   && string.Equals(FormsProjectFileFullname, other.FormsProjectFileFullname, StringComparison.OrdinalIgnoreCase)
                   && string.Equals(WpfProjectFileFullname, other.WpfProjectFileFullname, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// An object that is not a BcfWorkspaceSetup becomes null through as and compares unequal.
        /// </summary>
        public override bool Equals(object obj) => Equals(obj as BcfWorkspaceSetup);

        /// <summary>
        /// Uses the same case-insensitive comparer as Equals, so equal setups hash alike. A null
        /// path adds 0, and each step multiplies by 23 before adding, wrapping on overflow inside
        /// unchecked.
        /// </summary>
        public override int GetHashCode() {
            var comparer = StringComparer.OrdinalIgnoreCase;
            unchecked {
                var hash = CoreProjectFileFullname == null ? 0 : comparer.GetHashCode(CoreProjectFileFullname);
                hash = hash * 23 + (DataSetProjectFileFullname == null ? 0 : comparer.GetHashCode(DataSetProjectFileFullname));
                hash = hash * 23 + (FormsProjectFileFullname == null ? 0 : comparer.GetHashCode(FormsProjectFileFullname));
                hash = hash * 23 + (WpfProjectFileFullname == null ? 0 : comparer.GetHashCode(WpfProjectFileFullname));
                return hash;
            }
        }

        /// <summary>
        /// Shows only the core project path, which may be null.
        /// </summary>
        public override string ToString() => CoreProjectFileFullname;
    }
}
