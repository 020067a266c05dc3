/*
 * Defines a serializable exception for a canceled file upgrade, whose constructors only forward
 * message, inner exception or serialization data to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace BcfEditor.Core
{
    [Serializable]
    public class FileUpgradeCanceledException : Exception
    {
        public FileUpgradeCanceledException()
        {
        }

        public FileUpgradeCanceledException(string message) : base(message)
        {
        }

        public FileUpgradeCanceledException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Needed for deserialization; nothing beyond the base state is read back.
        /// </summary>
        protected FileUpgradeCanceledException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
