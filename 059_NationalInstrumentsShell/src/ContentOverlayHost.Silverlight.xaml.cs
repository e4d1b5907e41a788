using System.Windows.Controls;

namespace NationalInstruments.Shell
{
	/// <summary>
	/// Interaction logic for ContentOverlayHost.xaml
	/// </summary>
	public partial class ContentOverlayHost : UserControl
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="ContentOverlayHost"/> class.
        /// </summary>
        public ContentOverlayHost()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the content overlay host.
        /// </summary>
        /// <value>
        /// The content overlay host.
        /// </value>
        public Grid ContentOverlay
        {
            get
            {
                // Exposes the empty grid from markup so callers can add overlay elements on top of
                // the control's content.
                return this._contentOverlay;
            }
        }
	}
}
