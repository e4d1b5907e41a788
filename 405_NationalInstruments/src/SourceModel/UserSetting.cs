using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A user setting: an element kept by the user settings manager of an envoy, for the envoy or one of its
    /// definition's elements. Its name is its XML element name.
    /// </summary>
    public abstract class UserSetting : Element, IUserSetting
    {
        /// <summary>
        /// Initializes a new setting of the envoy itself.
        /// </summary>
        protected UserSetting()
        {
        }

        /// <summary>
        /// Initializes a new setting of an element.
        /// </summary>
        /// <param name="element">The element.</param>
        protected UserSetting(Element element)
        {
            ElementIdentifier = (element as Content)?.Identifier ?? default(ContentId);
        }

        /// <inheritdoc />
        public string Name => XmlElementName.LocalName;

        /// <inheritdoc />
        public ContentId ElementIdentifier { get; private set; }
    }
}
