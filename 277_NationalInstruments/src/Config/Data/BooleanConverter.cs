using System;
using System.Windows.Data;
using System.Globalization;
using NationalInstruments.Config.ObjectModel;

namespace NationalInstruments.Config.Data
{
    /// <summary>
    /// Converts boolean values to a string for easier viewing
    /// </summary>
    public class BooleanConverter : IValueConverter
    {
        private string _trueCaption;
        private string _falseCaption;
        private string _trueCaptionKey;
        private string _falseCaptionKey;
        private ILocalizationSource _source;

        /// <summary>
        /// Get/Set the caption for the true value of the boolean.  If TrueCaptionKey is set, TrueCaption value will be the value looked up in the LocalizationSource
        /// </summary>
        public string TrueCaption
        {
            get
            {
                // Falls back to the plain caption when there is no key, no source, or no resource
                // manager. The fallback therefore also hides a source that is set but has no
                // manager yet.
                if (String.IsNullOrEmpty(_trueCaptionKey) || _source == null || _source.ResourceManager == null)
                {
                    return _trueCaption;
                }
                // The lookup runs on every read, so changing the source or its Culture takes
                // effect on the next conversion without resetting the caption. If the key is not
                // found in the resources, the lookup result is returned as is and the plain
                // caption is not used.
                return _source.ResourceManager.GetString(_trueCaptionKey, _source.Culture);
            }
            set
            {
                _trueCaption = value;
            }
        }

        /// <summary>
        /// Get/Set the key to the resource that is the caption for the true value.  This uses the source for lookup.
        /// </summary>
        public string TrueCaptionKey
        {
            get
            {
                return _trueCaptionKey;
            }
            set
            {
                _trueCaptionKey = value;
            }
        }

        /// <summary>
        /// Get/Set the caption of the false value of the boolean.  If FalseCptionKey is set, FalseCaption value will be the value looked up in the Localization Source.
        /// </summary>
        public string FalseCaption
        {
            get
            {
                if (String.IsNullOrEmpty(_falseCaptionKey) || _source== null || _source.ResourceManager == null)
                {
                    return _falseCaption;
                }
                return _source.ResourceManager.GetString(_falseCaptionKey, _source.Culture);
            }
            set
            {
                _falseCaption = value;
            }
        }

        /// <summary>
        /// Get/Set the key to the resource that is the caption for the false value.  This uses the source for lookup
        /// </summary>
        public string FalseCaptionKey
        {
            get
            {
                return _falseCaptionKey;
            }
            set
            {
                _falseCaptionKey = value;
            }
        }

        /// <summary>
        /// Get/Set the Localization source for looking up the localization strings
        /// </summary>
        public ILocalizationSource LocalizationSource
        {
            get
            {
                return _source;
            }
            set
            {
                _source = value;
            }
        }

        /// <summary>
        /// Converts a bool type into a string
        /// </summary>
        /// <param name="value">Boolean value to convert</param>
        /// <param name="targetType">The type to convert to</param>
        /// <param name="parameter">Not used</param>
        /// <param name="culture">Not Used</param>
        /// <returns>String representing the boolean value.  If value is not boolean, FalseCaption is returned</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null and non-bool inputs, including bool-like strings, show the false caption
            // instead of throwing. A nullable bool with no value arrives as null, so it also reads
            // as false.
            if (value == null || value.GetType() != typeof(bool))
            {
                return FalseCaption;
            }
            if (!(bool)value)
            {
                return FalseCaption;
            }
            return TrueCaption;
        }

        /// <summary>
        /// Not supported
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The converter only works one way, so a two-way binding that writes back through it
            // throws.
            throw new NotImplementedException();
        }
    }
}
