using System;
using System.Runtime.Serialization;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// TargetCompileAbortedDueToErrorException indicates that a compile aborted due to
    /// an error within a target compile.
    /// </summary>
    [Serializable]
    public class TargetCompileAbortedDueToErrorException : Exception
    {
        /// <summary>
        /// Constructor for TargetCompileAbortedDueToErrorException.
        /// </summary>
        public TargetCompileAbortedDueToErrorException()
            : base()
        {
        }

        /// <summary>
        /// Constructor for TargetCompileAbortedDueToErrorException.
        /// </summary>
        public TargetCompileAbortedDueToErrorException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Constructor for TargetCompileAbortedDueToErrorException.
        /// </summary>
        public TargetCompileAbortedDueToErrorException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor for TargetCompileAbortedDueToErrorException.
        /// </summary>
        protected TargetCompileAbortedDueToErrorException(SerializationInfo info,
                                                          StreamingContext context)
            : base(info, context)
        {

        }

        /// <summary>
        /// Overridden property set to default message.
        /// </summary>
        public override string Message
        {
            get
            {
                // This fixed text is what Message returns for every instance, whatever text was
                // passed to a constructor.
                return "Compile aborted due to introduction of errors during target compile.";
            }
        }

        /// <summary>
        /// Throws TargetCompileAbortedDueToErrorException. 
        /// </summary>
        /// <param name="compileSpecification">The compile specification.</param>
        /// <remarks>Unlike other compilers, targets only throw to abort if there are target compile-phase errors that were introduced.
        /// The intended behavior is that target errors are entirely opportunistic and do not indicate a major failure in the compilation
        /// or running of a piece of code.</remarks>
        public static void ThrowIt( CompileSpecification compileSpecification )
        {
            // Always throws and never returns normally, so callers can treat code after the call
            // as unreachable.
            throw new TargetCompileAbortedDueToErrorException( "Compile aborted" );
        }
    }
}
