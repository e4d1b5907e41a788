using System;
using NationalInstruments.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Core
{
    /// <summary>
    /// Provides the style definitions for WPF resources.
    /// </summary>
    [ExportProvidePresentationResources("NationalInstruments.Restricted.MultirateDiagram.Editor.View.DspDiagramControl")]
    public sealed class DspDiagramPresentationResourceProvider : PresentationResourceProvider
    {
        /// <summary>
        /// Every instance passes the same id with the XAML path. The export keyword above is a
        /// literal string and must match DspDiagramControl's full type name.
        /// </summary>
        private static readonly Guid _resourceId = new Guid("{FE6ED1A9-AF1A-498A-97EB-A75D72481090}");

        /// <summary>
        /// Initializes a new instance of the DspDiagramPresentationResourceProvider
        /// through MEF.
        /// </summary>
        public DspDiagramPresentationResourceProvider() : base("Editor/View/DspDiagramViewResources.xaml",
            _resourceId)
        {
        }
    }
}
