#region Using Directives

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using MelbeBex.BusinessModel.Internals;

#endregion

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// The exception that is thrown when the execution of a program block reaches a point that it
    /// should not logically be able to reach.
    /// </summary>
    [Serializable]
    [DataContract]
    [ExcludeFromCodeCoverage]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class BcfUnreachableCodeException : InvalidOperationException
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="BcfUnreachableCodeException"/> class with default value.
        /// </summary>
        public BcfUnreachableCodeException()
            : this(Sr.ExMsgUnreachableCode())
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="BcfUnreachableCodeException"/> class with a specified error message 
        /// and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="innerException">The exception that is the cause of the current exception. If the 
        /// <c>innerException</c> parameter is not null, the current exception is raised in a catch 
        /// block that handles the inner exception.</param>
        public BcfUnreachableCodeException(Exception innerException)
            : this(Sr.ExMsgUnreachableCode(), innerException)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="BcfUnreachableCodeException"/> class with a specified error message.
        /// </summary>
        /// <param name="message">The error message which will be added to details of the exception.</param>
        public BcfUnreachableCodeException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="BcfUnreachableCodeException"/> class with a specified error message 
        /// and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message which will be added to details of the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception. If the 
        /// <c>innerException</c> parameter is not null, the current exception is raised in a catch 
        /// block that handles the inner exception.</param>
        public BcfUnreachableCodeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="BcfUnreachableCodeException"/> class 
        /// with serialized data. 
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="context">The contextual information about the source or destination.</param>
        protected BcfUnreachableCodeException(
            SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
}
