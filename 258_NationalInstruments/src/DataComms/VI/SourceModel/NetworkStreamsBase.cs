using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.DataComms.VI.Dfir;


namespace NationalInstruments.DataComms.VI.SourceModel
{
    /// <summary>
    /// Source model representation for Network Stream nodes
    /// </summary>
    public abstract class NetworkStreamsBase : NodeWithDependencies
    {
        // Written new (declared nowhere): the side of the square icon the network streams nodes' icon views read (their comments give 32).
        protected const float LargeIconSize = 32;

        /// <summary>
        /// Initializes the specified node
        /// </summary>
        protected override void Init(IElementCreateInfo info)
        {
            // Overrides in derived nodes must call this so that every network streams node gets
            // the dependency below.
            base.Init(info);

            // Added once per Init, after the base dependencies.
            QualifiedDependencies.Add(new TypeDefinitionDependency(this, NetworkStreamsRefnumInformation.NetworkStreamsQualifiedName));
        }
    }
}
