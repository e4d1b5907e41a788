/*
 * Supplies WPF presentation resources for the control named in the export attribute. The base
 * class loads the XAML dictionary found by path and id, and OnResourcesLoaded then adds the
 * diagram identifier and the palette and node colors under string keys.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.MultirateDiagram.Editor.View;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.MultirateDiagram.Design
{

    /// <summary>
    /// Provides resources used by the DSD environment inside LabVIEW.
    /// </summary>
    [ExportProvidePresentationResources("NationalInstruments.Restricted.MultirateDiagram.Editor.View.DspDiagramControl")]
    public sealed class DspDiagramStockResources : PresentationResourceProvider
    {
        /// <summary>
        /// Static, so it already exists when the base constructor receives it as an argument
        /// alongside the XAML path.
        /// </summary>
        private static readonly Guid _resourceId = new Guid("{9CA1098C-A23C-4FE4-BDC3-E6B2A3CCC6D8}");

        /// <summary>
        /// Constructor
        /// </summary>
        public DspDiagramStockResources() : base("Editor/ViewModel/DspDiagramStockResources.xaml", _resourceId, string.Empty)
        {
        }

        /// <summary>
        /// Called upon resource load
        /// </summary>
        /// <param name="dictionary"></param>
        protected override void OnResourcesLoaded(System.Windows.ResourceDictionary dictionary)
        {
            // The base handling runs first, so the keys below go into the dictionary it has
            // loaded. Add throws if the XAML already defines any of these keys.
            base.OnResourcesLoaded(dictionary);
            dictionary.Add(MocResourceNames.MocIdentifier, DspDiagram.DspDiagramMocIdentifier);

            dictionary.Add("PaletteColorBarColor", PlatformColor.FromArgb(255, 182, 216, 169)); //accent3Lightest

            //node colors
            dictionary.Add("NodeBorder", PlatformColor.FromArgb(255, 76, 127, 102)); //handle(99,146,124) darker = darker
            dictionary.Add("NodeInnerBorder", PlatformColor.FromArgb(255, 245, 255, 245)); //accent3Lightest
            dictionary.Add("NodeBackground", PlatformColor.FromArgb(255, 224, 255, 224)); //accent3Lighter15
            // An alpha of 179 makes this foreground partly transparent, unlike the other colors
            // here, which all use 255 and are fully opaque.
            dictionary.Add("NodeForeground100", PlatformColor.FromArgb(179, 0, 0, 0));
            dictionary.Add("NodeForeground50", PlatformColor.FromArgb(255, 59, 168, 103));
        }
    }
}
