/*
 * Supplies the diagram view model for a data value reference read border node. The constructor
 * subscribes the view model to the tunnel's primary inner terminals and its outer terminal, so
 * their property changes reach it. RenderData draws a read node as a stretched rectangle with a
 * glyph on top and falls back to the standard background otherwise. Context help for its terminals
 * is also set up here.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Collections.Generic;
using System.Windows;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model associated with a given <see cref="DataValueReferenceReadPoser"/>.
    /// </summary>
    public class DataValueReferenceReadPoserViewModel : BorderNodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="DataValueReferenceReadPoserViewModel"/> for the given <see cref="DataValueReferenceReadPoser"/>.
        /// </summary>
        /// <param name="element"><see cref="DataValueReferenceReadPoser"/> to create a <see cref="DataValueReferenceReadPoserViewModel"/> for.</param>
        public DataValueReferenceReadPoserViewModel(DataValueReferenceReadPoser element) : base(element)
        {
            // Each primary inner terminal is observed, then the outer terminal.
            foreach (var innerTerminal in Tunnel.PrimaryInnerTerminals)
            {
                NotificationManager.AddObserver(innerTerminal, this);
            }
            NotificationManager.AddObserver(Tunnel.PrimaryOuterTerminal, this);
        }

        /// <summary>
        /// Gets the <see cref="DataValueReferenceReadPoser"/> associated with this <see cref="DataValueReferenceReadPoserViewModel"/>.
        /// </summary>
        public new DataValueReferenceReadPoser DataValueReferenceReadPoser => (DataValueReferenceReadPoser)Element;

        /// <inheritdoc/>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // For a read node, the stock rectangle is stretched with slicing of 5 and 10 on
                // alternate sides, and the read glyph is drawn on top without stretching.
                if (Tunnel is DataValueReferenceReadPoser)
                {
                    yield return new ViewModelImageData(this)
                    {
                        ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_PrimitiveRectangle"),
                        Slicing = new SMThickness(5, 10, 5, 10),
                        VerticalAlignment = VerticalAlignment.Stretch,
                        HorizontalAlignment = HorizontalAlignment.Stretch
                    };

                    yield return new ViewModelImageData(this)
                    {
                        ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/StructureTerminals/DataValueReferenceReadPoser")
                    };

                    // Ending here keeps the read node from also yielding the plain background
                    // below.
                    yield break;
                }

                // Any other tunnel gets only the base background image.
                yield return BackgroundImageData;
            }
        }

        /// <inheritdoc />
        public override void CreateContextHelpServicesForTerminal(TerminalViewModel terminal)
        {
            // The base services are created first, then the terminal's context help service is
            // replaced with a TerminalContextHelpInfoService built for this terminal.
            base.CreateContextHelpServicesForTerminal(terminal);
            terminal.SetService<ContextualHelp.IContextHelpInfoService>(new TerminalContextHelpInfoService(terminal, true));
        }
    }
}
