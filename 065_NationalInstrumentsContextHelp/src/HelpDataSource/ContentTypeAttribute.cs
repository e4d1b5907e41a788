using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.ContextHelp.HelpDataSource
{
    /// <summary>
    /// ContentType Attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [MetadataAttribute]
    public sealed class ContentTypeAttribute : Attribute
    {
        private readonly string _contentType;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentTypeAttribute"/> class.
        /// </summary>
        /// <param name="contentType">Type of the content.</param>
        public ContentTypeAttribute(string contentType)
        {
            // No validation here, so a null content type makes the factory's Trim call throw when
            // sources are matched.
            _contentType = contentType;
        }

        /// <summary>
        /// Content Type (which can act as one of the filters to retrieve help from the data source)
        /// </summary>
        public string ContentType
        {
            // MEF maps attribute properties to IHelpDataSourceMetadata by name, so this property
            // must keep the name ContentType.
            get { return _contentType; }
        }
    }
}
