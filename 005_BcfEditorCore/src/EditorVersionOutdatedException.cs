/*
 * Defines a serializable exception that can also carry the lowest editor version needed, alongside
 * the usual message and inner exception.
 */
using System;
using System.Runtime.Serialization;

namespace BcfEditor.Core
{
    [Serializable]
    public class EditorVersionOutdatedException : Exception
    {
        public EditorVersionOutdatedException()
        {
        }

        public EditorVersionOutdatedException(string message) : base(message)
        {
        }

        public EditorVersionOutdatedException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// No constructor assigns this, so it stays null until a caller sets it after construction.
        /// </summary>
        public Version MinEditorVersion { get; set; }

        protected EditorVersionOutdatedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
