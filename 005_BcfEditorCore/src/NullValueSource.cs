namespace BcfEditor.Core
{
  /// <summary>
  /// Where to fetch the default value used to replace a null
  /// </summary>
  public enum NullValueSource
  {
    #region Fields

    /// <summary>
    /// Get default value from column
    /// </summary>
    ColumnDefault = 0,

    /// <summary>
    /// Get default value from type
    /// </summary>
    TypeDefault = 1,

    #endregion Fields
  }
}
