using System.Xml.Linq;

namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Reports errors found while parsing.
    /// </summary>
    public interface IParsableErrorReporter
    {
        /// <summary>
        /// Reports a property value that was not recognized.
        /// </summary>
        void ReportUnrecognizedPropertyValue(IParsable parsable, SerializablePropertySymbol propertySymbol, string value);

        /// <summary>
        /// Reports a property that is not known.
        /// </summary>
        void ReportUnknownProperty(IParsable parsable, XName propertyName, string value);

        /// <summary>
        /// Reports a parsable that is not known.
        /// </summary>
        void ReportUnknownParsable(IParsable parent, XName parsableName, bool throwException);

        /// <summary>
        /// Reports a parsable that is not known.
        /// </summary>
        void ReportUnknownParsable(IParsable parent, IUnknownParsableInfo unknownParsableInfo, bool throwException);
    }
}
