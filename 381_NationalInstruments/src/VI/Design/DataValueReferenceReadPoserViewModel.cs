using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.ContextualHelp;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel class for the data value reference read structure terminal
    /// </summary>
    public class DataValueReferenceReadPoserViewModel : BorderNodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the DataValueReferenceReadPoserViewModel class
        /// </summary>
        public DataValueReferenceReadPoserViewModel(DataValueReferenceReadPoser element)
            : base(element)
        {
            // The view model observes every inner terminal and the outer terminal so it is
            // notified when any of them changes.
            foreach (BorderNodeTerminal term in Tunnel.PrimaryInnerTerminals)
                NotificationManager.AddObserver(term, this);
            NotificationManager.AddObserver(Tunnel.PrimaryOuterTerminal, this);
        }

        /// <summary>
        /// Gets the underlying DataValueReferenceReadPoser element
        /// </summary>
        public DataValueReferenceReadPoser DataValueReferenceReadPoser
        {
            get { return (DataValueReferenceReadPoser)Element; }
        }

        /// <inheritdoc />
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The custom rectangle and glyph are drawn only when the tunnel really is a read
                // poser. Any other tunnel falls back to the standard background image.
                if (Tunnel is DataValueReferenceReadPoser)
                {
                    // Slicing keeps 5-unit side edges and 10-unit top and bottom edges of the
                    // rectangle unscaled as it stretches to the node bounds.
                    var image = new ViewModelImageData(this)
                    {
                        Slicing = new Thickness(5f, 10f, 5f, 10f),
                        VerticalAlignment = VerticalAlignment.Stretch,
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey),
                        "Resources/Diagram/Stock_PrimitiveRectangle"),
                    };
                    yield return image;

                    // The read poser glyph is yielded after the rectangle, so it draws on top of
                    // it.
                    yield return new ViewModelImageData(this)
                    {
                        ImageUri =
                            new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/StructureTerminals/DataValueReferenceReadPoser"),
                    };
                    yield break;
                }
                yield return BackgroundImageData;
            }
        }

        /// <summary>
        /// Recreate all terminal help services with supportsKeywordHelp = true, as all entry points
        /// for structures support keyword help
        /// </summary>
        public override void CreateContextHelpServicesForTerminal(TerminalViewModel terminal)
        {
            // Setup keyword help service on the terminal
            base.CreateContextHelpServicesForTerminal(terminal);

            // This replaces the service set by the base call with one whose keyword help is turned
            // on, so the order of these two calls matters.
            terminal.SetService<IContextHelpInfoService>(new TerminalContextHelpInfoService(terminal, true));
        }
    }
}
