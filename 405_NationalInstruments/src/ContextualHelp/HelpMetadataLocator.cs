using System;
using System.Xml;

namespace NationalInstruments.ContextualHelp
{
    // Written new (declared in no part): 341's context help makes one for a help id with a differentiator (a component's
    // variant of its help, such as a module's own page), and its help services hand it on as their metadata locator.

    /// <summary>
    /// Picks, among the help metadata entries of one help id, the entry of a differentiator: its resolver reads an entry
    /// and gives the differentiator it stands for, or null when the entry is not the differentiated one.
    /// </summary>
    public class HelpMetadataLocator
    {
        private readonly Func<XmlReader, string> _resolver;

        /// <summary>
        /// Creates a locator.
        /// </summary>
        /// <param name="differentiator">The differentiator whose entry is wanted.</param>
        /// <param name="resolver">Reads an entry (the reader stands on its element) and gives its differentiator, or null.</param>
        public HelpMetadataLocator(string differentiator, Func<XmlReader, string> resolver)
        {
            Differentiator = differentiator;
            _resolver = resolver;
        }

        /// <summary>Gets the differentiator whose entry is wanted.</summary>
        public string Differentiator { get; }

        /// <summary>
        /// Gets the differentiator of the entry the reader stands on.
        /// </summary>
        /// <param name="reader">The reader, on an entry's element.</param>
        /// <returns>The entry's differentiator, or null.</returns>
        public string Resolve(XmlReader reader) => _resolver?.Invoke(reader);

        /// <summary>
        /// Gets whether the entry the reader stands on is the one of <see cref="Differentiator"/>.
        /// </summary>
        /// <param name="reader">The reader, on an entry's element.</param>
        /// <returns>True when the entry's differentiator is this locator's.</returns>
        public bool IsMatch(XmlReader reader) => string.Equals(Resolve(reader), Differentiator, StringComparison.Ordinal);
    }
}
