using NationalInstruments.Restricted.TestPanel.Design;
using NationalInstruments.Design;

namespace NationalInstruments.TestPanel.Design
{
    /// <summary>
    /// A launch setting for controlling various aspects of launching the test panel.
    /// </summary>
    public class TestPanelLaunchSettings
    {
        /// <summary>
        /// Defaults show the preview expanded and both buttons visible, with empty unsupported-node
        /// texts and no close callback.
        /// </summary>
        public TestPanelLaunchSettings()
        {
            ExpandPreview = true;
            ShowUpdateButton = true;
            ShowCopyButton = true;
            UnsupportedNodeMessage = string.Empty;
            UnsupportedNodeLinkText = string.Empty;
            // A non-null default link, so the unsupported node link always has a target even if
            // the caller sets none.
            UnsupportedNodeUrl = new System.Uri("http://www.vendor.example");
            TestPanelClosed = null;
        }

        /// <summary>
        /// Expands or colllapses the preview of the test panel which visualizes the VI/algorithm.
        /// </summary>
        public bool ExpandPreview
        {
            get;
            set;
        }

        /// <summary>
        /// Shows or hides the update button.
        /// </summary>
        public bool ShowUpdateButton
        {
            get;
            set;
        }

        /// <summary>
        /// Shows or hides the copy button.
        /// </summary>
        public bool ShowCopyButton
        {
            get;
            set;
        }

        /// <summary>
        /// Sets the message shown when the node is unsupported.
        /// </summary>
        public string UnsupportedNodeMessage
        {
            get;
            set;
        }

        /// <summary>
        /// The text of the link to open when node is unsupported.
        /// </summary>
        public string UnsupportedNodeLinkText
        {
            get;
            set;
        }

        /// <summary>
        /// The <see cref="System.Uri"/> to open when the unsupported node link is clicked.
        /// </summary>
        public System.Uri UnsupportedNodeUrl
        {
            get;
            set;
        }
        /// <summary>
        /// A callback to invoke when the TestPanel is closed.
        /// </summary>
        public System.Action TestPanelClosed
        {
            get;
            set;
        }
    }
}
