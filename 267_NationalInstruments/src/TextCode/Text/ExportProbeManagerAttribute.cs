using System;
using System.ComponentModel.Composition;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// Provides an export attribute for <see cref="TextCodeProbeManager"/>s
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ExportProbeManagerAttribute : ExportAttribute, INamedLanguageService
    {
        /// <summary>
        /// TextCodeProbeManager.GetManager reads this as export metadata and picks the export whose
        /// LanguageIdentifier equals the content's, compared with string ==.
        /// </summary>
        private readonly string _identifier;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportProbeManagerAttribute"/> class.
        /// </summary>
        /// <param name="languageIdentifier">The language identifier.</param>
        public ExportProbeManagerAttribute(string languageIdentifier)
            : base(typeof(TextCodeProbeManager))
        {
            // Stored unchecked. An identifier that matches no content's LanguageIdentifier leaves
            // this export unused by GetManager.
            _identifier = languageIdentifier;
        }

        /// <summary>
        /// Gets the value identifying the language to which to apply the export.
        /// </summary>
        /// <value>The language identifier.</value>
        public string LanguageIdentifier => _identifier;
    }
}
