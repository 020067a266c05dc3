/*
 * Hands out BcfConvert<T> delegates that turn an object into a column value through an out
 * parameter and report success as a bool. Two come from DefaultConverters<T>. The others map null
 * to a chosen value or to the empty string and reject every other mismatched type, while still
 * writing that fallback to the out value.
 */
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;


namespace MelbeBex.BusinessModel
{
  public static class BcfConvertHelpers
  {
    [NotNull]
    public static BcfConvert<T> GetNullToTypeDefaultConverter<T>() where T : struct
    {
      // Reads DefaultConverters<T>.NullToTypeDefault; unlike the column-default converter below,
      // only struct types are allowed here.
      return DefaultConverters<T>.NullToTypeDefault;
    }

    [NotNull]
    public static BcfConvert<T> GetNullToColumnDefaultConverter<T>()
    {
      return DefaultConverters<T>.NullToColumnDefault;
    }
    

    [NotNull]
    public static BcfConvert<T> CreateNullConverter<T>(T nullValue)
    {
      // The column argument is ignored. Example with CreateNullConverter<int>(-1): 5 gives 5 and
      // true, null gives -1 and true, and "5" gives -1 and false.
      return (BcfColumn<T> column, object value, out T convertedValue) =>
      {
        if (value is T)
        {
          convertedValue = (T)value;
          return true;
        }

        convertedValue = nullValue;
        return value == null;
      };
    }

    [NotNull]
    public static BcfConvert<string> GetNullToEmptyStringConverter()
    {
      return ConvertNullToEmptyString;
    }

    /// <summary>
    /// Same contract for strings: "a" gives "a" and true, null gives an empty string and true, and
    /// 42 gives an empty string and false.
    /// </summary>
    private static bool ConvertNullToEmptyString(BcfColumn<string> column, object value, out string convertedValue)
    {
      var stringValue = value as string;
      if (stringValue != null)
      {
        convertedValue = stringValue;
        return true;
      }

      convertedValue = string.Empty;
      return value == null;
    }
  }
}
