using System.Xml.Linq;

namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Creates parsable objects.
    /// </summary>
    public interface IParsableFactory
    {
        /// <summary>
        /// Tries to create a parsable from the given information.
        /// </summary>
        bool TryCreateParsableFromInfo(IParsableCreateInfo createInfo, out IParsable parsable, out bool parseProperties);

        /// <summary>
        /// Creates a new parsable with the given name.
        /// </summary>
        IParsable CreateNewParsable(XName parsableName);

        /// <summary>
        /// Determines whether a parsable with the given name can be created.
        /// </summary>
        bool CanCreateParsable(XName parsableName);
    }
}
