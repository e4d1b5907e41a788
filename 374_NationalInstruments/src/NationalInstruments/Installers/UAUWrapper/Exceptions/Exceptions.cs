/*
 * Defines the errors the tool reports. Each concrete subclass fixes a distinct exit code from 1 to
 * 6, which Main returns as the process result together with the exception message.
 */
using System;

namespace NationalInstruments.Installers.UAUWrapper.Exceptions
{
    abstract internal class UAUWrapperException : Exception
    {
        public UAUWrapperException() { }
        public UAUWrapperException(string message) : base(message) { }

        /// <summary>
        /// The base getter returns 0. Each subclass overrides it with a constant initializer, so
        /// the code depends only on the exception type.
        /// </summary>
        public virtual int ExitCode { get; }
    }

    internal class UnexpectedInternalError : UAUWrapperException
    {
        public UnexpectedInternalError() { }
        public UnexpectedInternalError(string message) : base(message) { }
        public override int ExitCode { get; } = 1;
    }

    /// <summary>
    /// Thrown by the argument parser for an unrecognised argument.
    /// </summary>
    internal class InvalidOrMissingCommandFlag : UAUWrapperException
    {
        public InvalidOrMissingCommandFlag() { }
        public InvalidOrMissingCommandFlag(string message) : base(message) { }
        public override int ExitCode { get; } = 2;
    }

    internal class InvalidLANGID : UAUWrapperException
    {
        public InvalidLANGID() { }
        public InvalidLANGID(string message) : base(message) { }
        public override int ExitCode { get; } = 3;
    }

    /// <summary>
    /// Thrown by the UAUWrapper constructor for any failure while creating or configuring the
    /// account service.
    /// </summary>
    internal class UAUBinariesNotFound : UAUWrapperException
    {
        public UAUBinariesNotFound() { }
        public UAUBinariesNotFound(string message) : base(message) { }
        public override int ExitCode { get; } = 4;
    }

    /// <summary>
    /// Thrown when the access token comes back null or blank.
    /// </summary>
    internal class InvalidTokenFromUAU : UAUWrapperException
    {
        public InvalidTokenFromUAU() { }
        public InvalidTokenFromUAU(string message) : base(message) { }
        public override int ExitCode { get; } = 5;
    }

    /// <summary>
    /// Thrown by Main when the standard-input line is null or blank.
    /// </summary>
    internal class MissingClientCode : UAUWrapperException
    {
        public MissingClientCode() { }
        public MissingClientCode(string message) : base(message) { }
        public override int ExitCode { get; } = 6;
    }
}
