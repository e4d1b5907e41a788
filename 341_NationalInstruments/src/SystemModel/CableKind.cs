using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Base Kind for Cables.
    /// </summary>
    [ExportKind(typeof(CableKind))]
    [StableApi]
    public class CableKind : ChannelKind
    {
        /// <summary>
        /// Kind name for the base Cable Kind.
        /// </summary>
        public static readonly KindName Name = KindName.Get(
            "Channel.Cable", "http://www.ni.com/SystemDesigner/SystemModel");
    }
}
