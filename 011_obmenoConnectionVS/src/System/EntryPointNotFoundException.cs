using System;

namespace System
{
    /// <summary>
    /// The exception that is thrown when an attempt to load a class fails due to the absence of an entry method.
    /// </summary>
    [Serializable]
    internal class EntryPointNotFoundException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EntryPointNotFoundException"/> class with default properties.
        /// </summary>
        public EntryPointNotFoundException() { }

        // Summary:
        //     Initializes a new instance of the EntryPointNotFoundException class with a
        //     specified error message.
        //
        // Parameters:
        //   message:
        //     A message that describes the error.
        /// <summary>
        /// Initializes a new instance of the <see cref="EntryPointNotFoundException"/> class with a specified error message.
        /// </summary>
        /// <param name="message">The message.</param>
        public EntryPointNotFoundException(string message) : base(message) { }

        // Summary:
        //     Initializes a new instance of the EntryPointNotFoundException class with a
        //     specified error message and the exception that is the cause of this exception.
        //
        // Parameters:
        //   message:
        //     A message that describes the error.
        //
        //   innerException:
        //     The exception that is the cause of the current exception. If the innerException
        //     parameter is not null, the current exception is raised in a catch block that
        //     handles the inner exception.
        /// <summary>
        /// Initializes a new instance of the <see cref="EntryPointNotFoundException"/> class with a specified error message and a reference to
        /// the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public EntryPointNotFoundException(string message, Exception innerException) : base(message, innerException) { }
    }
}
