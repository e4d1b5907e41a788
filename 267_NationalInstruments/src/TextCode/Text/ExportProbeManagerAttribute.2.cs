using System;
using System.ComponentModel.Composition;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// Custom export attribute for Probe Managers
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ExportProbeManagerAttribute :
        ExportAttribute,
        INamedLanguageService
    {
        /// <summary>
        /// MetadataAttribute exposes LanguageIdentifier as export metadata through
        /// INamedLanguageService. TextCodeProbeManager.GetManager compares this value with the
        /// content's language identifier. The export contract is fixed to TextCodeProbeManager.
        /// </summary>
        private readonly string _identifier;

        /// <summary>
        /// Exports the textcode probe manager that is assiciated with a given name
        /// </summary>
        /// <param name="languageIdentifier">The programmatic name of the service being exported</param>
        public ExportProbeManagerAttribute(string languageIdentifier)
            : base(typeof(TextCodeProbeManager))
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
