namespace BcfEditor.Core.Types {
    /// <summary>
    /// The type of a column option property, as Util.ColumnOptionsExt reads it.
    /// </summary>
    public class ColumnOptionType {
        internal ColumnOptionType(BcfType genericType) {
            GenericType = genericType;
        }

        public BcfType GenericType { get; }
    }
}
