/*
 * Extends the component subtype properties with a per-platform buildability check keyed by an XML
 * name.
 */
using System.Xml.Linq;

namespace NationalInstruments.Dfir.Component
{
    public interface IBuildableComponentSubtypeSemanticProperties : IComponentSubtypeSemanticProperties
    {
        bool IsBuildableOnPlatform(XName platformName);
    }
}
