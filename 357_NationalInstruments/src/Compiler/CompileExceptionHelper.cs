using System;
using NationalInstruments.Core;

namespace NationalInstruments.Compiler
{
  /// <summary>
  /// Helper methods for working with compile exceptions
  /// </summary>
  public static class CompileExceptionHelper
  {
    /// <summary>
    /// Implements the Code Boundary Policy for catching exceptions in an implementation boundary.
    /// Determines whether an exception should be caught in an implementation boundary based on the
    /// long term error strategy as well as the <see cref="ExceptionHelper.CatchGeneralExceptions"/> setting.
    /// </summary>
    /// <param name="generalException">The exception that was thrown.</param>
    /// <returns>true if this exception is an implementation boundary exception which can be safely caught</returns>
    public static bool CodeBoundaryPolicyAllowsCatching(Exception generalException)
    {
      // Both checks must pass: the exception must be catchable by policy, and the global setting
      // must allow catching general exceptions. Otherwise the exception propagates.
      return ExceptionHelper.ShouldExceptionBeCaught(generalException) && ExceptionHelper.CatchGeneralExceptions;
    }
  }
}
