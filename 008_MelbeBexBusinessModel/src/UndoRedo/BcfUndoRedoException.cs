/*
 * Serializable exception type with the usual constructors: no arguments, a message, a message with
 * an inner exception, and a serialization constructor.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace MelbeBex.BusinessModel.UndoRedo
{
    [Serializable]
    public class BcfUndoRedoException : Exception
    {
        public BcfUndoRedoException() { }
        public BcfUndoRedoException(string message) : base(message) { }
        public BcfUndoRedoException(string message, Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// Rebuilds the exception from SerializationInfo during deserialization.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable", Justification = "2.0+")]
        protected BcfUndoRedoException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
