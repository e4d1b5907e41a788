/*
 * Builds the configuration pane for GPIB ENET hardware. The identity group gets labelled
 * static-text rows for the hostname and the IPv4 address. The utility group gets the ENET-1000
 * configuration command, added only when the content is of the GpibEnet1000DeviceKind kind.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Gpib.SystemModel;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using ResourcesLocal = NationalInstruments.Gpib.Resources.LocalizedStrings;

namespace NationalInstruments.Gpib.Design
{
    /// <summary>
    /// A command content service which may contribute parts to displaying the GPIB host name and ip address
    /// </summary>
    public class GpibEnetCommandContentService : CommandContentService
    {
        /// <inheritdoc />
        protected override void CreateConfigurationPaneCommandContentCore(
            ICommandPresentationContext context,
            ISystemModelContent content)
        {
            using (context.AddConfigurationPaneContent())
            {
                // Identity group
                using (context.AddGroup(IdentityCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
                {
                    // One factory serves both rows, and CreateLabel makes each row show its
                    // command's LabelTitle.
                    var staticTextFactory = new StaticTextFactory { CreateLabel = true };
                    context.Add(GpibEnetDisplayCommands.EnetHostname, staticTextFactory);
                    context.Add(GpibEnetDisplayCommands.EnetIpv4, staticTextFactory);
                }
                using (context.AddGroup(GpibUtilityCommands.Group, WrapPanelLayoutFactory.ForConfigurationPane))
                {
                    // For content of any other kind, the utility group is still opened but
                    // receives nothing.
                    if (KindUtilities.IsKind<GpibEnet1000DeviceKind>(content))
                    {
                        context.Add(GpibUtilityCommands.Enet1000Config);
                    }
                }
            }
        }
    }
}
