using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using System.Windows;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Defines a view model used for placeholder tunnels.
    /// </summary>
    public class PlaceholderTunnelViewModel : ViewElementViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PlaceholderTunnelViewModel"/> class.
        /// </summary>
        /// <param name="element">The model.</param>
        public PlaceholderTunnelViewModel(PlaceholderTunnel element) : base(element)
        {
        }

        /// <summary>
        /// Gets a value indicating whether the element can be copied.
        /// </summary>
        public override bool CanCopy
        {
            // A placeholder tunnel never takes part in copy, so a selection containing it copies
            // without it.
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether the element can be resized.
        /// </summary>
        public override bool Resizable
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether the element can be reparented.
        /// </summary>
        public override bool Reparentable
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the resource URL for the foreground image source.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // Foreground and background load the same resource, so both layers draw one image.
            get { return new ResourceUri(this.GetType(), "Design/Resources/PlaceholderTunnel"); }
        }

        /// <summary>
        /// Gets the image data for the foreground image of the view element.
        /// </summary>
        public override NineGridData ForegroundImageData
        {
            get
            {
                NineGridData imageData = base.ForegroundImageData;
                // A 4-unit border on each side stays unscaled while the center stretches; changing
                // this changes how the tunnel edges look at every size.
                imageData.Slicing = new SMThickness(4);
                // Stretch lets the nine-grid fill the whole element bounds instead of keeping the
                // image's own size.
                imageData.HorizontalAlignment = HorizontalAlignment.Stretch;
                imageData.VerticalAlignment = VerticalAlignment.Stretch;

                return imageData;
            }
        }

        /// <summary>
        /// Gets the resource URL for the background image source.
        /// </summary>
        protected override ResourceUri BackgroundUri
        {
            get { return new ResourceUri(this.GetType(), "Design/Resources/PlaceholderTunnel"); }
        }

        /// <summary>
        /// Gets the image data for the background image of the view element.
        /// </summary>
        public override NineGridData BackgroundImageData
        {
            get
            {
                NineGridData imageData = base.BackgroundImageData;
                // Uses the same slicing and stretch as the foreground so the two layers line up
                // exactly.
                imageData.Slicing = new SMThickness(4);
                imageData.HorizontalAlignment = HorizontalAlignment.Stretch;
                imageData.VerticalAlignment = VerticalAlignment.Stretch;

                return imageData;
            }
        }

        /// <summary>
        /// Used to set up any services required by the context sensitive help
        /// system for this element.
        /// </summary>
        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();
            // The empty string is passed as the help identity; this element supplies no help text
            // of its own.
            SetService<ContextualHelp.IContextHelpNodeVisualService>(new ContextualHelp.DefaultContextHelpVisualService(string.Empty, this));
        }
    }
}
