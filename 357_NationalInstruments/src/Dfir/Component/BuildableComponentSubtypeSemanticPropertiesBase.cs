using System.Xml.Linq;

namespace NationalInstruments.Dfir.Component
{
    /// <summary>
    /// Represents the common semantic properties of buildable component instances.
    /// </summary>
    public abstract class BuildableComponentSubtypeSemanticPropertiesBase :
        NationalInstruments.Compiler.ComponentSubtypeSemanticPropertiesBase, IBuildableComponentSubtypeSemanticProperties
    {
        /// <inheritdoc />
        public virtual bool IsBuildableOnPlatform(XName platformName)
        {
            // Any platform the component supports counts as buildable unless a subclass overrides
            // this.
            return SupportsPlatform(platformName);
        }
    }
}
