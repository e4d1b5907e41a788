/*
 * Renders an event structure tunnel and keeps it informed of changes to its terminals. The
 * constructor registers the view model as an observer of each primary inner terminal and of the
 * primary outer terminal. The render data then draws the background image first and lays a tunnel
 * image over it, chosen from the tunnel's input state.
 */
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
namespace NationalInstruments.VI.Design
{
    public class EventTunnelViewModel : StackedStructureTunnelViewModel
    {
        public EventTunnelViewModel(EventTunnel element) : base(element)
        {
            foreach (BorderNodeTerminal terminal in Tunnel.PrimaryInnerTerminals)
            {
                NotificationManager.AddObserver(terminal, this);
            }
            NotificationManager.AddObserver(Tunnel.PrimaryOuterTerminal, this);
        }

        public EventTunnel EventTunnel
        {
            get { return (EventTunnel)Element; }
        }

        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                yield return BackgroundImageData;
                ResourceUri tunnelUri;
                // The combined check must come first. Unsatisfied inputs with DefaultIfUnwired set
                // give the filled block image, unsatisfied inputs alone give the empty block
                // image, and satisfied inputs give the standard tunnel image.
                if (InputsNotSatisfied && DefaultIfUnwired)
                {
                    tunnelUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/StructureTerminals/FilledBlockTunnel");
                }
                else if (InputsNotSatisfied)
                {
                    tunnelUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/StructureTerminals/EmptyBlockTunnel");
                }
                else
                {
                    tunnelUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "SourceModel/Design/Resources/Tunnel");
                }
                // The same slicing, mask brush and stretch settings apply whichever image was
                // chosen above.
                ViewModelImageData tunnelImageData = new ViewModelImageData(this)
                {
                    ImageUri = tunnelUri,
                    Slicing = new SMThickness(4f),
                    MaskBrush = MaskBrush,
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch
                };

                yield return tunnelImageData;
            }
        }
    }
}
