using System;
using System.ComponentModel.Composition;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// Custom export attribute for Textcode bookmark manager
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ExportBookmarkManagerAttribute :
        ExportAttribute,
        INamedLanguageService
    {
        /// <summary>
        /// MetadataAttribute exposes LanguageIdentifier as export metadata through
        /// INamedLanguageService. The export contract is fixed to TextCodeBookmarkManager, so the
        /// decorated class must be assignable to that type. AllowMultiple is false, so each class
        /// carries one identifier.
        /// </summary>
        private readonly string _identifier;

        /// <summary>
        /// Exports the textcode bookmark manager that is associated with a given name
        /// </summary>
        /// <param name="languageIdentifier">The programmatic name of the service being exported</param>
        public ExportBookmarkManagerAttribute(string languageIdentifier)
            : base(typeof(TextCodeBookmarkManager))
        {
            _identifier = languageIdentifier;
        }

        /// <summary>
        /// Identifier of the language that this export attribute corresponds to.
        /// </summary>
        public string LanguageIdentifier
        {
            get { return _identifier; }
        }
    }
}
