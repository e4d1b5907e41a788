using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.Text;
using System;
using System.Collections.Generic;

namespace NationalInstruments.TextCode.SourceModel
{
    /// <summary>
    /// The abstract language class exported by Language assemblies for parsing.
    /// </summary>
    public abstract class TextCodeLanguage : INamedLanguageService
    {
        /// <summary>
        /// A unique identifier for this language.
        /// </summary>
        public abstract string LanguageIdentifier { get; }

        /// <summary>
        /// A unique, localized display name for this Langauge.
        /// </summary>
        public abstract string LanguageName { get; }

        /// <summary>
        /// Register the syntax triggers used for requesting the parser.
        /// </summary>
        public abstract void DeclareHighlightingStyles(IStyleRegistry registry);

        #region Virtual Members

        /// <summary>
        /// Provides comment markers for this language
        /// </summary>
        /// <returns>The commenter associated with the language.</returns>
        public virtual ICommenter Commenter
        {
            // Null means the language gives no comment markers.
            get { return null; }
        }

        /// <summary>
        /// The services this language exports.
        /// </summary>
        public virtual IEnumerable<Type> ServiceTypes
        {
            // By default every public type in the language's assembly counts as a service, so
            // adding a public type widens this list.
            get { return this.GetType().Assembly.GetExportedTypes(); }
        }

        /// <summary>
        /// Register the arbitrary highlighting styles used for making the text pretty.
        /// </summary>
        public virtual void GetHighlightingStyles(IStyleRegistry registry)
        { }
        #endregion
    }
}
