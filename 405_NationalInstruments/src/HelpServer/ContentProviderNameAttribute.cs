using System;
using System.ComponentModel.Composition;

namespace NationalInstruments
{
    /// <summary>
    /// Names the content provider that a help or application web server hands a request to: the first segment of the
    /// request's path. Written new (declared in no part); its metadata key is the one
    /// <see cref="HelpServer.IHelpServerContentProviderMetadata"/> reads.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ContentProviderNameAttribute : Attribute
    {
        /// <summary>Initializes a new instance of the <see cref="ContentProviderNameAttribute"/> class.</summary>
        public ContentProviderNameAttribute(string contentProviderName)
        {
            ContentProviderName = contentProviderName;
        }

        /// <summary>Gets the name of the content provider.</summary>
        public string ContentProviderName { get; }
    }
}
