/*
 * Defines a serializable exception for failures to resolve a file, with the standard constructors
 * that pass straight through to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace BcfEditor.Core
{
    [Serializable]
    public class FileResolutionException : Exception
    {
        public FileResolutionException()
        {
        }

        public FileResolutionException(string message)
            : base(message)
        {
        }

        public FileResolutionException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Lets serialization rebuild the exception; it adds no fields of its own to restore.
        /// </summary>
        protected FileResolutionException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
    }
}
