using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part): what a file's parse met and didn't know, which 351's DFIR builder asks before it
    // compiles the file.

    /// <summary>
    /// The unknown content met while a file was parsed.
    /// </summary>
    public sealed class UnknownManager
    {
        private readonly List<IUnknownParsableInfo> _kept = new List<IUnknownParsableInfo>();
        private readonly List<XName> _skipped = new List<XName>();

        /// <summary>Gets the elements read as unknown content (kept in the file).</summary>
        public IEnumerable<IUnknownParsableInfo> UnknownContent => _kept;

        /// <summary>Gets the names of the elements no factory made (left out of the file).</summary>
        public IEnumerable<XName> SkippedElementNames => _skipped;

        /// <summary>
        /// Answers whether every unknown content met is of a namespace whose unknown content is ignored (and none was left out).
        /// </summary>
        /// <returns>True when the unknown content may be ignored.</returns>
        public bool OnlyContainsIgnoredContent()
        {
            return _skipped.Count == 0 && _kept.All(info => info.Schema?.IgnoreUnknownContent == true);
        }

        internal void Add(IUnknownParsableInfo info)
        {
            _kept.Add(info);
        }

        internal void Add(XName skippedElementName)
        {
            _skipped.Add(skippedElementName);
        }
    }
}
