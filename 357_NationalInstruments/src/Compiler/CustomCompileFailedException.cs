using System;
using System.Runtime.Serialization;


namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Throws this <see cref="Exception"/> when a Custom Compile Failure occurs.
    /// This exception type exists with the intention of being thrown within any <see cref="ICustomCompile"/>
    /// design service, which is then reacted upon by the custom compile service of the host environment.
    /// By consolidating custom compile failures into a single <see cref="Exception"/> type, the
    /// custom compile service can catch a known set of <see cref="Exception"/>, knowing that any
    /// other <see cref="Exception"/> cause at the CompilerCore level is actually unintentional. As a result,
    /// the <see cref="CustomCompileFailedException"/> is a way to segregate which <see cref="Exception"/>s in code
    /// are being thrown intentionally at the compilercore level.
    /// </summary>
    [Serializable]
    public class CustomCompileFailedException : CompileException
    {
        /// <summary>
        /// Without a message, the general localized compile failure text is used so the user still
        /// sees a readable error.
        /// </summary>
        public CustomCompileFailedException() :
            base(NationalInstruments.Compiler.Resources.LocalizedStrings.GeneralCompileFailedErrorMessage)
        {
        }

        /// <summary>
        /// Use this overload with a specific message describing why this custom compile failed.
        /// </summary>
        public CustomCompileFailedException(String message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the underlying failure as the inner exception while the custom compile service
        /// still catches this known type.
        /// </summary>
        public CustomCompileFailedException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomCompileFailedException" /> class with serialized data.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="context">The contextual information about the source or destination.</param>
        /// <exception cref="System.ArgumentNullException">The <paramref name="info" /> parameter is null.</exception>
        /// <exception cref="System.Runtime.Serialization.SerializationException">The class name is null or HResult is zero (0).</exception>
        protected CustomCompileFailedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
