using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace BcfEditor.Core
{
  /// <summary>
  /// How to handle null for a value type column
  /// </summary>
  [DataContract(Namespace = "BcfEditor.Models.Pocos")]
  public enum NullHandling
  {
    #region Fields

    /// <summary>
    /// Return null if not set
    /// </summary>
    [EnumMember]
    None = 0,

    /// <summary>
    /// Do not generate " ?? new ColumnType()", simply call .HasValue.
    /// If a value type column returns null and there is no default value
    /// defined, <see cref="InvalidOperationException" /> is thrown
    /// </summary>
    [EnumMember]
    ThrowException = 1,

    /// <summary>
    /// Use column DefaultValue if defined, otherwise use type's default value
    /// </summary>
    [EnumMember]
    UseColumnDefault = 2,

    /// <summary>
    /// Always use type's default value
    /// </summary>
    [EnumMember]
    UseTypeDefault = 3,

    /// <summary>
    /// User defined
    /// </summary>
    [EnumMember]
    CustomConverter = 4,

    #endregion Fields
  }
}
