/*
 * Defines the exception raised during compile, with message and inner-exception constructors plus
 * a serialization constructor.
 */
using System;
using System.Runtime.Serialization;

namespace NationalInstruments.Compiler
{
  /// <summary>
  /// Exception thrown during compile.
  /// </summary>
  [Serializable]
  public class CompileException : Exception
  {
    /// <summary>
    /// With no message given, the text defaults to "Unexpected Parse Error".
    /// </summary>
    public CompileException()
      : base("Unexpected Parse Error")
    {
    }

    public CompileException(string message)
      : base(message)
    {
    }

    public CompileException(string message, Exception exception)
      : base(message, exception)
    {
    }

    protected CompileException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
  }
}
