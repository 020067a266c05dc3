/*
 * Declares an empty class and a nested empty class, neither holding state.
 */
namespace MelbeBex.BusinessModel.Internal {
    class BcfEdition {
        public BcfEdition() {
        }
        /// <summary>
        /// Outer class is internal by default, so this is reachable only within the assembly.
        /// </summary>
        internal class Inner {
            public Inner() { }
        }
    }
}
