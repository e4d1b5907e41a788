namespace NationalInstruments.Config.cDAQSync
{
	/// <summary>
	/// Strings that are bound to tooltips and other UI for the SyncControl.xaml.
	/// </summary>
	public class DisplayStateDependentProperties
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="DisplayStateDependentProperties"/> class.
        /// The ItemsCollection for tab navigation is set.
        /// </summary>
        public DisplayStateDependentProperties(int tabItem, int diagramTabItem, string nocDAQSyncText, string discoverVerifyText)
		{
            // The two ints are tab indexes, 0 to 2 and 0 or 1 in the display-state table; a text
            // is empty where the state has none. The no-device text comes before the
            // discover/verify text in the parameters.
            TabItem = tabItem;
            DiagramTabItem = diagramTabItem;
            DiscoverVerifyText = discoverVerifyText;
            NocDAQSyncText = nocDAQSyncText;
		}

        /// <summary>
        /// Gets the tab item.
        /// </summary>
        public int TabItem { get; private set; }

        /// <summary>
        /// Gets the diagram tab item.
        /// </summary>
        public int DiagramTabItem { get; private set; }

        /// <summary>
        /// Gets the text on the Diagram and Discovery/Verify pages.
        /// </summary>
        public string DiscoverVerifyText { get; private set; }

        /// <summary>
        /// Gets the Text on the 'No cDAQ Sync Devices Present.'
        /// </summary>
        public string NocDAQSyncText { get; private set; }
	}
}
