using System;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// <para>The exception that is thrown when an optimistic record update is rolled back
    /// in consequence of an update with invalid values.</para>
    /// </summary>
    /// <remarks>
    /// <para>The BcfException stores the exception that caused the add or update
    /// to be refused in its <see cref="Reason"/> property.</para>
    /// </remarks>
    [Serializable]
    public class BcfRollbackException : Exception
    {
        private readonly Exception reasonField;

        /// <summary>
        /// <para>Initializes a new instance of the BcfRollbackException class.</para>
        /// </summary>
        public BcfRollbackException()
        {
        }

        /// <summary>
        /// <para>Initializes a new instance of the BcfRollbackException class using the supplied
        /// error message.</para>
        /// </summary>
        /// <param name="message">A string that describes the error that occurred.</param>
        public BcfRollbackException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// <para>Initializes a new instance of the BcfRollbackException class with the specified
        /// error message and a reference to the inner exception that is the cause of
        /// this exception.</para>
        /// </summary>
        /// <param name="message">A string that describes the error that occurred.</param>
        /// <param name="innerException">The exception that is the cause of the current BcfRollbackException.  If the <i>innerException</i>
        /// parameter is not a null reference (<b>Nothing</b> in Visual Basic), the current exception is raised in a catch block
        /// that handles the inner exception.</param>
        public BcfRollbackException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the BcfRollbackException class with serialized data.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="context">An object that contains contextual information about the source or destination.</param>
        protected BcfRollbackException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// <para>Initializes a new instance of the BcfRollbackException class using the supplied
        /// error message, inner exception, and reason.</para>
        /// </summary>
        /// <param name="message">A string that describes the error that occurred.</param>
        /// <param name="innerException">The exception that is the cause of the current BcfRollbackException.  If the <i>innerException</i>
        /// parameter is not a null reference (<b>Nothing</b> in Visual Basic), the current exception is raised in a catch block
        /// that handles the inner exception.</param>
        /// <param name="reason">The exception which caused the optimistic update to fail.</param>
        public BcfRollbackException(string message, Exception innerException, Exception reason) : base(message, innerException)
        {
            // Reason is kept only in memory and is not part of the serialised data, so it is null
            // after deserialisation.
            reasonField = reason;
        }

        /// <summary>
        /// <para>Gets the exception which caused the optimistic update to fail.</para>
        /// </summary>
        /// <remarks>
        /// <para>The reason property represents the value of the exception that caused an optimistic
        /// update to be refused.</para>
        /// </remarks>
        public Exception Reason
        {
            get { return reasonField; }
        }
    }
}
