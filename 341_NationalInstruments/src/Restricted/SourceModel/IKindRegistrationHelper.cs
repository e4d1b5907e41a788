using NationalInstruments.SourceModel;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Interface to build Kind definitions.
    /// </summary>
    internal interface IKindRegistrationHelper
    {
        /// <summary>
        /// Derives from the provided kind.
        /// </summary>
        /// <param name="baseKind">The base kind.</param>
        /// <param name="derivedKindName">The derived kind name.</param>
        /// <param name="attribute">The attribute that will be provided.</param>
        KindInfo DeriveKind(KindInfo baseKind, XName derivedKindName, KindAttribute attribute);
    }
}
