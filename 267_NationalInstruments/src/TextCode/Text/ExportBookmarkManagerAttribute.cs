using System;
using System.ComponentModel.Composition;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// Provides an export attribute for <see cref="TextCodeBookmarkManager"/>s that applies to all TextCode based editors.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ExportBookmarkManagerAttribute : ExportAttribute, INamedLanguageService
    {
        /// <summary>
        /// Read back through INamedLanguageService. Because the class is a MetadataAttribute, MEF
        /// publishes LanguageIdentifier as export metadata.
        /// </summary>
        private readonly string _identifier;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportBookmarkManagerAttribute"/> class.
        /// </summary>
        /// <param name="languageIdentifier">The language identifier.</param>
        public ExportBookmarkManagerAttribute(string languageIdentifier)
            : base(typeof(TextCodeBookmarkManager))
        {
            // The identifier is not validated, so a null value is stored and published as is.
            _identifier = languageIdentifier;
        }

        /// <summary>
        /// Gets the value identifying the language to which to apply the export.
        /// </summary>
        /// <value>The language identifier.</value>
        public string LanguageIdentifier => _identifier;
    }
}
