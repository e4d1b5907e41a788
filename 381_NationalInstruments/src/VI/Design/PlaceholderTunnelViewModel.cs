using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon;
using NationalInstruments.ContextualHelp;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for a placeholder tunnel: a fixed, non-copyable border element drawn as a
    /// stretched nine-grid image.
    /// </summary>
    public class PlaceholderTunnelViewModel : ViewElementViewModel
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PlaceholderTunnelViewModel"/> class.
        /// </summary>
        /// <param name="element">The placeholder tunnel element.</param> 
        public PlaceholderTunnelViewModel(PlaceholderTunnel element)
            : base(element)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether the tunnel can be copied.
        /// </summary>
        public override bool CanCopy
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether the tunnel node is resizable.
        /// </summary>
        /// <value><c>true</c> if resizable; otherwise, <c>false</c>.</value>
        public override bool Resizable
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether this object is reparentable.
        /// </summary>
        /// <value><c>true</c> if reparentable; otherwise, <c>false</c>.</value>
        public override bool Reparentable
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the resource uri of the primitive to render.
        /// </summary>
        /// <value>The resource uri of the primitive to render.</value>
        protected override ResourceUri ForegroundUri
        {
            get { return new ResourceUri(GetType(), "Design/Resources/PlaceholderTunnel"); }
        }

        /// <summary>
        /// Gets the primitive to render.
        /// Uses SMThickness to define the slicing.
        /// Stretches the border image to the available space.
        /// </summary>
        /// <value>The primitive to render.</value>
        public override NineGridData ForegroundImageData
        {
            get
            {
                NineGridData imageData = base.ForegroundImageData;
                // A 4-unit slice keeps the corners unscaled while the edges and centre stretch to
                // fill the tunnel's size.
                imageData.Slicing = new SMThickness(4f);
                imageData.HorizontalAlignment = HorizontalAlignment.Stretch;
                imageData.VerticalAlignment = VerticalAlignment.Stretch;
                return imageData;
            }
        }

        /// <summary>
        /// Gets the resource uri of the primitive to render.
        /// </summary>
        /// <value>The resource uri of the primitive to render.</value>
        protected override ResourceUri BackgroundUri
        {
            // Background uses the same resource as the foreground.
            get { return new ResourceUri(GetType(), "Design/Resources/PlaceholderTunnel"); }
        }

        /// <summary>
        /// Gets the primitive to render.
        /// Uses SMThickness to define the slicing.
        /// Stretches the border image to the available space.
        /// </summary>
        /// <value>The primitive to render.</value>
        public override NineGridData BackgroundImageData
        {
            get
            {
                NineGridData imageData = base.BackgroundImageData;
                imageData.Slicing = new SMThickness(4f);
                imageData.HorizontalAlignment = HorizontalAlignment.Stretch;
                imageData.VerticalAlignment = VerticalAlignment.Stretch;
                return imageData;
            }
        }
        #endregion

        #region Methods

        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();
            // Registers help with an empty identifier, replacing whatever the base class set up.
            SetService<IContextHelpNodeVisualService>(new DefaultContextHelpVisualService(string.Empty, this));
        }

        #endregion
    }
}
