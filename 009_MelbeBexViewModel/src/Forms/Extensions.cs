/*
 * Extension methods that convert between null and DBNull.Value, so database nulls and CLR nulls
 * can be handled alike, as the sort comparer does before comparing values.
 */
using System;
using System.Diagnostics.CodeAnalysis;


[assembly:SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors", Scope="type", Target="MelbeBex.ViewModel.Forms.Extensions")]

namespace MelbeBex.ViewModel.Forms
{
    /// <summary>
    /// BCF用の拡張メソッドを定義します。
    /// </summary>
    internal static class Extensions
    {
        /// <summary>
        /// DBNull.ValueをNullに変換します。
        /// </summary>
        [SuppressMessage("CorrectNaming", "CorrectNaming")]
        public static object ToNull( this object o )
        {
            // A reference check against the DBNull singleton. Any other value, including null, is
            // returned unchanged.
            if ( o == DBNull.Value )
            {
                return null;
            }
            else
            {
                return o;
            }
        }

        /// <summary>
        /// NullをDBNull.Valueに変換します。
        /// </summary>
        public static object ToDbNull( this object o )
        {
            // The inverse of ToNull: only null becomes DBNull.Value.
            return o ?? DBNull.Value;
        }

        /// <summary>
        /// nullもしくはDBNull.Valueならtrue、そうでなければfalseを返します。
        /// </summary>
        public static bool IsNullOrDbNull( this object o )
        {
            // True for either form of null.
            return o == null || o == DBNull.Value;
        }
    }
}
