using NationalInstruments.Core;

namespace System.Windows
{
    /// <summary>
    /// Mockup for FrameworkPropertyMetadata
    /// </summary>
    public class FrameworkPropertyMetadata : PropertyMetadata
    {
        /// <summary>
        /// Mockup for FrameworkPropertyMetadata
        /// </summary>
        /// <param name="defaultValue">PropertyMetadata.DefaultValue.</param>
        /// <param name="options">FrameworkPropertyMetadataOptions not supported in Silverlight.</param>
        public FrameworkPropertyMetadata(object defaultValue, FrameworkPropertyMetadataOptions options) : base(defaultValue)
        {
        }

        /// <summary>
        /// Mockup for FrameworkPropertyMetadata
        /// </summary>
        /// <param name="propertyChangedCallback">PropertyMetadata.PropertyChangedCallback.</param>
        public FrameworkPropertyMetadata(PropertyChangedCallback propertyChangedCallback) : base(propertyChangedCallback)
        {
        }

        /// <summary>
        /// Mockup for FrameworkPropertyMetadata.
        /// </summary>
        /// <param name="defaultValue">PropertyMetadata.DefaultValue.</param>
        /// <param name="propertyChangedCallback">PropertyMetadata.PropertyChangedCallback.</param>
        public FrameworkPropertyMetadata(object defaultValue, PropertyChangedCallback propertyChangedCallback) : base(defaultValue, propertyChangedCallback)
        {
        }
       
        /// <summary>
        /// Mockup for FrameworkPropertyMetadata
        /// </summary>
        /// <param name="defaultValue">PropertyMetadata.DefaultValue.</param>
        /// <param name="options">FrameworkPropertyMetadataOptions not supported in Silverlight.</param>
        /// <param name="propertyChangedCallback">PropertyMetadata.PropertyChangedCallback.</param>
        public FrameworkPropertyMetadata(object defaultValue, FrameworkPropertyMetadataOptions options, PropertyChangedCallback propertyChangedCallback)
            : base(defaultValue, propertyChangedCallback)
        {
        }
    }
}
