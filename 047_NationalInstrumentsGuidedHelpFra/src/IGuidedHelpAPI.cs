/*
 * Contract with two members: a method that takes a single string, and a read-only IMediaDictionary
 * for file lookups.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.GuidedHelpFramework.Interfaces
{
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "API", Justification = "TODO")]
    public interface IGuidedHelpAPI
    {
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Javascript", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
        void JavascriptFunction(string p);

        /// <summary>
        /// Exposes the file store described by IMediaDictionary; only a getter is declared.
        /// </summary>
        IMediaDictionary MediaDictionary { get; }
    }
}
