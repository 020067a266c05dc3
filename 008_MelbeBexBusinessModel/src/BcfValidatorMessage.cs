/*
 * Represents a validation message as a format string plus parameters, with value equality. Two
 * messages are equal when the strings match and the parameters match element by element in order.
 * The hash is built from the parameters.
 */
using System;
using System.Linq;

namespace MelbeBex.BusinessModel
{
    public class BcfValidatorMessage
    {
        private readonly string formatStringField;
        private readonly object[] formatParametersField;

        public BcfValidatorMessage(string message, params object[] formatParameters)
        {
            // Null inputs become an empty string and an empty array, so Equals and GetHashCode
            // never see null fields.
            formatStringField = message ?? String.Empty;
            formatParametersField = formatParameters ?? new object[0];
        }

        public string FormatString
        {
            get { return formatStringField; }
        }

        public object[] FormatParameters
        {
            // Each call returns a new array, so callers cannot change the stored parameters.
            get { return formatParametersField.ToArray(); }
        }

        #region Equality

        public override int GetHashCode()
        {
            var paramsList = FormatParameters;
            // The format string is used in the hash only when there are no parameters. Equal
            // messages still hash alike, because Equals also requires equal parameters.
            if (paramsList.Length == 0)
            {
                return FormatString.GetHashCode();
            }
            var myRightHash = GetHash(paramsList[0]);
            if (paramsList.Length == 1)
            {
                return myRightHash;
            }
            for (var i = 1; i < paramsList.Length; i++)
            {
                // Parameter i is weighted by PrimeNumbers[i % 16], so the primes repeat after 16
                // parameters. For example, with two parameters a and b the hash is hash(a) +
                // hash(b) * PrimeNumbers[1].
                myRightHash += GetHash(paramsList[i]) * Internal.RowComparer.PrimeNumbers[i % 16];
            }
            return myRightHash;
        }

        private static int GetHash(object param)
        {
            return param != null ? param.GetHashCode() : 0;
        }

        public override bool Equals(object obj)
        {
            var other = obj as BcfValidatorMessage;
            if (other == null)
            {
                return false;
            }
            return formatStringField.Equals(other.formatStringField) && formatParametersField.SequenceEqual(other.formatParametersField);
        }

        #endregion
    }
}
