using System.Runtime.Serialization;
using QuaneniaSoftware.Text.Implementation;
using NationalInstruments.Restricted.TextCode.SourceModel;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// This class provides the ability to style source text that is in a <see cref="TextCodeDocument"/>.
    /// </summary>
    [DataContract]
    public sealed class TextHighlightingStyle : LanguageDefinedSetting
    {
        /// <summary>
        /// Created on first use of Classification and then cached.
        /// </summary>
        private QuaneniaSoftware.Text.IClassificationType _classificationType;

        /// <summary>
        /// The data-member names "LanguageIdentifier" and "Key" are part of the serialized form;
        /// renaming them would stop previously saved settings from loading.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "LanguageIdentifier")]
        private string _languageId;

        [System.Runtime.Serialization.DataMember(Name = "Key")]
        private string _key;

        /// <summary>
        /// Default constructor for <see cref="TextHighlightingStyle"/>.
        /// </summary>
        /// <param name="languageIdentifier">The identifier of the language.</param>
        /// <param name="key">Part of the unique identifier for the style pair</param>
        /// <param name="foregroundColor">Part of the default value for the style used for the <see cref="LanguageDefinedSetting.Foreground"/> of the styling</param>
        /// <param name="backgroundColor">Part of the default value  for the style used for the <see cref="LanguageDefinedSetting.Background"/> of the styling</param>
        /// <param name="groupName">The group the styling belongs to.</param>
        /// <param name="description">The description of the styling dictating what the style is for</param>
        /// <param name="bold">Specifies whether or not the style is bold</param>
        /// <param name="italic">Specifies whether or not the style is italic</param>
        public TextHighlightingStyle(string languageIdentifier, string key, string foregroundColor, string backgroundColor, string groupName, string description, bool bold,  bool italic)
        {
            _languageId = languageIdentifier;
            _key = key;

            // A null colour leaves both the current and the default value as the base class sets
            // them, rather than setting them to null.
            if (foregroundColor != null)
            {   
                // Current and default values start equal; the default keeps the built-in value
                // after the current one is changed.
                DefaultForeground = Foreground = foregroundColor;
            }
            if (backgroundColor != null)
            {
                DefaultBackground = Background = backgroundColor;
            }
            if (groupName != null)
            {
                GroupName = groupName;
            }
            if (description != null)
            {
                Description = description;
            }
            DefaultBold = Bold = bold;
            DefaultItalic = Italic = italic;
            // Every property stays configurable regardless of its starting value.
            BoldIsConfigurable = ItalicIsConfigurable = ForegroundIsConfigurable = BackgroundIsConfigurable = true;
        }

        /// <summary>
        /// Copy constructor for <see cref="TextHighlightingStyle"/>.
        /// </summary>
        /// <param name="original">Style to copy from</param>
        public TextHighlightingStyle(TextHighlightingStyle original) : base(original)
        {
            // The key and language identifier are set here because they live only in this class's
            // private fields, not in the base.
            _key = original.Key;
            _languageId = original.LanguageIdentifier;
        }

        /// <summary>
        /// Gets the identifier for the language that the styling belongs to.
        /// </summary>
        public override string LanguageIdentifier
        {
            get
            {
                return _languageId;
            }
        }

        /// <summary>
        /// Gets a key that uniquely identifies the <see cref="LanguageDefinedSetting"/> implementation instance for a language.
        /// </summary>
        public override string Key
        {
            get
            {
                return _key;
            }
        }

        internal QuaneniaSoftware.Text.IClassificationType Classification
        {
            get
            {
                // The classification name is "language:key", for example
                // "NationalInstruments.PlainText:Comment". Changing either part after the
                // classification is created will not rename the cached classification.
                if (_classificationType == null)
                {
                    _classificationType = new ClassificationType(LanguageIdentifier + ":" + Key);
                }
                return _classificationType;

            }
        }
    }
}
