using NationalInstruments.Composition;
using System;
namespace NationalInstruments.DynamicProperties
{
  /// <summary>
  /// An interface to an error reporter.
  /// </summary>
  public interface IErrorReporter
  {
    /// <summary>
    /// Creates an Error corresponding to the category, code, and arguments, and reports it to listeners.
    /// </summary>
    /// <param name="element">The parsable element where the error occurred.</param>
    /// <param name="category">The category of the error.</param>
    /// <param name="code">The integer code that identifies the error.</param>
    /// <param name="arguments">The substitution arguments for the error format string.</param>
    void ReportError(IParsable element, string category, int code, params string[] arguments);

    /// <summary>
    /// Reports a Bad Value Error. This is called when the parser finds a value that's invalid.
    /// </summary>
    /// <param name="element">The parsable element where the error occurred.</param>
    /// <param name="name">The name of the property whose value was invalid.</param>
    /// <param name="value">The invalid value of the property.</param>
    void ReportBadValue(IParsable element, string name, string value);

    /// <summary>
    /// Reports an Unknown Name Error. This is called when the parser finds a name that is invalid for the given context.
    /// </summary>
    /// <param name="element">The parsable element where the error occurred.</param>
    /// <param name="name">The unknown name.</param>
    /// <param name="value">The value associated with the name.</param>
    void ReportUnknownName(IParsable element, string name, string value);

    /// <summary>
    /// Reports an Unknown Child Error. This is called when the parser finds a child that is not known by it's parent.
    /// </summary>
    /// <param name="parent">The parent element.</param>
    /// <param name="unknownChild">The unknown child.</param>
    /// <param name="throwException">If set to the value, should the parser throw an exception. Unknown Child errors can cause the parser to fail, so when this is false, the error is reported, but no exception is thrown. In this case, it will be up to the caller to decide how to treat the unknown child, and they can discard it if needed.</param>
    void ReportUnknownChild(IParsable parent, string unknownChild, bool throwException);
  }
}
